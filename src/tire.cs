/*
 * While this trigger overlaps a collider tagged "ubl", ttire and watre are active and origelttire
 * is hidden, and exit reverses all three. OnTriggerStay repeats the enter state on every physics
 * step, so it is reapplied if something else changed those objects.
 */
using UnityEngine;

public class tire : MonoBehaviour 
{
	public GameObject ttire;
	public GameObject origelttire;
	public GameObject watre;
	// Use this for initialization
	void Start () 
	{
	
	}
	void  OnTriggerEnter (Collider c)
	{
		if(c.gameObject.tag =="ubl" )// tag of tire marks
		{
			print("kasfioi");
			ttire.SetActive(true);
            origelttire.SetActive(false);
            watre.SetActive(true);
		}
	}
	void  OnTriggerStay (Collider c)
	{
		if(c.gameObject.tag =="ubl" )
		{
			ttire.SetActive(true);
            origelttire.SetActive(false);
            watre.SetActive(true);
		}
	}
	void  OnTriggerExit (Collider c){
		if(c.gameObject.tag =="ubl" )
		{
			ttire.SetActive(false);
            origelttire.SetActive(true);
            watre.SetActive(false);
		}
	}
}
