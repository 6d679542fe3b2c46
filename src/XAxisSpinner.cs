using UnityEngine;

/// <summary>
/// Spins about the local X axis at 100 degrees per second, independent of frame rate.
/// </summary>
public class XAxisSpinner : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate (100*Time.deltaTime,0,0);
	}
}
