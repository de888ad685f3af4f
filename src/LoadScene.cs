using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// LoadIt is meant for UI buttons and loads the scene named "adventure" in place of the current
/// one.
/// </summary>
public class LoadScene : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void LoadIt()
    {
        SceneManager.LoadScene("adventure");
    }



}
