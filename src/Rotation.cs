/*
 * Turns the object it sits on about z each frame according to mode, which GamePlay and Wall set: 0
 * holds the angle, 1 lowers it and 2 raises it by rotationValue degrees, and 3 resets it to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;
using UnityEngine.Events;

public class Rotation : MonoBehaviour {

    [HideInInspector]
    public int mode;
    [HideInInspector]
    public float rotationValue=3;
	// Use this for initialization
	void Start () {

        // On the menu scene the wall spins at once, without waiting for a tap.
        if(SceneManager.GetActiveScene().name=="MainPage")
        {
            mode = 1;
        }
	
	}
	
	// Update is called once per frame
	void Update () {

        if (mode == 0)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
        }
        else if(mode==1)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z-(rotationValue));
        }
        else if(mode==2)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z+ (rotationValue));
        }
        else if(mode==3)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0f);
        }
	
	}
}
