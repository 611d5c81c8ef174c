using UnityEngine;
using UnityEngine.SceneManagement;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    private Camera mCam;

    void Start()
    {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null)
        {
            sourceCamera = Camera.main;
        }
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            if (topLeft.gameObject.activeInHierarchy)
            {
                Vector3 topLeft_World = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 bottomRight_World = sourceCamera.WorldToScreenPoint(bottomRight.position);
                // Viewport rect in 0..1 units between the two markers; y comes from bottomRight
                // because screen y grows upward. On 400x800, markers at (100,600) and (300,200)
                // give x 0.25, y 0.25, width 0.5, height 0.5.
                Rect rect = new Rect(topLeft_World.x / Screen.width, bottomRight_World.y / Screen.height, (bottomRight_World.x - topLeft_World.x) /
                Screen.width, (topLeft_World.y - bottomRight_World.y) / Screen.height);
                // Orthographic size scales with the rect height, so fullSize 1 and a half-height
                // viewport give 0.5.
                float orthSize = fullSize * rect.height;
                if (rect != mCam.rect)
                {
                    mCam.rect = rect;
                }
                if (mCam.orthographicSize != orthSize)
                {
                    mCam.orthographicSize = orthSize;
                }
                mCam.enabled = true;
            }
            else
            {
                // A hidden marker disables the camera rather than keeping the last rect.
                mCam.enabled = false;
            }
        }
    }
}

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
        // GetInt returns 0 for a key never saved, so a fresh install opens level 1.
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
