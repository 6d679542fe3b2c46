/*
 * Plays audioclip when a collider tagged "cam" enters this trigger.
 */
using UnityEngine;

public class camsound : MonoBehaviour {

	public AudioSource audioclip;
	void Start () 
	{
	
	}
	
	void OnTriggerEnter (Collider col) 
	{
		if (col.tag == "cam") {
			audioclip.Play ();
		}
	}
}
