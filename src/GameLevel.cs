/*
 * Runs one level of a tap-timing game. A random target among the circle objects is shown, the
 * first tap starts the wall rotating, and each later tap checks whether the wall broke. A hit
 * lowers the remaining count, which starts at the level number, then moves the target and reverses
 * the rotation; a miss ends the game. Static fields keep the level and the flags across reloads of
 * the same scene, which is how restart, back, next and completion all work.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameLevel : MonoBehaviour {

    public GameObject[] circle;
	/// <summary>
	/// Static so it survives each SceneManager.LoadScene of "GameLevel"; every level change edits
	/// it before reloading.
	/// </summary>
	public static int level=1;
    public UILabel Level;
	/// <summary>
	/// Index of the active target in circle, from 0 to 22, since Random.Range with ints excludes
	/// the upper bound 23.
	/// </summary>
	private int circle_no;
	private Rotation rotation;
	private Wall wall;
	/// <summary>
	/// Taps taken this level; 0 means the rotation has not started yet.
	/// </summary>
	private int count;
	public static bool isGameOver;
	public static bool isContinue;
	public static bool isLevelComplete;

	public GameObject Restart;
    public GameObject back;
    public GameObject next;

    public GameObject Lock_Close;
	public GameObject Lock_Open;
	public GameObject _Lock;
	public GameObject _Wall;
	public GameObject HelpText;
	public UILabel NoOfCount;
	/// <summary>
	/// Hits still needed; Start sets it to the level number, so level 3 needs three hits.
	/// </summary>
	private int noofcount = 1;
	public Camera cam;
	public Color color1;
	public Color color2;
	public Sprite spt1;
	public Sprite spt2;
	public GameObject Circle_1;

    /// <summary>
    /// Not static, so it restarts at 0 whenever the scene reloads.
    /// </summary>
    private int AdCounter ;
	// Use this for initialization
	void Start () 
	{
		noofcount = level;
		NoOfCount.text = "" + noofcount;
		count = 0;
		isGameOver = false;
		isContinue = false;
		isLevelComplete = false; 
		
		Level.text = "Level : " + level;
		// Both lookups need an object named WallParent in the scene, with a Wall component on its
		// first child.
		rotation= GameObject.Find("WallParent").GetComponent<Rotation>();
		wall = GameObject.Find("WallParent").transform.GetChild(0).GetComponent<Wall>();
        circle_no = Random.Range(0,23);
        circle[circle_no].SetActive(true);
		cam.backgroundColor = color1;
		Circle_1.GetComponent<SpriteRenderer>().sprite = spt1;
		if(level == 1)
		{
			HelpText.SetActive(true);
		}
        if ( level > 1 )
        {
            back.SetActive(true);
        }
        // CurrentLevel holds the highest level reached, and next is offered only for levels below
        // it. GetInt returns 0 when the key is unset, so on a first run next stays hidden.
        if ( PlayerPrefs.GetInt("CurrentLevel") > level )
        {
            next.SetActive(true);
        }
        
    }
	
	void Update()
    {
	    //Exit game when Back press
        if ( Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainPage");
        }
    }

	//button Click
    public void Restart_Click()
    {
        SceneManager.LoadScene("GameLevel");
    }

    public void Level_Back()
    {
        if ( level > 1 )
        {
            level--;
            print("Level " + level);
            SceneManager.LoadScene("GameLevel");
        }
    }
    public void Level_Next()
    {
        {
            level++;
            print("Level " + level);
            SceneManager.LoadScene("GameLevel");
        }
    }
	//OnClick in Circlegameobject
	void OnMouseDown()
    {
        if (!isGameOver && !isLevelComplete)
        {
			HelpText.SetActive(false);
			// The first tap only starts rotation: targets 0 to 11 get mode 1 and 12 to 22 get mode
			// 2. Every later tap is judged by Check.
			if (count == 0) 
			{
				print ("Count zero");
	            if (circle_no < 12)
	            {
	                rotation.mode = 1;
	            }
	            else
	            {
	                rotation.mode = 2;
	            }
			} 
			else 
			{
				print ("Checking");
				Check ();
			}
			count++;
		}
	}

	//Lock Opening 
    void move()
    {
		iTween.MoveTo(Lock_Open, iTween.Hash("position", new Vector3(-5, Lock_Open.transform.position.y, Lock_Open.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveTo(_Lock, iTween.Hash("position", new Vector3(-5, _Lock.transform.position.y, _Lock.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveTo(_Wall, iTween.Hash("position", new Vector3(-5, _Wall.transform.position.y, _Wall.transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        // Timed to match the 0.5 second tweens, so the reload starts once the pieces have slid
        // away.
        Invoke("LoadLevel",0.5f);
    }

	//Next Level Loading
    void LoadLevel()
    {
        level++;
        // Saves only a new highest level, so replaying an earlier one never lowers the unlock
        // point.
        if(level > PlayerPrefs.GetInt("CurrentLevel"))
        {
            PlayerPrefs.SetInt("CurrentLevel",level);
        }
        SceneManager.LoadScene("GameLevel");
		// LoadScene finishes on a later frame, so this call still runs in the current scene.
		AdMobManager._AdMobInstance.showInterstitial ();
    }

	//Check whether break or not
    void Check() 
	{
		int mode = rotation.mode;
		// Rotation stops before the check. mode keeps the old direction so the next target is placed
		// against it.
		rotation.mode = 0;
		// A tap counts as a hit only if the Wall has flagged isBreak since the last check.
		if (wall.isBreak && !isGameOver) 
		{
			if(noofcount > 0)
			{
				noofcount--;
			}
            // Completion chain: the lock opens here, move runs after 0.8 seconds, and LoadLevel
            // runs 0.5 seconds after that.
            if (noofcount == 0)
            {
                isContinue = true;
                isLevelComplete = true;
                NoOfCount.text = "";
                circle[circle_no].SetActive(false);
                Lock_Close.SetActive(false);
                Lock_Open.SetActive(true);
                iTween.RotateTo(Lock_Open, iTween.Hash("rotation", new Vector3(0, 0, -60), "time", 0.75f, "easetype", iTween.EaseType.easeOutBack));
				Invoke("move",0.8f);
            }
            else
            {
				isContinue = true;
				NoOfCount.text = "" + noofcount;
				circle[circle_no].SetActive(false);
				wall.isBreak = false;
				// Distance to the next target, from 2 to 11.
				int step = Random.Range (2, 12);
				print ("no " + step);
                if ( mode == 1 )
                {
					// With index 3 and step 5 this gives -2, which wraps to 20.
					circle_no = circle_no - step;
					if(circle_no < 0)
					{
						circle_no = 22 + circle_no ;
					}
					rotation.mode = 2;
				}
				else if ( mode == 2 )
				{
					// With index 20 and step 5 this gives 25, which wraps to 3.
					circle_no = circle_no + step;
					if(circle_no > 22)
					{
						circle_no = circle_no - 22;
					}
					// The direction flips after each hit, so the wall turns the other way to reach
					// the next target.
					rotation.mode = 1;
				}
				circle[circle_no].SetActive(true); 
			}
        }
		else
		{
			// Miss: isGameOver blocks further taps in OnMouseDown until Restart reloads the scene.
			isContinue = false;
			isGameOver = true;
			cam.backgroundColor = color2;
			Circle_1.GetComponent<SpriteRenderer>().sprite = spt2;
			iTween.MoveTo(Restart, iTween.Hash("position", new Vector3(0, Restart.transform.position.y, 0), "time", 0.7f, "easetype", iTween.EaseType.easeOutBack));
            // The interstitial shows when AdCounter is a multiple of 3, and AdCounter starts at 0
            // in each loaded scene.
            if ( AdCounter % 3 == 0 )
                AdMobManager._AdMobInstance.showInterstitial ();
            AdCounter ++ ;
        }
    }
}
