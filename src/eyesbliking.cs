/*
 * Blinks img without end: after 1 s it is shown for 0.2 s and then hidden for 2 s, repeating
 * through chained Invoke calls.
 */
using UnityEngine;

public class eyesbliking : MonoBehaviour {

	public GameObject img;
	// Use this for initialization
	void Start () 
	{
		Invoke ("eyesblink",1f);
	}
	public void eyesblink()
	{
		img.SetActive (true);
		Invoke ("eyesblink2", 0.2f);
	}
	public void eyesblink2()
	{
		img.SetActive (false);
		Invoke ("eyesblink", 2f);
	}
}
