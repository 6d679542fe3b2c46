using UnityEngine;

/// <summary>
/// Same motion as rotating: one radian per second around Vector3.down.
/// </summary>
public class rotati : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	void Update () 
	{
		transform.RotateAround(Vector3.down, Time.deltaTime);
	}
}
