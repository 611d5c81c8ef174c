/*
 * Watches the rotating wall's overlap with the active target's trigger and ends the round if the
 * wall leaves without a scoring tap. Entering clears the active scene's isContinue, staying sets
 * isBreak for GamePlay.Check to read, and exiting ends the game if isContinue is still false. A
 * hit between entry and exit sets isContinue and clears isBreak. It branches on scene name, so the
 * same component serves the GamePlay and GameLevel scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;
using UnityEngine.Events;

public class Wall : MonoBehaviour {


    /// <summary>
    /// Looked up by name in Start, so an object named WallParent carrying Rotation must exist.
    /// </summary>
    Rotation rotation;

    [HideInInspector]
    public bool isBreak = false;
    public GameObject Restart;

    public Camera cam;

    public Color color1;
    public Color color2;

    public Sprite spt1;
    public Sprite spt2;
    public GameObject Circle_1;

    /// <summary>
    /// This counter is separate from GamePlay's, so game overs caused by the wall passing a target
    /// are counted only here.
    /// </summary>
    int AdCounter;

    // Use this for initialization
    void Start () {

        rotation = GameObject.Find("WallParent").GetComponent<Rotation>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (SceneManager.GetActiveScene().name == "GamePlay")
        {
            // Clearing this on every entry means each new overlap needs its own tap.
            GamePlay.isContinue = false;
        }
        else if (SceneManager.GetActiveScene().name == "GameLevel")
        {
            GameLevel.isContinue = false;
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {
        isBreak = true;
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (SceneManager.GetActiveScene().name == "GamePlay")
        {
            if (!GamePlay.isContinue)
            {
                print("Exit");
                // Mode 0 freezes the wall where it left the target.
                rotation.mode = 0;
                isBreak = false;
                cam.backgroundColor = color2;
                Circle_1.GetComponent<SpriteRenderer>().sprite = spt2;
                GamePlay.isGameOver = true;
                iTween.MoveTo(Restart, iTween.Hash("position", new Vector3(0f, Restart.transform.position.y, 0f), "time", 0.7f, "easetype", iTween.EaseType.easeOutBack));

                if (AdCounter % 3 == 0)
                {
                    AdMobManager._AdMobInstance.showInterstitial();
                }
                AdCounter++;
            }
           
        }
        else if (SceneManager.GetActiveScene().name == "GameLevel")
        {
            if (!GameLevel.isContinue)
            {
                print("Exit");
                rotation.mode = 0;
                isBreak = false;
                cam.backgroundColor = color2;
                Circle_1.GetComponent<SpriteRenderer>().sprite = spt2;
                GameLevel.isGameOver = true;
                iTween.MoveTo(Restart, iTween.Hash("position", new Vector3(0f, Restart.transform.position.y, 0f), "time", 0.7f, "easetype", iTween.EaseType.easeOutBack));

                if (AdCounter % 3 == 0)
                {
                    AdMobManager._AdMobInstance.showInterstitial();
                }
                AdCounter++;
            }
           
        }
    }
}
