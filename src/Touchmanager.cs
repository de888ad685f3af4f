/*
 * Turns touches into scene interactions. Each frame, every touch is mapped to a world point on the
 * z = 0 plane and tested against 2D colliders on touchInputMask. When a touch begins, the hit
 * collider's tag picks the reaction: a sound, an Animator trigger, toggled lights or a static
 * event. Fish follow the finger and, on release, slide down in Return, taking splashObj along.
 * lastHit, dragObj and flare carry state from a touch start to later phases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Touchmanager : MonoBehaviour {



    /// <summary>
    /// Only colliders on these layers can be hit by the touch raycast.
    /// </summary>
    public LayerMask touchInputMask;

    private RaycastHit2D hit;

    /// <summary>
    /// Holds the collider under the latest touch start, or null after a miss. It is read when a
    /// touch ends to choose which release events to send. A new touch start overwrites it, even
    /// while another touch is still down.
    /// </summary>
    public Collider2D lastHit;


    public Transform touchObject;

    /// <summary>
    /// Replaced by the parent LightHouse of a tapped Lighthouse collider. It is then dimmed through
    /// that same reference when a touch ends on that tag.
    /// </summary>
    [SerializeField]
    private LightHouse flare;

    /// <summary>
    /// Every event below uses this parameterless callback type. Events raised with ?.Invoke are
    /// skipped when nobody listens, while those called directly need at least one subscriber.
    /// Because the events are static, they are subscribed on the class.
    /// </summary>
    public delegate void ClickAction();
    public static event ClickAction OnClicked;
    public static event ClickAction GoStorm;
    public static event ClickAction CatchFly;
    public static event ClickAction ClickCrown;
    public static event ClickAction ClickCloud;
    public static event ClickAction ClickCloud2;
    public static event ClickAction ClickCloud3;
    public static event ClickAction MurClicked;
    public static event ClickAction SunClicked;
    public static event ClickAction StopSunClicked;
    public static event ClickAction StopClicked;
    public static event ClickAction FrogClicked;

    /// <summary>
    /// Splash marker tied to the dragged fish: it snaps to the fish on grab, stays 0.5 above it
    /// while moving, and takes the same steps during Return.
    /// </summary>
    public Transform splashObj;
    public Component[] msLights;

    // Use this for initialization
    void Start() {
    }
    public Vector3 hitUpdate;
    /// <summary>
    /// The fish being dragged. It is set when a Fish is grabbed and cleared when a touch ending on
    /// a Fish starts its Return.
    /// </summary>
    public Transform dragObj;
    public Vector3 target;
    /// <summary>
    /// Speed of Return in world units per second. With zero, the fish never moves and the coroutine
    /// never ends.
    /// </summary>
    public float smoothing;
    void Update() {
        // All active touches are handled in the same frame in index order, so two touches can each
        // fire events, and the later start wins lastHit.
        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);
            Vector3 worldPoint = Camera.main.ScreenToWorldPoint(touch.position);
            // Setting z to 0 puts the point on the plane that the 2D raycast and the dragged fish
            // use, whatever depth the camera has.
            worldPoint.z = 0;
            // A zero direction makes this a point query: it returns the collider containing the
            // point, or a result that tests false.
            RaycastHit2D hit= Physics2D.Raycast(worldPoint, Vector2.zero, Mathf.Infinity, touchInputMask);

            if (touch.phase == TouchPhase.Began)
            {
                // Stored even on a miss, so releasing an empty tap sees null and sends nothing.
                lastHit = hit.collider;
                if (hit)
                {
                    touchObject = hit.collider.transform;
                    // Each tag gets its own if, and a collider has one tag, so at most one block
                    // runs. Sound blocks play the clip from an AudioClipScript on the hit object
                    // through its AudioSource.
                    if (hit.collider.tag == "Lighthouse")
                    {
                        // The isPlaying check stops repeated taps from stacking the clip. Blocks
                        // without it play on every tap.
                        if(hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        flare = hit.collider.GetComponentInParent<LightHouse>();
                        // Brightness goes to 1 on press and back to 0 when a touch ends on this
                        // tag.
                        flare.BrightUp(1);
                    }
                    // Ballon and Sun form press and release pairs: OnClicked or SunClicked fires
                    // now, and StopClicked or StopSunClicked fires when the touch ends.
                    if(hit.collider.tag == "Ballon")
                    {
                        OnClicked?.Invoke();
                    }
                    if (hit.collider.tag == "StormCloud")
                    {
                        hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        GoStorm();
                    }
                    if (hit.collider.tag == "StarMoon")
                    {
                        hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        msLights = hit.collider.GetComponentsInChildren<Light>();
                        // Each child light is flipped, so unlit ones come on and lit ones go out.
                        foreach (Light item in msLights)
                        {
                            if (item.enabled == false)
                            {
                                item.enabled = true;
                            }
                            else if (item.enabled == true)
                            {
                                item.enabled = false;
                            }
                        }
                        
                        
                    }
                    if (hit.collider.tag == "Fly")
                    {
                        CatchFly();
                    }
                    if (hit.collider.tag == "FrogHead")
                    {
                        if(hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        
                        FrogClicked();
                    }
                    if (hit.collider.tag == "Crown")
                    {
                        if (hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        ClickCrown();
                    }
                    if (hit.collider.tag == "VanligCloud1")
                    {
                        if (hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        ClickCloud();
                    }
                    if (hit.collider.tag == "VanligCloud2")
                    {
                        if (hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        ClickCloud2();
                    }
                    if (hit.collider.tag == "VanligCloud3")
                    {
                        if (hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        ClickCloud3();
                    }
                    if (hit.collider.tag == "Fish")
                    {
                        hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        // Grabbing a fish starts the drag. The splash marker jumps to the fish,
                        // and the parent Animator is switched off so it stops animating while the
                        // finger moves the fish.
                        dragObj = hit.collider.transform;
                       
                        splashObj.position = dragObj.position;

                        hit.collider.GetComponentInParent<Animator>().enabled = false;
                    }
                    if (hit.collider.tag == "MurMaid")
                    {
                        MurClicked();
                    }
                    if (hit.collider.tag == "Sun")
                    {
                        if (hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        SunClicked?.Invoke();
                    }
                    // Octo, Mouse and the leaf tags below set a trigger on the parent Animator
                    // instead of raising an event.
                    if (hit.collider.tag == "Octo")
                    {
                        if (hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        hit.collider.GetComponentInParent<Animator>().SetTrigger("Touch");
                    }
                    if (hit.collider.tag == "Mouse")
                    {
                        if (hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        hit.collider.GetComponentInParent<Animator>().SetTrigger("TouchRoRo");
                    }
                    if (hit.collider.tag == "Leaf1")
                    {
                        hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        hit.collider.GetComponentInParent<Animator>().SetTrigger("Leef1");
                    }
                    if (hit.collider.tag == "Leaf2")
                    {
                        hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        hit.collider.GetComponentInParent<Animator>().SetTrigger("Leef2");
                    }
                    if (hit.collider.tag == "Leaf3")
                    {
                        hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        hit.collider.GetComponentInParent<Animator>().SetTrigger("Leef3");
                    }
                    if (hit.collider.tag == "Leaf4")
                    {
                        if (hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        hit.collider.GetComponentInParent<Animator>().SetTrigger("Leef4");
                    }
                    if (hit.collider.tag == "Leaf5")
                    {
                        if (hit.collider.GetComponent<AudioSource>().isPlaying == false)
                        {
                            hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                        }
                        hit.collider.GetComponentInParent<Animator>().SetTrigger("Leef5");
                    }
                    if (hit.collider.tag == "Dropp")
                    {
                        // Only the sprite is hidden; the collider stays enabled, so later taps
                        // still hit it and replay the sound.
                        hit.collider.GetComponent<SpriteRenderer>().enabled = false;
                        hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                    }
                    if (hit.collider.tag == "Rock")
                    {
                        hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.7f);
                    }
                    // Boat and Tree play at 0.4 volume, while the other tags use 0.7.
                    if (hit.collider.tag == "Boat")
                    {
                        hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.4f);
                    }
                    if (hit.collider.tag == "Tree")
                    {
                        hit.collider.GetComponent<AudioSource>().PlayOneShot(hit.collider.GetComponent<AudioClipScript>().clip, 0.4f);
                    }
                } 
            }
            if (touch.phase == TouchPhase.Moved)
            {
                // Any touch in its Moved phase drags dragObj to its own point, not only the touch
                // that grabbed it.
                if (dragObj != null)
                {
                    dragObj.position =  worldPoint;
                    splashObj.position = new Vector3(dragObj.position.x, dragObj.position.y + 0.5f, dragObj.position.z);
                }
            }
            if (touch.phase == TouchPhase.Moved)
            {
                if (dragObj != null)
                {
                    dragObj.position = worldPoint;
                }
            }
                if (touch.phase == TouchPhase.Ended)
            {
                // lastHit belongs to the latest touch start, which need not be the touch that is
                // now ending.
                if (lastHit != null)
                {
                    if (lastHit.tag == "Lighthouse")
                    {
                        flare.BrightUp(0);
                    }
                    if (lastHit.tag == "Ballon")
                    {
                        StopClicked?.Invoke();
                    }
                    // Starts the slide down, then clears dragObj so later Moved phases no longer
                    // move the fish and a new grab can begin.
                    if (lastHit.tag == "Fish" && dragObj != null)
                        {
                        StartCoroutine(Return(dragObj));
                        dragObj = null;
                        }
                    if (lastHit.tag == "Sun")
                    {
                        StopSunClicked?.Invoke();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves obj and splashObj by the same step each frame, at smoothing units per second toward
    /// target, and stops once obj is within 0.1 of it. For example, a fish released at y = 3 with
    /// smoothing 5 covers the 10 units in about 2 seconds.
    /// </summary>
    IEnumerator Return(Transform obj)
    {
        // The x is taken once, at release, so the fish falls from where it was let go.
        target = new Vector3(obj.transform.position.x, -7f, 0);
        while (Vector3.Distance(obj.position, target) > .1f)
        {
            Vector3 directionOfTravel = target - obj.position;

            directionOfTravel.Normalize();

            obj.Translate(directionOfTravel * smoothing * Time.deltaTime);
            splashObj.Translate(directionOfTravel * smoothing * Time.deltaTime);
            yield return null;
        }
    }
    void LightMoonStar()
    {
        
    }
    void LightBallon()
    {
        
    }
}
