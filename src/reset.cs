/*
 * Loads the title scene after 60 seconds with no key press, and any press restarts the countdown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class reset : MonoBehaviour {


    float timeLeft = 60f;

   
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        timeLeft -= Time.deltaTime;
        if (timeLeft < 0)
                {
                    Debug.Log("Quit");
                    SceneManager.LoadScene("title");
                }
        // Resetting here cannot cancel a load already requested this frame.
        if (Input.anyKeyDown)
        {  

            resetTimer();
        }
	}

    void resetTimer()
    {
        timeLeft = 60;
    }
    
}
