using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadIntro : MonoBehaviour {

	void Start () {
        // The load waits until the splash screen has finished, because it only happens when no
        // splash is showing at Start.
        if (!Application.isShowingSplashScreen)
        {
            SceneManager.LoadScene("Intro");
        }
	}
	
	void Update () {
		
	}
}
