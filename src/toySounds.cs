/*
 * Caches this object's audio source in Start and plays it on each collision with a Collider-tagged
 * object.
 */
using UnityEngine;

public class toySounds : MonoBehaviour
{
    private AudioSource audio;
    // Use this for initialization
    void Start()
    {
        audio = GetComponent<AudioSource>();

    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Collider")
        {
             audio.Play();
        }
    }
}
