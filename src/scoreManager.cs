/*
 * Tracks goals for the object it sits on: touching an object named yellowGoal or pinkGoal puts it
 * back at its start position at rest and credits the other color with a point, animation and
 * sound, and three points shows that color's win screen. Start caches the components the collision
 * handler uses and sets initial visibility.
 */
using UnityEngine;

public class scoreManager : MonoBehaviour {
	public GameObject yellowScore;
	private Animator yellowScorePlus;
    private AudioSource yellowAudio;
	public GameObject pinkScore;
    private Animator pinkScorePlus;
    private AudioSource pinkAudio;
    private Vector3 startPos;
    private int pinkScoreCount;
    private int yellowScoreCount;

    private Rigidbody rb;

    public GameObject pinkWins;
    public GameObject yellowWins;
    public GameObject characters;
    public GameObject UI;
    public GameObject ball;
    private AudioSource yellowWinAudio;
    private AudioSource pinkWinAudio;


    // Use this for initialization
    void Start () {
		pinkScorePlus = pinkScore.GetComponent<Animator> ();
        pinkAudio = pinkScore.GetComponent<AudioSource>();

        yellowScorePlus = yellowScore.GetComponent<Animator> ();
        yellowAudio = yellowScore.GetComponent<AudioSource>();
        yellowWinAudio = yellowWins.GetComponent<AudioSource>();
        pinkWinAudio = pinkWins.GetComponent<AudioSource>();

            rb = GetComponent<Rigidbody>();

        // This is captured once here, and each goal returns the object to this spot.
        startPos = transform.position;
        pinkScoreCount = 0;
        yellowScoreCount = 0;
        pinkWins.SetActive(false);
        yellowWins.SetActive(false);
        characters.SetActive(true);
        UI.SetActive(true);
        ball.SetActive(true);
    }
    

    void OnCollisionEnter(Collision col)
    {
        // A hit on yellowGoal credits pink, but the sound played is the yellowScore object's.
        if (col.gameObject.name == "yellowGoal")
        {
            transform.position = startPos;
            // Clearing both linear and angular velocity stops the object from carrying its old
            // motion after being moved back.
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;

            pinkScorePlus.SetTrigger("plusScore");
            pinkScoreCount++;
            yellowAudio.Play();

            

            
        }

        if (col.gameObject.name == "pinkGoal")
        {
            transform.position = startPos;
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;
            yellowScorePlus.SetTrigger("plusScore");
            yellowScoreCount++;
            pinkAudio.Play();

        }

        // This is checked on every collision, after the goal branches, so the win shows on the
        // same hit that brings a count to exactly three.
        if(yellowScoreCount == 3)
        {
            yellowWins.SetActive(true);
            characters.SetActive(false);
            UI.SetActive(false);
            yellowWinAudio.Play();
            ball.SetActive(false);
        }

        if(pinkScoreCount == 3)
        {
            pinkWins.SetActive(true);
            characters.SetActive(false);
            UI.SetActive(false);
            pinkWinAudio.Play();
            ball.SetActive(false);
        }

    }

	
}
