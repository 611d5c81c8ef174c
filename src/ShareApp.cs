/*
 * Opens the Android share sheet with fixed text through Unity's Java bridge, so it works only on
 * Android. Share builds an ACTION_SEND intent of type text/plain with shareText as EXTRA_TEXT,
 * wraps it in a chooser and starts it from Unity's current activity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;
using UnityEngine.Events;

public class ShareApp : MonoBehaviour {

    private string shareText = "https://play.google.com/store/apps/details?id=com.calvotor.lockbreaker&hl=en";

    private string url = string.Empty, subject = string.Empty;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void Share()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Intent setters return the intent itself, hence Call<AndroidJavaObject>; the returned
        // objects are not kept.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        // The chooser lets the user pick the receiving app; subject, empty here, is passed as its
        // title.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
        currentActivity.Call("startActivity", jChooser);
    }

   
}
