/*
 * Blinks an Animator at random intervals. BlinkTimer waits between values[0] and values[1]
 * seconds, so it needs two entries, and then Blink2 weights layer 2 to 1 for 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OctoBlink : MonoBehaviour
{

    public Animator anim;
    public float[] values;
    void Start()
    {
        StartCoroutine("BlinkTimer", values);
    }
    void Update()
    {

    }

    IEnumerator Blink2()
    {
        anim.SetLayerWeight(2, 1);
        yield return new WaitForSeconds(.2f);
        anim.SetLayerWeight(2, 0);
    }
    IEnumerator BlinkTimer(float[] vals)
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(vals[0], vals[1]));
            StartCoroutine("Blink2");
        }
    }
}
