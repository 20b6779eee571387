using UnityEngine;

public class hideCursor : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Hides the system mouse cursor once, when this object starts.
        Cursor.visible = false;
    }

	void Update () {

	}
	
}
