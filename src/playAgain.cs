/*
 * Shows the play-again prompt after three seconds, then reloads milpool on any key press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playAgain : MonoBehaviour {

    public GameObject playAgainText;

    private float playAgainTime = 3;
    // Use this for initialization
    void Start () {
        playAgainText.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        playAgainTime -= Time.deltaTime;
        if (playAgainTime <= 0)
        {
            // This is called every frame once the countdown ends, so key presses keep being
            // checked.
            playAgainEnabled();
        }
	}

    void playAgainEnabled()
    {
        playAgainText.SetActive(true);
        if (Input.anyKeyDown)
        {
            SceneManager.LoadScene("milpool");
        }
    }
}
