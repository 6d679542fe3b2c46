/*
 * Cycles through three camera objects each time switching is called, storing the current one in
 * PlayerPrefs key "m" as 0, 1 or 2.
 */
using UnityEngine;

public class camera : MonoBehaviour {

	public GameObject cameraone;
	public GameObject cameratwo;
	public GameObject camerathree;

	private int num;

	void Start () 
	{
		
	}

	void Update () 
	{
	
	}
	public void switching()
	{
		num = PlayerPrefs.GetInt ("m");

		// num is read only once, so just one of these separate ifs matches, even though each
		// branch writes a new "m".
		if (num == 0)
		{
			cameraone.SetActive (false);
			cameratwo.SetActive (true);
			PlayerPrefs.SetInt ("m", 1);
		}
		if (num == 1)
		{
			cameratwo.SetActive (false);
			camerathree.SetActive (true);
			PlayerPrefs.SetInt ("m", 2);
		}
		if (num == 2)
		{
			camerathree.SetActive (false);
			cameraone.SetActive (true);
			PlayerPrefs.SetInt ("m", 0);
		}
	}
}
