/*
 * Toggles global audio pause from one UI button. Odd-numbered calls pause the AudioListener and
 * show soundon; even-numbered calls resume it and show soundoff.
 */
using UnityEngine;

public class sound : MonoBehaviour 
{
	public GameObject soundoff,soundon;
	bool soundct;
	// Use this for initialization
	void Start () 
	{
	}
	public void switching()
	{
		soundct = !soundct; 
		if (soundct == true) 
		{
			AudioListener.pause = true;
			soundon.SetActive (true);
			soundoff.SetActive (false);
			print ("On");
		} 
		else 
		{
			AudioListener.pause = false;
			soundon.SetActive (false);
			soundoff.SetActive (true);
			print ("Off");
		}
	}
}
