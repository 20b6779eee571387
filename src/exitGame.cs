using UnityEngine;

public class exitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	private float startTime;
	public KeyCode key;

	private float holdTime = 3;

	// Update is called once per frame
	void Update () {
		// Quits only once the key is held for holdTime seconds, timed from the press.
		if (Input.GetKeyDown (key))
		{
			startTime = Time.time;
		}
		if (Input.GetKey (key)) 
		{
			if (startTime + holdTime <= Time.time) 
			{
				Debug.Log ("Quit");
				Application.Quit ();
			}
		}
	}
}
