using UnityEngine;

/// <summary>
/// This class has no behaviour; Start and Update are empty.
/// </summary>
public class SpawnRain : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
