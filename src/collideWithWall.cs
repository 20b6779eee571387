/*
 * Bounces this rigidbody off wall- and Toys-tagged objects by adding a one-off force away from the
 * first contact point.
 */
using UnityEngine;

public class collideWithWall : MonoBehaviour {

    private float ballsToTheWall = 40.0f;
    private float ballsToTheToys = 30.0f;

	// Use this for initialization
	void Start () {
        
	}
	
	void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "wall")
        {
            // Contact point minus this position points toward the hit, so negating the normalized
            // vector gives a unit push away from it.
            Vector3 dir = collision.contacts[0].point - transform.position;
            dir = -dir.normalized;
            GetComponent<Rigidbody>().AddForce(dir * ballsToTheWall);
        }
        if (collision.gameObject.tag == "Toys")
        {
            Vector3 dir = collision.contacts[0].point - transform.position;
            dir = -dir.normalized;
            GetComponent<Rigidbody>().AddForce(dir * ballsToTheToys);
        }
    }
}
