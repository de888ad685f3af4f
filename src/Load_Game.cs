using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Load replaces the current scene with the scene named "adventure".
/// </summary>
public class Load_Game : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    //loads the main scene...
    public void Load()
    {
        SceneManager.LoadScene("adventure");
    }
}
