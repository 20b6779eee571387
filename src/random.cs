/*
 * Shuffles three named toys and deactivates all but the last, so one random toy stays.
 */
using System.Collections.Generic;
using UnityEngine;

public class random : MonoBehaviour
{


	void Start()
	{
		List<GameObject> toys = new List<GameObject>();

		toys.Add(GameObject.Find("donut"));
		toys.Add(GameObject.Find("flamingo"));
		toys.Add(GameObject.Find("watermelon"));

		for (int i = 0; i < toys.Count; i++)
		{
			GameObject toy = toys[i];
			// Swaps slot i with a random slot from i onward, and Range excludes its int maximum.
			int randomIndex = Random.Range(i, toys.Count);
			toys[i] = toys[randomIndex];
			toys[randomIndex] = toy;
		}

		for (int i = 0; i < toys.Count-1; i++)
        {
			toys[i].SetActive(false);
        }
	}

	void Update()
	{

	}
}
