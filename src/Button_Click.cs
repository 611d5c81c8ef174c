/*
 * Handles the main page's buttons and its quit key. Update quits the application while Escape is
 * held on MainPage. Play_Click loads GamePlay. GameLevel_Click first sets GameLevel.level from the
 * saved CurrentLevel, turning 0 (which PlayerPrefs gives for a missing key) into 1, and then loads
 * GameLevel. The other three clicks open web pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Click : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    //Exit game when Back press
        if ( SceneManager.GetActiveScene().name == "MainPage" && Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
	}

    //button click
    public void Play_Click()
    {
        SceneManager.LoadScene("GamePlay");
    }
    public void GameLevel_Click()
    {
        GameLevel.level = PlayerPrefs.GetInt("CurrentLevel");
        if ( GameLevel.level == 0 )
        {
            GameLevel.level = 1 ;
        }
        SceneManager.LoadScene("GameLevel");
    }
    public void LeaderBoard_Click()
    {
        Application.OpenURL("https://sites.google.com/view/aonegamestudio/privacy");
    }
    public void MoreApps_Click()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Calvotor+Game+Studio");
    }
    public void RateIt_Click()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.calvotor.lockbreaker&hl=en");
    }
}
