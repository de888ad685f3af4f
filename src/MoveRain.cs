using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// No rain behaviour happens here; both methods are empty.
/// </summary>
public class MoveRain : MonoBehaviour {


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
