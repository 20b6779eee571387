using System.Collections.Generic;
using UnityEngine;

public class random : MonoBehaviour
{


	void Start()
	{
		List<GameObject> rng = new List<GameObject>();

		rng.Add(GameObject.Find("donut"));
		rng.Add(GameObject.Find("flamingo"));
		rng.Add(GameObject.Find("watermelon"));

		// Shuffle by swapping each slot with itself or a later slot.
		for (int i = 0; i < rng.Count; i++)
		{
			GameObject gameobject = rng[i];
			int randomIndex = Random.Range(i, rng.Count);
			rng[i] = rng[randomIndex];
			rng[randomIndex] = gameobject;
		}

		// All but the last shuffled toy are hidden, leaving one random toy.
		for (int i = 0; i < rng.Count-1; i++)
        {
			rng[i].SetActive(false);
        }
	}

	void Update()
	{

	}
}
