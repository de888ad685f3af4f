using UnityEngine;

public class mipmapp : MonoBehaviour {

    public RenderTexture RT;
	// Use this for initialization
	void Start () {

        // Unity accepts this only before the RenderTexture has been created.
        RT.useMipMap = true; 
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
