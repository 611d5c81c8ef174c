using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Loads the main page one second after the splash starts.
        Invoke("MainPage", 1.0f);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void MainPage()
    {
        SceneManager.LoadScene("MainPage");
    }
}
