using UnityEngine;

public class spriteFacingCamera : MonoBehaviour {

    public Transform target;
	// Use this for initialization
	void Start () {

    }

    // Update is called once per frame
    void Update()
    {
        // Keeping its own height makes the sprite turn only around the vertical axis.
        Vector3 targetPosition = new Vector3(target.position.x, transform.position.y, target.position.z);
        transform.LookAt(targetPosition);
    }
}
