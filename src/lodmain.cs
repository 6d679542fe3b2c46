using UnityEngine;

/// <summary>
/// Component with empty Start and Update, so attaching it changes no behaviour.
/// </summary>
public class lodmain : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
