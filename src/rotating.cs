using UnityEngine;

/// <summary>
/// Rotates about Vector3.down at Time.deltaTime radians per frame, which is one radian per second.
/// </summary>
public class rotating : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.RotateAround(Vector3.down, Time.deltaTime);
	}
}
