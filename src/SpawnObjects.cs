using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
/// <summary>
/// Runs the whole story on one timeline coroutine, from the rock move through rain, storm, night,
/// frog, snow and the end.
/// </summary>
public class SpawnObjects : MonoBehaviour {

    public float timer;
    public GameObject objToInstantiate;
    public float[] values;

    /// <summary>
    /// The story waits on startFog and stormOver, which are set from outside through events.
    /// </summary>
    bool endTheSun = false, startFog = false, stormOver = false;

    public float approxSecondsToFade;
    [SerializeField]
    Animator[] anims;

    [SerializeField]
    AudioSource[] source;
    [SerializeField]
    AudioClip[] clips;


    [SerializeField]
    DepthOfField blurCamera;
    [SerializeField]
    SpriteRenderer[] roroSprites;
    [SerializeField]
    AnimEvents m_animEvents;
    [SerializeField]
    ParticleSystem particles;
    
    //effect on beach for snow / fog.
    [SerializeField]
    public ParticleSystem snow;
    
    // hook up events to methods.
    private void OnEnable()
    {
        // Fog start, hat clicks and the end of the storm arrive as static events, so the
        // subscriptions are removed in OnDisable.
        CloudEvents.StartFog += StartFog;
        AnimEvents.OnClicked += ShowHat;
        AnimEvents.AnimeDone += StormOver;
    }

    private void OnDisable()
    {
        AnimEvents.OnClicked -= ShowHat;
        AnimEvents.AnimeDone -= StormOver;
        CloudEvents.StartFog -= StartFog;
    }

    // Timer for start of events this will start all the other
    // timers; so everything is synced.
 
    void Start()
    {
        // Animator 14 is the frog move. It is frozen at speed 0 until the night scene ends and
        // sets it back to 1.
        anims[14].speed = 0;

        StartCoroutine("SpawnTimer");
    }

    void Update()
    {
        if (Input.GetKeyDown("s"))
        {
           
        }
    }

    /// <summary>
    /// Hat sprites are 2, 3 and 5; HideHat turns off the same set.
    /// </summary>
    private void ShowHat()
    {
        roroSprites[2].enabled = true;
        roroSprites[3].enabled = true;
        roroSprites[5].enabled = true;

    }

    private void HideHat()
    {
        roroSprites[2].enabled = false;
        roroSprites[3].enabled = false;
        roroSprites[5].enabled = false;
    }

    /// <summary>
    /// The head-pose methods switch between sprites 4, 6 to 10 and rely on fixed index positions in
    /// roroSprites.
    /// </summary>
    private void TurnHeadSide()
    {
        roroSprites[4].enabled = true;
        roroSprites[6].enabled = false;
        roroSprites[7].enabled = false;
        roroSprites[8].enabled = false;
        roroSprites[9].enabled = false;
        roroSprites[10].enabled = false;
    }

    private void TurnHeadFront()
    {
        roroSprites[4].enabled = false;
        roroSprites[6].enabled = true;
        roroSprites[9].enabled = true;
        roroSprites[10].enabled = false;
    }

    //change for fall -- 3 ; 4 ; 10 
    private void UpHead()
    {
        roroSprites[4].enabled = false;
        HideHat();
        roroSprites[6].enabled = false;
        roroSprites[7].enabled = false;
        roroSprites[8].enabled = false;
        roroSprites[9].enabled = false;
        roroSprites[10].enabled = true;
    }

    private void EndSun()
    {
        endTheSun = true;
    }

    private void StartFog()
    {
        startFog = true;
    }
    /// <summary>
    /// The order and the waits set when each event happens; moving one wait shifts every later
    /// event.
    /// </summary>
    IEnumerator SpawnTimer()
    {
        // This is the story telling, the whole animation is ctonrlled be co-routines..
        // look at these yield return statements 
        // to track the time that the events take place...
        
        yield return new WaitForSeconds(1f);
        anims[0].SetBool("StartRockMove", true);
        yield return new WaitForSeconds(4f);

        /// <summary>
        /// RORO Events
        /// </summary>        

        anims[1].SetBool("Raise", true);

        yield return new WaitForSeconds(3f);
        yield return new WaitForSeconds(3f);

        // Blink runs alongside the timeline; the timeline does not wait for it.
        StartCoroutine(Blink());

        yield return new WaitForSeconds(1f);
        anims[1].SetBool("Down", true);
        yield return new WaitForSeconds(4f);
        anims[2].SetBool("StartSun", true);
        anims[3].SetBool("HideClouds", true);
        yield return new WaitForSeconds(8f);
        anims[16].SetBool("Jump", true);
        yield return new WaitForSeconds(0.5f);
        TurnHeadSide();
        // The blink loop is stopped by name, so it must also be started by name.
        StartCoroutine("BlinkTimer", values);
        yield return new WaitForSeconds(0.1f);
        anims[2].SetBool("EndSun", true);
        yield return new WaitForSeconds(35f);
        // This is to calm the storm down for now
        anims[3].SetBool("HideClouds", false);
        // The story does not go on until CloudEvents.StartFog fires, however long that takes.
        while (!startFog)
        {
            yield return null;
        }
                
        anims[17].SetBool("FadeIn", true);
        yield return new WaitForSeconds(4f);
        particles.Play();
        source[0].Play();
        StartCoroutine("RainSound");
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        anims[4].SetBool("FadeInDrops", true);
        yield return new WaitForSeconds(4f);

        anims[15].SetBool("MoveHouse", true);

        yield return new WaitForSeconds(22);
        // The rock animator is paused here and set back to speed 1 after the dark clouds return.
        anims[0].speed = 0;
        yield return new WaitForSeconds(20);
        anims[5].SetBool("StartMove", true);
        // The fog animator is looked up at this point, so an object tagged "Fog" must exist by
        // now.
        anims[6] = GameObject.FindGameObjectWithTag("Fog").GetComponent<Animator>();

        yield return new WaitForSeconds(25);

        // wanted to set the rain to open (turn off the rain)so it won't blurr the screen wnen you play with the frog..
        anims[6].SetBool("FadeOut", true);
        particles.Stop();
        // Stopping the particles before the fade-out lets the rain sound die away together with
        // the drops.
        StartCoroutine("RainSoundStop");
        


        /// <summary>
        /// cloud() events
        /// </summary>
        yield return new WaitForSeconds(2f);
        anims[7].SetBool("DarkOne", true);
        yield return new WaitForSeconds(14f);
        anims[8].SetBool("moveBallon", true);
        yield return new WaitForSeconds(20f);
        anims[9].SetBool("MoveMaid", true);

        yield return new WaitForSeconds(32);
        anims[3].SetBool("HideClouds", true);
        // bring up the dark scene:(Bubbles and such)

        anims[0].speed = 1;

        //Bring up the darkOne scene
        yield return new WaitForSeconds(2.5f);
        anims[7].SetBool("DarkTwo", true);
        StopCoroutine("BlinkTimer");

        // Screens of 4:3 or wider wait 8 more seconds before the thunder cloud moves.
        if (Camera.main.aspect >= 1.33)
        {
            yield return new WaitForSeconds(8f);
        }
        anims[10].SetBool("MoveCloud", true);
        yield return new WaitForSeconds(1);
        source[2].PlayOneShot(clips[2], 0.7F);
        yield return new WaitForSeconds(1);
        TurnHeadFront();
        yield return new WaitForSeconds(2);
        anims[1].SetBool("RoroThunderDown", true);

        yield return new WaitForSeconds(1.5f);
        UpHead();

        // this is a bool in the annimator controller to make RoRo flicker..
        // when bool is false he moves on to a idle state with face down..
        anims[1].SetBool("RoroThunderDown", false);
        anims[1].SetBool("RoroThunderUp", true);

        // Roro stays in thunder-up until AnimEvents.AnimeDone sets stormOver.
        while (!stormOver)
        {
            yield return null;
        }
        // Switching RoroThunderDown and RoroThunderUp once more gives one last flicker before the
        // hat comes back.
        anims[1].SetBool("RoroThunderDown", true);
        anims[1].SetBool("RoroThunderUp", false);
        yield return new WaitForSeconds(1);
        ShowHat();
        TurnHeadSide();
        anims[1].SetBool("RoroThunderDown", false);
        anims[1].SetBool("RoroThunderUp", true);
        yield return new WaitForSeconds(1);
        StartCoroutine("BlinkTimer", values);
        Night();
        yield return new WaitForSeconds(3);
        anims[11].SetBool("MsDown", true);


        /// <summary>
        /// Night time when nothing is happening..
        /// </summary>
        yield return new WaitForSeconds(20);
        NotNight();
        anims[14].speed = 1;
        anims[14].SetBool("FrogMove", true);
        yield return new WaitForSeconds(30f);
        anims[7].SetBool("DarkFive", true);
        // Screens of 3:2 or wider wait 3 more seconds before the snow starts.
        if (Camera.main.aspect >= 1.5)
        {
            yield return new WaitForSeconds(3f);
        }
        source[1].PlayOneShot(clips[1], 0.7F);
        snow.Play();
        anims[18].SetBool("Move_Tree", true);
        yield return new WaitForSeconds(4f);
        anims[1].SetBool("BlowHat", true);
        StopCoroutine("BlinkTimer");

        // After the final wait the rock animator stops, which ends the story.
        yield return new WaitForSeconds(64f);
        anims[0].speed = 0;
        yield return null;
    }

    IEnumerator Blink()
    {
        roroSprites[0].enabled = true;
        roroSprites[1].enabled = true;

        yield return new WaitForSeconds(0.5f);

        roroSprites[0].enabled = false;
        roroSprites[1].enabled = false;
    }
    IEnumerator Blink2()
    {
        // Layer 3 on Roro's animator holds the blink; it shows for 0.3 seconds.
        anims[1].SetLayerWeight(3, 1);
        yield return new WaitForSeconds(.3f);
        anims[1].SetLayerWeight(3, 0);
    }

    IEnumerator BlinkTimer(float[]vals)
    {
        while (true)
        {
            // values[0] and values[1] are the minimum and maximum seconds between blinks.
            yield return new WaitForSeconds(Random.Range(vals[0], vals[1]));
            StartCoroutine("Blink2");
        }
    }

    /// <summary>
    /// Moves the focal size towards blurValue while t rises from 0; t grows by 1 per bTime seconds.
    /// </summary>
    IEnumerator BlurScreen(float blurValue, float bTime)
    {
        float blurStart = blurCamera.focalSize;
        float t = 0;
        //I can set the fade time in the sec var according to the code.
        while (t < 2)
        {
            blurCamera.focalSize = Mathf.Lerp(blurStart, blurValue, t);
            yield return null;
            t += Time.deltaTime / bTime;
        }
    }


    // You may increase the fade by setting the approxsecond
    // to a smaller number in seconds in unity's intepreter.
    IEnumerator RainSound()
    {
        // Raises the volume to 0.2 at 1/approxSecondsToFade per second; with 5 seconds that takes
        // about 1 second.
        while (source[0].volume < 0.2f)
        {
            source[0].volume += (Time.deltaTime / approxSecondsToFade);
            yield return null;   
        }
    }

    IEnumerator RainSoundStop()
    {
        // Lowers the volume to 0 at the same rate, then stops the source so it is not left playing
        // silently.
        while (source[0].volume > 0 )
        {
            source[0].volume -= (Time.deltaTime / approxSecondsToFade);
            yield return null;
        }
        source[0].Stop();
        yield return null;
    }

    private void StormOver()
    {
        stormOver = true;
    }

    // Used when Touchmanager is clicked to set the bool of sleeping..
    public void RoRoSleep()
    {
        TurnHeadSide();
        anims[1].SetBool("RoRoSleep", true);
    }

    private void Night()
    {
        anims[7].SetBool("DarkThree", true);
    }

    private void NotNight()
    {
        anims[11].SetBool("MsUp", true);
        anims[7].SetBool("DarkFour", true);
    }
    public void ResetScene()
    {
        // Reloads the active scene by its build index, which restarts the timeline from the
        // beginning.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex, LoadSceneMode.Single);
    }

    // Used to calm the boat down.
    public void Calming()
    {
        // Animator 19 gets all three calm flags together and animator 20 gets the wave flag.
        anims[19].SetBool("CalmBoat", true);
        anims[19].SetBool("CalmSail", true);
        anims[19].SetBool("Calmvimples", true);
        anims[20].SetBool("CalmWaves", true);
    }
}
