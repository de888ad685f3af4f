using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadIntro : MonoBehaviour {

	IEnumerator Start () {
        // The load waits, a frame at a time, until the splash screen has finished.
        while (Application.isShowingSplashScreen)
        {
            yield return null;
        }
        SceneManager.LoadScene("Intro");
	}
	
	void Update () {
		
	}
}
