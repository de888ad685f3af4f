/*
 * Sets the Animator's Splash flag when a Fish-tagged collider enters the trigger, but only after a
 * fish has left it once, so the first entry does not splash.
 */
using UnityEngine;

public class SplashTriggerScript : MonoBehaviour {
    bool enter1;
    [SerializeField]
    Animator anim;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Fish")
        {

        }
        if (other.tag == "Fish")
        {
            if (enter1 == true)
            {
                anim.SetBool("Splash", true);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Fish")
        {
            enter1 = true;
        }
    }

}
