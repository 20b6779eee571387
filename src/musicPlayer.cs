/*
 * Keeps one Music-tagged object across scene loads, and any copy that finds another Music-tagged
 * object destroys itself.
 */
using UnityEngine;

public class musicPlayer : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GameObject[] musicPlayers = GameObject.FindGameObjectsWithTag("Music");
		if (musicPlayers.Length>1)
        {
			Destroy(this.gameObject);
        }
		DontDestroyOnLoad(this.gameObject);
	}
}
