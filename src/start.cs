using UnityEngine;
using UnityEngine.SceneManagement;

public class start : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}


    // Update is called once per frame
    void Update()
    {

        if (Input.anyKeyDown) {
			// On the title, Escape quits; any other key starts the milpool scene.
			if (Input.GetKeyDown ("escape")) {
				Application.Quit ();
			}
			else{
				SceneManager.LoadScene("milpool");
			}
        }
    }
}
