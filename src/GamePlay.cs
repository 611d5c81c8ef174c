/*
 * Runs one round of a tap-timing game: a wall rotates past a ring of target objects, one of them
 * active, and each tap made while the wall overlaps that target scores a point and moves the
 * target. The first tap after Start or Restart_Click only sets the spin direction. Later taps go
 * to Check, which reads Wall.isBreak and switches Rotation.mode. The static isGameOver and
 * isContinue are shared with Wall, which also ends the round when the wall leaves a target without
 * a scoring tap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;
using UnityEngine.Events;



public class GamePlay : MonoBehaviour {

    /// <summary>
    /// Indexed by circle_no in the range 0 to 22, so the array needs at least 23 elements.
    /// </summary>
    public GameObject[] circle;

    public UILabel Score;
    public int score;

    int circle_no;

    Rotation rotation;

    Wall wall;

    /// <summary>
    /// Counts taps since Start or Restart_Click; while it is zero, the next tap starts the rotation
    /// instead of checking.
    /// </summary>
    int count = 0;

    /// <summary>
    /// Static so Wall can read and set them; Start resets both so a reloaded scene starts fresh.
    /// </summary>
    public static bool isGameOver;
    public static bool isContinue;

    public GameObject Restart;
    public GameObject HelpText;

    public UILabel BestScore;

    public Camera cam;

    public Color color1;
    public Color color2;

    public Sprite spt1;
    public Sprite spt2;
    public GameObject Circle_1;


    /// <summary>
    /// Counts game overs in this component; an interstitial is shown when the count is a multiple
    /// of 3, so on the first, fourth and seventh game over.
    /// </summary>
    int AdCounter;

    // Use this for initialization
    void Start()
    {
        
        Score.text = string.Empty;

        count = 0;
        isGameOver = false;
        isContinue = false;
        // PlayerPrefs.GetInt returns 0 when no best score has been saved yet.
        BestScore.text = "Best Score : " + PlayerPrefs.GetInt("BestScore");
        rotation = GameObject.Find("WallParent").GetComponent<Rotation>();
        wall = GameObject.Find("WallParent").transform.GetChild(0).GetComponent<Wall>();

        // With int bounds, Random.Range excludes the upper bound, giving 0 to 22.
        circle_no = UnityEngine.Random.Range(0,23);
        circle[circle_no].SetActive(true);
        cam.backgroundColor = color1;
        Circle_1.GetComponent<SpriteRenderer>().sprite = spt1;
    }
  
    
    // Update is called once per frame
    void Update()
    {
        
        // Escape also reports the Android back key; the scene loads on the first frame it is held.
        if(Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainPage");
        }
        
    }


    public void Restart_Click()
    {
        
        Score.text = string.Empty;

        count = 0;
        score = 0;
        // Mode 3 makes Rotation snap the z angle back to 0 every frame until the next tap sets
        // mode 1 or 2.
        rotation.mode = 3;
        rotation.rotationValue = 2;
        circle[circle_no].SetActive(false);
        circle_no =UnityEngine.Random.Range(0,23);
        circle[circle_no].SetActive(true);
        BestScore.text = "Best Score : " + PlayerPrefs.GetInt("BestScore");
        isGameOver = false;
        // Puts the restart button back at x 1.5; game over tweens it to x 0.
        Restart.transform.position = new Vector3(1.5f, Restart.transform.position.y, 0f);
        cam.backgroundColor = color1;
        Circle_1.GetComponent<SpriteRenderer>().sprite = spt1;

    }

    /// <summary>
    /// Only fires for clicks on this object's collider, and taps are ignored once isGameOver is
    /// set.
    /// </summary>
    void OnMouseDown()
    {
        if(!isGameOver)
        {
            HelpText.SetActive(false);
            if (count == 0)
            {
                // Targets 0 to 11 start with mode 1 (z angle decreasing) and targets 12 to 22
                // start with mode 2.
                if (circle_no < 12)
                {
                    print("mode 1111");
                    rotation.mode = 1;
                }
                else
                {
                    print("mode 2222");
                    rotation.mode = 2;
                }
            }
            else
            {
                print("Checking");
                Check();
            }
            // It also increments after a failed check, but isGameOver then blocks taps until
            // Restart_Click sets count back to 0.
            count++;
        }
    }


    void Check()
    {
        // The current direction is saved and the wall stopped before judging; a hit sets the
        // opposite mode, so the wall reverses after each point, while a miss leaves it at 0.
        int mode = rotation.mode;
        rotation.mode = 0;

        if (wall.isBreak&&!isGameOver)
        {
            isContinue = true;
            score++;
            // At scores 5, 10 and 15, the spin grows by 0.1 degrees per frame each time.
            if (score % 5 == 0)
            {
                rotation.rotationValue += 0.1f;
            }
            if(score>PlayerPrefs.GetInt("BestScore"))
            {
                PlayerPrefs.SetInt("BestScore", score);
            }
            Score.text = string.Empty + score;
            circle[circle_no].SetActive(false);
            wall.isBreak = false;
            int step = UnityEngine.Random.Range(2, 12);
            print("no " + step);
            if (mode == 1)
            {
                // Wraps below zero, for example index 3 with step 5 gives -2, which becomes 20.
                circle_no = circle_no - step;
                if (circle_no < 0)
                    circle_no = 22 + circle_no;
                rotation.mode = 2;
            }
            else if (mode == 2)
            {
                // Wraps past 22, for example index 20 with step 5 gives 25, which becomes 3.
                circle_no = circle_no + step;
                if (circle_no > 22)
                    circle_no = circle_no - 22;
                rotation.mode = 1;
            }
            circle[circle_no].SetActive(true);
        }
        else
        {
            // A tap while the wall is not on the target ends the round here, with the same colours
            // and restart tween that Wall uses.
            isContinue = false;
            isGameOver = true;
            cam.backgroundColor = color2;
            Circle_1.GetComponent<SpriteRenderer>().sprite = spt2;
            iTween.MoveTo(Restart, iTween.Hash("position", new Vector3(0f, Restart.transform.position.y, 0f), "time", 0.7f, "easetype", iTween.EaseType.easeOutBack));



            if (AdCounter % 3 == 0)
            {
                AdMobManager._AdMobInstance.showInterstitial();
            }
            AdCounter++;
        }
    }

   

   
}
