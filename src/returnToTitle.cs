using UnityEngine;
using UnityEngine.SceneManagement;

public class returnToTitle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    // Update is called once per frame
    void Update()
    {
        // Escape loads the title scene from wherever this script runs.
        if (Input.GetKeyDown("escape"))
        {
            SceneManager.LoadScene("title");
        }
    }
}
