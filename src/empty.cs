/*
 * Shows emptyimage when a collider tagged "a" enters this trigger.
 */
using UnityEngine;

public class empty : MonoBehaviour 
{
	public GameObject emptyimage;

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "a")
		{
			emptyimage.SetActive (true);
		}
	}

	void Update () 
	{
	}
}
