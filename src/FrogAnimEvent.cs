/*
 * Drives an Animator from touch events and a random blink loop. OnEnable subscribes TouchFly,
 * TouchCrown and TouchFrog to static Touchmanager events, and OnDisable removes them, so the
 * handlers only run while the object is enabled. FlyPos1, FlyPos2 and FlyPos3 record which of
 * three fly positions is current and enable the fly collider, and TouchFly then fires the matching
 * catch trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FrogAnimEvent : MonoBehaviour
{

    /// <summary>
    /// After any FlyPos call exactly one flag is true; before the first call all are false and
    /// TouchFly sets no trigger.
    /// </summary>
    public bool pos1 = false;
    public bool pos2 = false;
    public bool pos3 = false;
    public BoxCollider2D fly;
    public Animator anims;
    public Animator anim2;
    /// <summary>
    /// BlinkTimer reads values[0] and values[1] as the minimum and maximum seconds between blinks,
    /// so the array needs at least two entries.
    /// </summary>
    public float[] values;

    void Start()
    {
        StartCoroutine("BlinkTimer", values);
    }
    void Update()
    {

    }

    private void OnEnable()
    {
        Touchmanager.CatchFly += TouchFly;
        Touchmanager.ClickCrown += TouchCrown;
        Touchmanager.FrogClicked += TouchFrog;
    }

    private void OnDisable()
    {
        Touchmanager.CatchFly -= TouchFly;
        Touchmanager.ClickCrown -= TouchCrown;
        Touchmanager.FrogClicked -= TouchFrog;
    }

    public void FlyPos1()
    {
        pos1 = true;
        pos2 = false;
        pos3 = false;
        this.fly.enabled = true;
    }
    public void FlyPos2()
    {
        pos1 = false;
        pos2 = true;
        pos3 = false;
        this.fly.enabled = true;
    }
    public void FlyPos3()
    {
        pos1 = false;
        pos2 = false;
        pos3 = true;
        this.fly.enabled = true;
    }
    public void Flying()
    {
        this.fly.enabled = false;
    }

    public void TouchFly()
    {
        anims.SetFloat("VariableAnimSpeed", 0);

        if (pos1)
        {
            anims.SetTrigger("FlyCatch1");
        }
        if (pos2)
        {
            anims.SetTrigger("FlyCatch2");
        }
        if (pos3)
        {
            anims.SetTrigger("FlyCatch3");
        }
    }

    public void TouchCrown()
    {
        anims.SetBool("TouchCrown", true);
    }

    public void TouchFrog()
    {
        anims.SetTrigger("Kvack");
    }

    public void StarsFade()
    {
        anim2.SetBool("StarsMove2", true);
    }

    IEnumerator Blink2()
    {
        // Animator layer 8 is fully weighted for 0.2 seconds and then set back to 0.
        anims.SetLayerWeight(8, 1);
        yield return new WaitForSeconds(.2f);
        anims.SetLayerWeight(8, 0);
    }
    /// <summary>
    /// Loops with no end. Each pass waits a random time in [vals[0], vals[1]] and then starts
    /// Blink2, so values {2, 5} gives a blink every 2 to 5 seconds.
    /// </summary>
    IEnumerator BlinkTimer(float[] vals)
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(vals[0], vals[1]));
            StartCoroutine("Blink2");
        }
    }
}
