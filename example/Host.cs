// The host's part, in place of Unity's player and editor: builds the Menu and SampleScene scenes in
// code from the game's scripts, runs frames on the engine stand-in, turns typed commands into
// touches and button presses, and prints a line of state after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static void Main()
    {
        // Invariant culture makes int.Parse and State's number formats use a dot on every machine,
        // so the printed lines do not vary by locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Register has to run before LoadScene, because LoadScene only records the name and the
        // next Frame looks that name up in SceneManager.scenes to build the scene.
        Register();
        SceneManager.LoadScene("Menu");
        Engine.Frame();
        Console.WriteLine(State());
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) {
            try {
                Command(line);
            } catch (Exception e) {
                // A clicked method's own error comes wrapped in TargetInvocationException, so the
                // inner message is shown. A bad number or a missing argument prints the parse or
                // index error instead, and the loop goes on.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Console.WriteLine(State());
        }
    }

    public static void Register()
    {
        // The keys are the names passed to LoadScene. An unregistered name throws
        // KeyNotFoundException when the next frame tries to build it.
        SceneManager.scenes["Menu"] = Menu;
        SceneManager.scenes["SampleScene"] = Sample;
    }

    /// <summary>wait S, swipe, touch N, click Type.Method.</summary>
    public static void Command(string line)
    {
        // Extra spaces are dropped. An empty line has no first word, so it matches no case and
        // does nothing, the same as an unknown command.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault()) {
            case "wait":
                // Run rounds seconds / 0.02 to a frame count. "wait 1" runs 50 frames, while "wait
                // 0.01" gives 0.5, which Math.Round takes to 0, so no frame runs.
                Engine.Run(double.Parse(word[1], CultureInfo.InvariantCulture));
                break;
            case "swipe":
                // A swipe takes two frames: Began at y 100, then Ended at y 300. Swipe sees an end
                // higher than the start and jumps if Pause.jump and PlayerContr.DoubleJump allow
                // it.
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100, 100) } };
                Engine.Frame();
                Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(100, 300) } };
                Engine.Frame();
                Input.touches = new Touch[0];
                break;
            case "touch":
                // The N touches stay set, with no frame run, until a later command replaces them;
                // "touch 0" clears them.
                Input.touches = Enumerable.Repeat(new Touch { phase = TouchPhase.Stationary }, int.Parse(word[1])).ToArray();
                break;
            case "click":
                // What a UI button wired to the method does; also sends engine messages that no stand-in raises.
                string[] part = word[1].Split('.');
                // The type is looked up by name in the assembly holding PlayerContr. An unknown
                // name gives null, so the next line throws and Main prints the error.
                Type type = typeof(PlayerContr).Assembly.GetType(part[0]);
                MethodInfo method = type.GetMethod(part[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // The method is invoked on the first enabled instance among active objects. Every
                // argument is null, which reflection passes as zero for value-type parameters.
                method.Invoke(UnityEngine.Object.FindObjectOfType(type), new object[method.GetParameters().Length]);
                break;
        }
    }

    /// <summary>
    /// The line covers active objects only. With no Pause or HP found, panels and hearts print as
    /// []. Tags counts active objects by tag and skips Untagged, giving, for example, {Player:1
    /// pit:1}.
    /// </summary>
    public static string State()
    {
        List<GameObject> live = Engine.Live();
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Pause pause = UnityEngine.Object.FindObjectOfType<Pause>();
        HP hp = UnityEngine.Object.FindObjectOfType<HP>();
        GameObject[] panels = pause == null ? new GameObject[0] : new[] { pause.pause, pause.reviveScreen, pause.gameOver };
        // The cast to Vector2 drops z, and Vector2.ToString prints two decimals, as in (-5.89,
        // -5.50).
        return $"scene={SceneManager.active} t={Time.time:0.00} player={(player == null ? "-" : ((Vector2)player.transform.position).ToString())}" +
            $" health={PlayerContr.Health} score={Score.scoreValue} candies={currency.points} timeScale={Time.timeScale}" +
            $" texts=[{string.Join(", ", live.Select(g => g.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + " \"" + t.text + "\""))}]" +
            $" hearts=[{string.Join(" ", hp == null ? new string[0] : hp.hearts.Select(h => h.enabled ? h.sprite?.name : "hidden"))}]" +
            $" panels=[{string.Join(" ", panels.Where(p => p.activeInHierarchy).Select(p => p.name))}]" +
            $" tags={{{string.Join(" ", live.Where(g => g.tag != "Untagged").GroupBy(g => g.tag).Select(g => g.Key + ":" + g.Count()))}}}";
    }

    static void Menu()
    {
        // The floor's top is at -5.17 + 0.5 = -4.67. MenuPoop, a solid 1×1 body with gravity scale
        // 3 falling from the origin, comes to rest at y -4.17.
        Box(Obj("Floor", 0, -5.17f), 40, 1, false);
        Body(Box(Obj("MenuPoop"), 1, 1, false), 3).AddComponent<MenuPoop>();
        Add<SceneLoad>("SceneLoad");
        Label<Highscore>("Highscore");
        Label<LastScore>("LastScore");
        Scenery(null);
    }

    static void Sample()
    {
        // The camera's transform serves as sky. Transform's position setter moves each child by
        // the same step, so everything parented to sky travels with the camera.
        GameObject cam = Obj("Main Camera");
        Animator camAnim = cam.AddComponent<Animator>();
        cam.AddComponent<CamerContr>();
        Transform sky = cam.transform;
        // Positions given to Obj are world positions. The camera starts at the origin, so the
        // generation point sits 20 units ahead of it and the destroy point 15 behind.
        Transform gen = Obj("GenerationPoint", 20, 0, parent: sky).transform;
        Obj("FloorDestroyPoint", -15, 0, parent: sky);
        Box(Obj("Pit", 0, -10, "pit", sky), 200, 2);
        Box(Obj("ScoreLine", -8, 0, "score", sky), 1, 20);
        Add<Shake>("ScreenShake", tag: "ScreenShake").camAnim = camAnim;

        // The player stands on StartFloor from the first step: the floor's top is -6.5 + 0.5 =
        // -6.0, and -6.0 + 0.5 = -5.5 is the player's y.
        GameObject player = Body(Box(Obj("Player", -5.89f, -5.5f, "Player"), 1, 1, false), 3);
        // Layer 8 matches burn.whatIsPlayer: 1 << 8 = 256, and IsTouchingLayers tests (256 >> 8) &
        // 1 = 1.
        player.layer = 8;
        // Swipe is added before PlayerContr, and messages reach components in the order they were
        // added, so Swipe's Update runs first in each frame.
        player.AddComponent<Swipe>();
        PlayerContr pc = player.AddComponent<PlayerContr>();
        pc.anim = player.AddComponent<Animator>();
        pc.death = Effect("Death");
        pc.pickUp = Effect("PickUp");
        pc.power = Effect("PowerEffect");
        pc.hit = Effect("Hit");
        pc.magnetEffect = Obj("MagnetEffect", parent: player.transform);
        pc.shield = Obj("Shield", parent: player.transform);
        pc.powerTimer = Timer("PowerTimer", 5);
        pc.magnetTimer = Timer("MagnetTimer", 10);

        Box(Obj("StartFloor", 0, -6.5f), 20, 1, false);
        GameObject platform = Box(Prefab("Platform"), 10, 1, false);
        platform.AddComponent<FloorDestroy>();
        FloorGen floor = Add<FloorGen>("FloorGen", 5, -6.5f);
        floor.thePlatform = platform;
        floor.theObjectPool = Pool(platform, 4);
        floor.generationPoint = gen;
        floor.MinDistance = 1;
        floor.MaxDistance = 2;
        floor.Player = player;
        pc.floorGen = floor.gameObject;
        CoinGen coins = Add<CoinGen>("CoinGen");
        coins.coinPool = Pool(Item("Coin", "point", 0.5f), 9);
        coins.distanceBetweenCoins = 1;
        // Item makes trigger boxes, 1×1 unless a size is given, so these objects never hold up a
        // falling body.
        GameObject weed = Item("Plant", "Obstacle"), mech = Item("MechPlant", "Obstacle"), fireball = Item("Fireball", "Untagged", 0.5f);
        weed.AddComponent<plant>();
        mech.AddComponent<plant>();
        mech.AddComponent<mechPlant>().fireball = fireball;
        fireball.AddComponent<MovingBullet>().speed = -3;
        damage burn = fireball.AddComponent<damage>();
        burn.effect = Effect("Burst");
        burn.whatIsPlayer = new LayerMask { value = 1 << 8 };
        // RandomObjectPooler.Start prewarms pooledAmount copies of each prefab. With 2 here that
        // makes 4 plants, two of each kind.
        Add<PlantGen>("PlantGen").randomPool = RandomPool("PlantPool", weed, mech);
        GameObject spike = Item("Spike", "Obstacle", 0.5f);
        spike.AddComponent<Obstacle>();
        Add<SpikeGen>("SpikeGen").spikePool = Pool(spike, 4);
        Add<PowerUpGen>("PowerUpGen").randomPool = RandomPool("PowerUpPool", Item("ShieldPickup", "Power"), Item("MagnetPickup", "magnet"), Item("SpringPickup", "DoubleJump"));
        PowerGen powers = Add<PowerGen>("PowerGen", 10, -5.5f);
        powers.power = Item("Power", "Power");
        powers.thePowerPool = Pool(powers.power, 2);
        powers.generatioPoint = gen;
        powers.minDistance = 30;
        powers.maxDistance = 60;
        MagnetGen magnets = Add<MagnetGen>("MagnetGen", 30, -5.5f);
        magnets.magnet = Item("Magnet", "magnet");
        magnets.theMagnetPool = Pool(magnets.magnet, 2);
        magnets.generatioPoint = gen;
        magnets.minDistance = 40;
        magnets.maxDistance = 80;

        GameObject enemy = Item("Enemy", "Obstacle");
        enemy.AddComponent<MovingBullet>().speed = -2;
        Add<GroundEnemy>("GroundEnemy", 12, -5.5f, parent: sky).groundEnemy = enemy;
        // With gravity scale 0 and a trigger box, the plunger neither falls nor lands; it moves
        // only by its velocity.
        GameObject plunger = Body(Item("Plunger", "Untagged"), 0);
        plunger.AddComponent<PL>().effect = Effect("Splash");
        Add<PlungerSpawn>("PlungerSpawn", 12, 0, parent: sky).powerUp = plunger;
        Add<bird>("Bird", 8, -1, parent: sky);
        Add<follow>("Follower", 0, 2).speed = 2;
        Box(Obj("Checkpoint", 2, -5.5f, "checkpoint"), 0.5f, 1);

        Label<Hscore>("Hscore");
        Label<currency>("Candies");
        Label<Highscore>("Highscore");
        HP hp = Add<HP>("Hearts");
        hp.numOfHearts = 2;
        // State prints each heart's sprite name, full or empty, or hidden when that Image is
        // disabled.
        hp.fullHeart = new Sprite { name = "full" };
        hp.emptyHeart = new Sprite { name = "empty" };
        hp.hearts = Enumerable.Range(0, 3).Select(i => Obj("Heart" + i).AddComponent<Image>()).ToArray();

        Pause pause = Add<Pause>("Pause");
        pause.anim = pause.gameObject.AddComponent<Animator>();
        pause.pause = Obj("PausePanel");
        pause.poop = Obj("PauseButton");
        pause.reviveScreen = Obj("ReviveScreen");
        pause.revive = pause.reviveScreen.AddComponent<Animator>();
        pause.gameOver = Obj("GameOverPanel");
        pause.gameOver.AddComponent<GameOver>().TransitionAnim = pause.gameOver.AddComponent<Animator>();
        GameObject sound = Obj("SoundManager");
        sound.AddComponent<AudioSource>();
        // SoundManagerScript.PlaySound matches these names. PlaySound("candy"), for example, plays
        // the clip named candy, and AudioSource prints "sound candy".
        sound.AddComponent<SoundManagerScript>().clips = new[] { "ouch", "power", "candy", "magnet" }.Select(n => new AudioClip { name = n }).ToArray();
        Body(Box(Obj("Character", -20, 10), 1, 1, false), 0).AddComponent<CharMove>();
        Add<light>("Light");
        Obj("Lightning", tag: "light");
        GameObject manager = Obj("GameManager");
        // Score, Goal, Goal1 and CloudGen hold only static fields, so these components add no
        // per-frame work. Engine's Load does not reset those fields when a scene is rebuilt.
        manager.AddComponent<Score>();
        manager.AddComponent<Goal>();
        manager.AddComponent<Goal1>();
        manager.AddComponent<CloudGen>();
        Scenery(sky);
    }

    static void Scenery(Transform sky)
    {
        for (int i = 0; i < 2; i++) {
            cloudAnim cloud = Add<cloudAnim>("Cloud" + i, i * 10 - 5, 3, parent: sky);
            cloud.speed = 1;
            cloud.startX = 12;
            cloud.endX = -12;
        }
        // The Moon has a body but no box, so physics moves it by its velocity alone, and gravity
        // scale 0 keeps it from falling.
        Body(Obj("Moon", 2, 3.5f), 0).AddComponent<Moon>();
    }

    static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", Transform parent = null)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector2(x, y);
        go.transform.SetParent(parent);
        return go;
    }

    static T Add<T>(string name, float x = 0, float y = 0, string tag = "Untagged", Transform parent = null) where T : Component, new() =>
        Obj(name, x, y, tag, parent).AddComponent<T>();

    static T Label<T>(string name) where T : Component, new()
    {
        GameObject go = Obj(name);
        go.AddComponent<Text>();
        return go.AddComponent<T>();
    }

    static GameObject Timer(string name, float time)
    {
        GameObject go = Obj(name);
        go.AddComponent<Image>();
        go.AddComponent<Point>().time = time;
        return go;
    }

    /// <summary>
    /// Boxes are triggers unless stated otherwise. Physics2D lands bodies only on solid boxes and
    /// sends OnTriggerEnter2D only for pairs that include a trigger and a body.
    /// </summary>
    static GameObject Box(GameObject go, float width, float height, bool trigger = true)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return go;
    }

    static GameObject Body(GameObject go, float gravityScale)
    {
        go.AddComponent<Rigidbody2D>().gravityScale = gravityScale;
        return go;
    }

    /// <summary>
    /// The prefab flag keeps the object out of Engine.objects, so it is never updated, found or
    /// collided with. Instantiate makes a copy that enters the scene with the same active state.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged") => new GameObject(name, true) { tag = tag };

    static GameObject Item(string name, string tag, float size = 1) => Box(Prefab(name, tag), size, size);

    static GameObject Effect(string name)
    {
        GameObject go = Prefab(name);
        go.AddComponent<DestroyEffect>();
        return go;
    }

    static ObjectPool Pool(GameObject prefab, int amount)
    {
        ObjectPool pool = Add<ObjectPool>(prefab.name + "Pool");
        pool.pooledObject = prefab;
        pool.pooledAmount = amount;
        return pool;
    }

    static RandomObjectPooler RandomPool(string name, params GameObject[] prefabs)
    {
        RandomObjectPooler pool = Add<RandomObjectPooler>(name);
        pool.pooledObjects = prefabs;
        pool.pooledAmount = 2;
        return pool;
    }
}
