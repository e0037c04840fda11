/*
 * Xunit tests that load a scene, drive it with command strings through Host.Command, then check
 * positions, static game fields, PlayerPrefs, UI text and console output. The constructor resets
 * every shared static that the tests touch and sends Console output into a StringWriter, so sound
 * cues printed as "sound …" can be looked for afterwards. The helpers move pooled objects onto or
 * beside the player, pin the player in place, and record y ranges over many frames. Most tests
 * call Load first, because the Get and Player lookups only find objects in the loaded scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the example's scenes on the engine stand-in, from empty PlayerPrefs.</summary>
public class GameTests
{
    /// <summary>
    /// Collects everything the game writes to Console during one test; tests search it for text
    /// such as "sound candy" or "sound ouch".
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Xunit builds a new instance for each test, so this reset and the new writer apply to every
    /// test separately.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        // A fixed seed makes pool and spawn choices repeat from run to run, so the exact positions
        // and counts asserted below stay the same.
        UnityEngine.Random.InitState(7);
        Input.touches = new Touch[0];
        Engine.quit = false;
        CloudGen.active = false;
        Score.scoreValue = 0;
        Host.Register();
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // One frame runs right after loading, so the new scene's objects have gone through a frame
        // before any test looks them up.
        Engine.Frame();
    }

    /// <summary>
    /// The command strings used here are "wait &lt;seconds&gt;", "click &lt;Class.member&gt;",
    /// "swipe" and "touch &lt;0 or 1&gt;".
    /// </summary>
    static void Do(string command) => Host.Command(command);
    static T Get<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    /// <summary>
    /// GameObject.Find returns null for an unknown name, so a wrong name here throws instead of
    /// returning empty text.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>Moves the object there and activates it.</summary>
    static GameObject Place(GameObject go, Vector2 at)
    {
        go.transform.position = at;
        go.SetActive(true);
        return go;
    }

    /// <summary>Places the object onto the player, or beside it.</summary>
    static GameObject Meet(GameObject go, float dx = 0.5f) =>
        Place(go, new Vector2(Player.transform.position.x + dx, Player.transform.position.y));

    /// <summary>Keeps the player standing on the start floor, knocking obstacles out.</summary>
    static void Stand(bool safe)
    {
        // A zero run speed keeps the player on the start floor; only the safe variant also zeroes
        // Damage, so hits still count when safe is false.
        Get<Swipe>().moveSpeed = 0;
        if (safe) Get<PlayerContr>().Damage = 0;
    }

    /// <summary>
    /// The y check uses exact float equality, so only objects placed exactly on that row count,
    /// such as the -5.5 ground row.
    /// </summary>
    static int Count(string name, float y) => Engine.Live().Count(g => g.name == name && g.transform.position.y == y);

    /// <summary>Runs the frames and returns the lowest and highest y of each item.</summary>
    static (float low, float high)[] Span(double seconds, params Transform[] items)
    {
        // Each range starts at the item's current y, so an item that never moves returns (y, y).
        var span = items.Select(t => (low: t.position.y, high: t.position.y)).ToArray();
        // The loop runs until f reaches seconds divided by the frame length; for example, with a
        // 0.02 s frame, 3 seconds gives 150 frames.
        for (int f = 0; f < seconds / Engine.frame; f++) {
            Engine.Frame();
            for (int i = 0; i < items.Length; i++)
                span[i] = (Math.Min(span[i].low, items[i].position.y), Math.Max(span[i].high, items[i].position.y));
        }
        return span;
    }

    /// <summary>Hands out pooled objects, far away, until one is wanted.</summary>
    static GameObject Take(RandomObjectPooler pool, Func<GameObject, bool> wanted)
    {
        // Rejected objects stay active at (1000, 1000) so the pool hands out a different one next
        // time. The loop never ends if the pool has no object that passes the check.
        for (GameObject go; ;) {
            go = Place(pool.GetPooledObject(), new Vector2(1000, 1000));
            if (wanted(go)) return go;
        }
    }

    [Fact]
    public void PlayButtonRunsMenuPoopOffThenLoadsSampleScene()
    {
        Load("Menu");
        Transform poop = Get<MenuPoop>().transform;
        Do("wait 0.5");
        // Half a second after the menu loads, the menu object sits at x -5.92, to two decimals.
        Assert.Equal(-5.92f, poop.position.x, 2);
        Do("click SceneLoad.Play");
        Assert.True(SceneLoad.move);
        Do("wait 0.9");
        // About a second after the click it has left to the right (x > 6); the scene change is
        // only checked 0.2 s later.
        Assert.True(poop.position.x > 6f && poop.position.y > -4f);
        Do("wait 0.2");
        Assert.Equal("SampleScene", SceneManager.active);
    }

    [Fact]
    public void BestAndLastScoresShowSaveAndReset()
    {
        PlayerPrefs.SetFloat("highScore", 7);
        PlayerPrefs.SetFloat("lastscore", 3);
        Load("Menu");
        Assert.Equal("7", Text("Highscore"));
        Assert.Equal("3", Text("LastScore"));
        // The Reset click shows "0" on the next check; the test then writes 7 back so the later
        // save can be seen to overwrite it.
        Do("click Highscore.Reset");
        Do("wait 0.1");
        Assert.Equal("0", Text("Highscore"));
        PlayerPrefs.SetFloat("highScore", 7);
        Load("SampleScene");
        Do("wait 2.5");
        Assert.True(Score.scoreValue > 7);
        // After 2.5 s of play the score is above the stored 7, and highScore now holds exactly
        // that score.
        Assert.Equal(Score.scoreValue, PlayerPrefs.GetFloat("highScore"));
    }

    [Fact]
    public void PlayerRunsAtMoveSpeedWithTheCameraAndScoresTheDistance()
    {
        Load("SampleScene");
        Transform player = Player.transform, cam = Get<CamerContr>().transform;
        float x = player.position.x, camX = cam.position.x;
        Do("wait 1");
        // One second of running moves the player moveSpeed × 0.02 units, checked to one decimal
        // place, and the camera moves by the same amount.
        Assert.Equal(Get<Swipe>().moveSpeed * 0.02f, player.position.x - x, 1);
        Assert.Equal(player.position.x - x, cam.position.x - camX, 3);
        // The score is the player's x offset by 5.89 and truncated; for example, x 10.3 gives
        // (int)16.19 = 16.
        Assert.Equal((int)(5.89f + player.position.x), Score.scoreValue);
        Assert.Equal("LastScore: " + Score.scoreValue, Text("Hscore"));
    }

    [Fact]
    public void SwipeUpJumpsButNotWhilePausedOrDead()
    {
        Load("SampleScene");
        Transform player = Player.transform;
        Do("swipe");
        Do("wait 0.2");
        Assert.True(player.position.y > -4.5f);
        // A jump leaves the camera's y at 0.
        Assert.Equal(0f, Get<CamerContr>().transform.position.y);
        Do("wait 1");
        Do("click Pause.button");
        Do("swipe");
        Do("click Pause.Resume");
        Do("wait 0.2");
        // A swipe made while paused is ignored, so after resuming the player is still on the
        // ground at -5.5.
        Assert.Equal(-5.5f, player.position.y, 3);
        PlayerContr.Health = 0;
        Do("wait 0.1");
        Do("swipe");
        PlayerContr.Health = 2;
        // Death sets the time scale to 0, as the pit test shows, so it is set back to 1 here so
        // that the frames after the ignored swipe advance.
        Time.timeScale = 1f;
        Do("wait 0.2");
        Assert.Equal(-5.5f, player.position.y, 3);
    }

    [Fact]
    public void FloorGenKeepsPlatformsAheadWithCoinsPlantsAndSpikesAndReusesThem()
    {
        Load("SampleScene");
        Do("wait 1");
        FloorGen floor = Get<FloorGen>();
        Assert.True(floor.transform.position.x >= floor.generationPoint.position.x);
        var platforms = Engine.Live().Where(g => g.GetComponent<FloorDestroy>() != null).OrderBy(g => g.transform.position.x).ToList();
        Assert.True(platforms.Count >= 2);
        // Right edge of the start floor. Each platform's left edge (x - 5) must lie 1 to 2 units
        // past the previous right edge, which assumes platforms 10 units wide.
        float edge = 10f;
        foreach (GameObject p in platforms) {
            Vector3 at = p.transform.position;
            Assert.InRange(at.x - 5 - edge, 1f, 2f);
            edge = at.x + 5;
            // Each platform carries exactly three coins one unit above its centre and within one
            // unit of it on x.
            Assert.Equal(3, Engine.Live().Count(g => g.CompareTag("point") && g.transform.position.y == at.y + 1 && Math.Abs(g.transform.position.x - at.x) <= 1.001f));
            Assert.Contains(Engine.Live(), g => g.GetComponent<plant>() != null && g.transform.position.x - at.x >= 3 && g.transform.position.x - at.x <= 4);
            Assert.Contains(Engine.Live(), g => g.GetComponent<Obstacle>() != null && Math.Abs(g.transform.position.x - at.x) <= 1);
        }
        GameObject weed = Engine.Live().First(g => g.GetComponent<plant>() != null);
        // At x -7 the plant is behind the player, so it is turned off within one frame.
        weed.transform.position = new Vector2(-7, 0);
        Do("wait 0.02");
        Assert.False(weed.activeSelf);
        RandomObjectPooler plants = Get<PlantGen>().randomPool;
        // Three draws from the plant pool must include the deactivated plant, so it is reused
        // instead of replaced.
        Assert.Contains(weed, Enumerable.Range(0, 3).Select(i => Meet(plants.GetPooledObject(), 100)));
        float firstX = platforms[0].transform.position.x;
        // Jumping the player ahead to x 60 makes the first platform move more than 20 units
        // forward, so platforms are recycled instead of newly built.
        Player.transform.position = new Vector2(60, 0);
        Do("wait 0.1");
        Assert.True(platforms[0].transform.position.x > firstX + 20);
    }

    [Fact]
    public void PickupsAppearEveryHundredUnitsAndAheadOfTheirGenerators()
    {
        CloudGen.active = true;
        Load("SampleScene");
        Do("wait 2.5");
        // The milestone is 100 after 2.5 s of running.
        Assert.Equal(100f, PlayerContr.mileStone);
        Assert.Contains(Engine.Live(), g => (g.CompareTag("Power") || g.CompareTag("magnet") || g.CompareTag("DoubleJump")) && g.transform.position.y == -3.5f &&
            Engine.Live().Any(p => p.GetComponent<FloorDestroy>() != null && p.transform.position.x == g.transform.position.x));
        PowerGen powers = Get<PowerGen>();
        // The power generator has moved 30 to 60 units past x 10 and stays ahead of its generation
        // point.
        Assert.InRange(powers.transform.position.x - 10, 30f, 60f);
        Assert.True(powers.transform.position.x >= powers.generatioPoint.position.x);
        Assert.Equal(1, Count("Power(Clone)", -5.5f));
        MagnetGen magnets = Get<MagnetGen>();
        Assert.True(magnets.transform.position.x > 30);
        // Magnets are not yet on the ground row even though their generator is past x 30.
        Assert.Equal(0, Count("Magnet(Clone)", -5.5f));
        CloudGen.active = false;
        // Moving the player 100 units forward brings a magnet clone exactly at the magnet
        // generator's x.
        Player.transform.position = new Vector2(Player.transform.position.x + 100, -5.5f);
        Do("wait 0.1");
        Assert.Contains(Engine.Live(), g => g.name == "Magnet(Clone)" && g.transform.position.x == magnets.transform.position.x);
    }

    [Fact]
    public void CoinsCountAsCandiesAddedOnceToTheSavedCountOnDeath()
    {
        PlayerPrefs.SetFloat("candycount", 10);
        Load("SampleScene");
        Meet(Get<CoinGen>().coinPool.GetPooledObject());
        Do("wait 0.2");
        Assert.Equal(1f, currency.points);
        // The candy label has a leading space before the count.
        Assert.Equal(" 1", Text("Candies"));
        Assert.Contains("sound candy", output.ToString());
        Assert.Equal(1f, PlayerPrefs.GetFloat("candies"));
        PlayerContr.Health = 0;
        Do("wait 0.5");
        // On death the saved candycount goes from 10 to 11, by the one coin collected in this run.
        Assert.Equal(11f, PlayerPrefs.GetFloat("candycount"));
    }

    [Fact]
    public void ShieldPickupGivesFiveSafeSecondsAndFastRunning()
    {
        Load("SampleScene");
        // The start floor collider is made 1000 wide so the player keeps ground while running at
        // the boosted 450 speed.
        GameObject.Find("StartFloor").GetComponent<BoxCollider2D>().size = new Vector2(1000, 1);
        PlayerContr pc = Get<PlayerContr>();
        Swipe swipe = Get<Swipe>();
        pc.powerTimer.GetComponent<Point>().time = 1;
        Meet(GameObject.FindGameObjectWithTag("Power"));
        Do("wait 0.1");
        // Picking up the shield adds 50 on top of the distance score.
        Assert.Equal((int)(5.89f + Player.transform.position.x) + 50, Score.scoreValue);
        Assert.Equal(0f, pc.Damage);
        Assert.Equal(450f, swipe.moveSpeed);
        Assert.True(pc.shield.activeSelf && pc.powerTimer.activeSelf);
        Assert.Contains("sound power", output.ToString());
        GameObject spike = Meet(Get<SpikeGen>().spikePool.GetPooledObject());
        Do("wait 0.1");
        // With the shield on, a spike that touches the player is removed and Health stays at 2.
        Assert.False(spike.activeSelf);
        Assert.Equal(2f, PlayerContr.Health);
        Do("wait 2.3");
        // At about 2.4 s the timer image is half full.
        Assert.Equal(0.5f, pc.powerTimer.GetComponent<Image>().fillAmount, 1);
        Do("wait 1.6");
        // By about 4 s the speed is back to 250 but the shield is still on. At about 5 s Damage is
        // 1 again and both the shield and its timer are off.
        Assert.Equal(250f, swipe.moveSpeed);
        Assert.True(pc.shield.activeSelf);
        Do("wait 1");
        Assert.Equal(1f, pc.Damage);
        Assert.False(pc.shield.activeSelf || pc.powerTimer.activeSelf);
    }

    [Fact]
    public void MagnetPickupSetsBoostForTenSeconds()
    {
        Load("SampleScene");
        Stand(true);
        PlayerContr pc = Get<PlayerContr>();
        Meet(Get<MagnetGen>().theMagnetPool.GetPooledObject());
        Do("wait 9.5");
        // All three magnet effects are still on at 9.5 s and off by 10.5 s.
        Assert.True(PlayerContr.boost && pc.magnetEffect.activeSelf && pc.magnetTimer.activeSelf);
        Assert.Contains("sound magnet", output.ToString());
        Do("wait 1");
        Assert.False(PlayerContr.boost || pc.magnetEffect.activeSelf || pc.magnetTimer.activeSelf);
    }

    [Fact]
    public void DoubleJumpPickupRaisesTheJump()
    {
        Load("SampleScene");
        // The power-up pool gives out several pickup kinds; Take draws until a DoubleJump one
        // appears.
        Meet(Take(Get<PowerUpGen>().randomPool, g => g.CompareTag("DoubleJump")));
        Do("wait 0.1");
        Assert.Equal(800f, Get<Swipe>().Jump);
    }

    [Fact]
    public void CheckpointSavesThePosition()
    {
        Load("SampleScene");
        Do("wait 2");
        // After 2 s of play the checkpoint has stored an x between 1 and 2 and the ground y of
        // -5.5.
        Assert.InRange(PlayerPrefs.GetFloat("posX"), 1f, 2f);
        Assert.Equal(-5.5f, PlayerPrefs.GetFloat("posY"), 3);
    }

    [Fact]
    public void ObstacleAndParticleHitsCostHealthShownByTheHearts()
    {
        Load("SampleScene");
        Meet(Get<SpikeGen>().spikePool.GetPooledObject());
        Do("wait 0.1");
        Assert.Equal(1f, PlayerContr.Health);
        Assert.Contains("shake", Get<CamerContr>().GetComponent<Animator>().triggers);
        Assert.Contains("sound ouch", output.ToString());
        // After one hit from Health 2, the first heart shows full, the second empty and the third
        // is hidden.
        Assert.Equal(new[] { "full", "empty" }, Get<HP>().hearts.Take(2).Select(h => h.sprite.name));
        Assert.False(Get<HP>().hearts[2].enabled);
        // A particle collision costs one more point and brings Health to 0.
        Do("click PlayerContr.OnParticleCollision");
        Assert.Equal(0f, PlayerContr.Health);
    }

    [Fact]
    public void FireballAndPlungerShakeLeaveTheirEffectAndGoOnReachingThePlayer()
    {
        Load("SampleScene");
        // The fireball prefab is taken from the mechPlant at index 1 of the plant pool.
        GameObject fireball = Meet(UnityEngine.Object.Instantiate(Get<PlantGen>().randomPool.pooledObjects[1].GetComponent<mechPlant>().fireball));
        GameObject plunger = Meet(UnityEngine.Object.Instantiate(Get<PlungerSpawn>().powerUp));
        Do("wait 0.1");
        Assert.False(fireball.activeInHierarchy || plunger.activeInHierarchy);
        Assert.NotNull(GameObject.Find("Burst(Clone)"));
        Assert.NotNull(GameObject.Find("Splash(Clone)"));
        // Each hazard fires one shake trigger, two in all.
        Assert.Equal(2, Get<CamerContr>().GetComponent<Animator>().triggers.Count(t => t == "shake"));
    }

    [Fact]
    public void FallingIntoThePitKillsStopsTimeAndShowsTheReviveScreen()
    {
        Load("SampleScene");
        Do("wait 1");
        // A y of -9 is below the platforms, into the pit.
        Player.transform.position = new Vector2(Player.transform.position.x, -9);
        Do("wait 0.1");
        Assert.Equal(0f, PlayerContr.Health);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(Score.scoreValue, PlayerPrefs.GetFloat("lastscore"));
        Assert.True(Get<Pause>().reviveScreen.activeSelf);
    }

    [Fact]
    public void RespawnBuysARevivalAtTheCheckpointWithFiveHundredCandies()
    {
        PlayerPrefs.SetFloat("candycount", 1100);
        PlayerPrefs.SetFloat("posX", 30);
        Load("SampleScene");
        PlayerContr pc = Get<PlayerContr>();
        Pause pause = Get<Pause>();
        PlayerContr.Health = 0;
        Do("wait 0.1");
        // Respawning here leaves the player at x 0, even though posX was set to 30.
        Do("click Pause.Respawn");
        Assert.Equal(0f, Player.transform.position.x);
        PlayerPrefs.SetFloat("posX", 3);
        PlayerPrefs.SetFloat("posY", -5.5f);
        PlayerContr.Health = 0;
        Do("wait 0.1");
        Do("click Pause.Respawn");
        // After the two Respawn clicks the count has gone from 1100 to 100.
        Assert.Equal(100f, PlayerPrefs.GetFloat("candycount"));
        Assert.Equal(2f, PlayerContr.Health);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(3f, Player.transform.position.x);
        // After a revival Damage is 0 for about a second, then back to 1.
        Assert.Equal(0f, pc.Damage);
        Assert.True(pause.revive.bools["endRevive"]);
        Do("wait 1.1");
        Assert.Equal(1f, pc.Damage);
        Assert.False(pause.reviveScreen.activeSelf);
        PlayerContr.Health = 0;
        Do("wait 0.1");
        Do("click Pause.Respawn");
        // With only 100 candies left, Respawn does nothing: Health stays 0 and the count does not
        // change.
        Assert.Equal(0f, PlayerContr.Health);
        Assert.Equal(100f, PlayerPrefs.GetFloat("candycount"));
    }

    [Fact]
    public void GameOverPanelFadesAndQuits()
    {
        Load("SampleScene");
        PlayerContr.Health = 0;
        Do("wait 0.1");
        Do("click Pause.end");
        Assert.True(Get<Pause>().gameOver.activeSelf);
        Do("wait 2.1");
        // About 2 s after "end" the fade trigger has fired but the game has not quit yet; it quits
        // about a second later.
        Assert.Contains("end", Get<GameOver>().TransitionAnim.triggers);
        Assert.False(Engine.quit);
        Do("wait 1");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PauseStopsTimeResumeGoesOnMenuAndRestartLoadScenes()
    {
        Load("SampleScene");
        Transform player = Player.transform;
        Do("click Pause.button");
        float x = player.position.x;
        Do("wait 1");
        // While paused, a whole second of waiting leaves x unchanged and Pause.jump is false.
        Assert.Equal(x, player.position.x);
        Assert.True(Get<Pause>().pause.activeSelf);
        Assert.False(Pause.jump);
        Do("click Pause.Resume");
        Do("wait 0.5");
        Assert.True(player.position.x > x + 2);
        Assert.False(Get<Pause>().pause.activeSelf);
        Do("click Pause.restart");
        Do("wait 0.6");
        // Restart puts in a new player object at x below -5.
        Assert.NotEqual(player, Player.transform);
        Assert.True(Player.transform.position.x < -5);
        Do("click Pause.button");
        Do("click Pause.Menu");
        Do("wait 0.6");
        Assert.Equal("Menu", SceneManager.active);
    }

    [Fact]
    public void HazardsMoveInTheirPatterns()
    {
        Load("SampleScene");
        Stand(true);
        // Each hazard is placed far behind the player so no collision changes its movement while
        // it is sampled.
        GameObject spike = Place(Get<SpikeGen>().spikePool.GetPooledObject(), new Vector2(-20, -4.6f));
        Transform plunger = UnityEngine.Object.Instantiate(Get<PlungerSpawn>().powerUp, new Vector2(-30, 4), Quaternion.identity).transform;
        Transform bird = Get<bird>().transform, follower = Get<follow>().transform, enemy = GameObject.Find("Enemy(Clone)").transform;
        float enemyX = enemy.position.x, away = Distance(follower, Player.transform);
        Do("touch 1");
        var span = Span(3, spike.transform, plunger, bird);
        // The spike bobs between about -5.0 and -4.2.
        Assert.InRange(span[0].low, -5.05f, -4.95f);
        Assert.InRange(span[0].high, -4.25f, -4.15f);
        // The plunger swings between about 2.95 and 5.85 and drifts 3 units left from x -30 in 3
        // s.
        Assert.InRange(span[1].low, 2.7f, 3.2f);
        Assert.InRange(span[1].high, 5.6f, 6.1f);
        Assert.Equal(-33f, plunger.position.x, 1);
        // The bird moves between about -3.5 and 0.
        Assert.InRange(span[2].low, -3.6f, -3.4f);
        Assert.InRange(span[2].high, -0.1f, 0.1f);
        // In the same 3 s the enemy moves 6 units left, and while touch is held the follower
        // closes 6 units on the player.
        Assert.Equal(enemyX - 6, enemy.position.x, 1);
        Assert.Equal(away - 6, Distance(follower, Player.transform), 1);
        Do("touch 0");
        Vector3 at = follower.position;
        Do("wait 1");
        // With touch released, the follower's x stays fixed while it rises 0.2 units per second.
        Assert.Equal(at.x, follower.position.x);
        Assert.Equal(at.y + 0.2f, follower.position.y, 2);
        Do("wait 4.1");
        // About 8 s after the test starts, the bird is no longer active.
        Assert.False(bird.gameObject.activeInHierarchy);
        Player.transform.position = new Vector2(3001, -5.5f);
        Do("wait 0.02");
        // At player x 3001, Obstacle.upDown has reached 11; a restart sets it back to 1 and the
        // milestone back to 100.
        Assert.Equal(11f, Obstacle.upDown);
        Player.transform.position = new Vector2(0, -5.5f);
        Do("click Pause.restart");
        Do("wait 2.5");
        Assert.Equal(1f, Obstacle.upDown);
        Assert.Equal(100f, PlayerContr.mileStone);
    }

    /// <summary>
    /// Euclidean distance in x and y only; z is ignored.
    /// </summary>
    static float Distance(Transform a, Transform b) =>
        (float)Math.Sqrt(Math.Pow(a.position.x - b.position.x, 2) + Math.Pow(a.position.y - b.position.y, 2));

    [Fact]
    public void SpawnersKeepTheirRatesAndEffectsLastOneSecond()
    {
        Load("SampleScene");
        Stand(false);
        // A mechPlant is moved to x 30 so its fireballs can be counted later.
        Take(Get<PlantGen>().randomPool, g => g.GetComponent<mechPlant>() != null).transform.position = new Vector2(30, 0);
        GameObject effect = UnityEngine.Object.Instantiate(Get<PlayerContr>().death, new Vector2(-30, -30), Quaternion.identity);
        Do("wait 0.9");
        // The death effect is still active at 0.9 s and gone by 1.1 s.
        Assert.True(effect.activeInHierarchy);
        Do("wait 0.2");
        Assert.False(effect.activeInHierarchy);
        Do("wait 4");
        // About 5 s in, there are two enemies on the ground row, three PL objects and two
        // fireballs at y 0.
        Assert.Equal(2, Count("Enemy(Clone)", -5.5f));
        Assert.Equal(3, Engine.Live().Count(g => g.GetComponent<PL>() != null));
        Assert.Equal(2, Count("Fireball(Clone)", 0));
    }

    [Fact]
    public void CloudsWrapTheMoonDriftsAndTheLightningReturns()
    {
        Load("SampleScene");
        Stand(true);
        Transform cloud = GameObject.Find("Cloud0").transform, moon = Get<Moon>().transform;
        Assert.Null(GameObject.FindGameObjectWithTag("light"));
        Do("wait 7.5");
        // After 7.5 s the first cloud sits at local x 11 to 12 with local z 20.
        Assert.InRange(cloud.localPosition.x, 11f, 12f);
        Assert.Equal(20f, cloud.localPosition.z);
        Assert.True(moon.position.x < 2 && moon.position.y > 4.5f);
        float high = moon.position.y;
        Do("wait 7.6");
        // By about 15 s the moon has moved left past x 0 and lower than its earlier height above
        // 4.5. The tagged light object appears only after this wait.
        Assert.True(moon.position.x < 0 && moon.position.y < high);
        Assert.NotNull(GameObject.FindGameObjectWithTag("light"));
    }

    [Fact]
    public void CharMoveLosesHealthToObstaclesAndMovesOnItsButtons()
    {
        Load("SampleScene");
        CharMove character = Get<CharMove>();
        float health = CharMove.health;
        Place(Get<SpikeGen>().spikePool.GetPooledObject(), character.transform.position);
        Do("wait 0.02");
        // A spike on the character costs exactly one CharMove.health point.
        Assert.Equal(health - 1, CharMove.health);
        Do("click CharMove.moveUp");
        Assert.Equal(50f, character.rb.velocity.y);
        Do("click CharMove.moveDown");
        // moveDown sets the x velocity to 10 but leaves the 50 y velocity from moveUp unchanged.
        Assert.Equal(10f, character.rb.velocity.x);
        Assert.Equal(50f, character.rb.velocity.y);
    }
}
