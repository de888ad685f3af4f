using UnityEngine;

/// <summary>
/// Only holds the camera and texture references; it has no behaviour of its own.
/// </summary>
public class render2d : MonoBehaviour {
    public Camera cam;
    public Texture2D tempTexture;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {		
	}

}
