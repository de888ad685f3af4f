/*
 * Turns off the two middle curtain Image components when DisableMidCurtains is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class intro_anim_events : MonoBehaviour {

    public Image drap_mid_left;
    public Image drap_mid_right;

    // Use this for initialization
    void Start () {
		
	}
	
	public void DisableMidCurtains () {
        drap_mid_right.enabled = false;
        drap_mid_left.enabled = false;
    }
}
