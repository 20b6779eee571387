using UnityEngine;

public class musicPlayer : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GameObject[] musicPlayer = GameObject.FindGameObjectsWithTag("Music");
		// Keeps a single music player across scene loads; later copies destroy themselves.
		if (musicPlayer.Length>1)
        {
			Destroy(this.gameObject);
        }
		DontDestroyOnLoad(this.gameObject);
	}
}
