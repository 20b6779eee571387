using UnityEngine;

public class player1 : MonoBehaviour {
    public float speed;
    private Rigidbody rb;
    public float h;
    public float v;

    public float r;



    // Use this for initialization
    void Start () {
		rb= GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update () {
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");
        Vector3 movement = new Vector3(h, 0.0f, v);
        // Velocity is overwritten every frame, so the character stops once the axes read zero.
        rb.velocity = movement * speed;
        // r is degrees per frame, so spin speed follows frame rate.
        transform.Rotate(0, r, 0);
   
	}
}
