/*
 * Drains the Image fill by 1/time per second and refills it to 1 when it reaches 0. With time 5 it
 * empties in 5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Point : MonoBehaviour
{
    private Image fill;
    public float time;

    void Start()
    {
        fill = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        fill.fillAmount -= 1 / time * Time.deltaTime;
        full();
    }

    void full(){
      if(fill.fillAmount == 0){
        fill.fillAmount = 1;
      }
    }
}
