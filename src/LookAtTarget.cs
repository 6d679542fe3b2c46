using UnityEngine;

/// <summary>
/// Turns this object toward the object tagged "d", searching again while TargetAchieve is false and
/// the reference is lost.
/// </summary>
public class LookAtTarget : MonoBehaviour 
{
	public Transform target;
	public static bool TargetAchieve;
	// Use this for initialization
	void Start () 
	{
		// Static flag, so reset per scene start to avoid carrying state over from a previous load.
		TargetAchieve = false;
		target = GameObject.FindGameObjectWithTag ("d").transform;//tag of target
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!TargetAchieve) 
		{
		if (target == null) 
		{
			target = GameObject.FindGameObjectWithTag ("d").transform;
		}
		}
		transform.LookAt (target);
	}

}
