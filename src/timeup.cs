/*
 * Blinks img forever: it is shown 0.2 seconds after start, hidden after each second, and shown
 * again almost at once.
 */
using UnityEngine;

public class timeup : MonoBehaviour 
{
	public GameObject img;
	// Use this for initialization
	void Start () 
	{
		Invoke ("eyesblink", 0.2f);
	}
	public void eyesblink()
	{
		img.SetActive (true);
		Invoke ("eyesblink2", 1f);
	}
	public void eyesblink2()
	{
		img.SetActive (false);
		Invoke ("eyesblink", 0.001f);
	}
}
