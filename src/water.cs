/*
 * Keeps waterr active while a collider tagged "watr" overlaps this trigger, setting it again on
 * every stay, and hides it on exit.
 */
using UnityEngine;

public class water : MonoBehaviour 
{
	public GameObject waterr;
	// Use this for initialization
	void Start () 
	{
	
	}
	void  OnTriggerEnter (Collider Col){
		if (Col.tag  == "watr" ) 
		{
			waterr.SetActive (true);
		}
	}
	void  OnTriggerStay (Collider Col)
	{
		if (Col.tag  == "watr" ) 
		{
			waterr.SetActive (true);
		}
	}
	void  OnTriggerExit (Collider Col){
		if (Col.tag  == "watr" ) 
		{
			waterr.SetActive (false);
		}
	}
}
