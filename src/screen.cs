using UnityEngine;

public class screen : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Sets 1280 by 800 fullscreen once, when this object starts.
        Screen.SetResolution(1280, 800, true);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    
}
