/*
 * Sets up the scene for the current level when it starts. Start turns on one of five car objects
 * chosen by PlayerPrefs "ModleNum". Then level uses level_number to activate that level's object,
 * record it in acivelevels, write the starting marker index CubeNum and place carmodel[carno] at
 * the level's start point. Each CubeNum equals the previous one plus that level's maxcount in
 * LevelController, so consecutive levels use separate runs of cube markers; for example, level 5
 * starts at 21 = 16 + 5. LevelController reads CubeNum and counts up from it.
 */
using UnityEngine;

public class endpoint : MonoBehaviour {

	public GameObject[] carmodel;
	public GameObject acivelevels;
	private int carno;
	public GameObject[] levels;

	public GameObject car1;
	public GameObject car2;
	public GameObject car3; 
	public GameObject car4; 
	public GameObject car5;
	void Start () 
	{
		// Resets the time scale, which LevelController lowers to 0.001 on a win or a fail, so a
		// reloaded scene runs at normal speed.
		Time.timeScale = 1;
		carno = PlayerPrefs.GetInt ("ModleNum");
		// ModleNum values 0 to 4 map to car1 to car5; any other value activates no car.
		if (carno == 0) 
		{
			car1.SetActive(true);
		}
		else if(carno == 1)
		{
			car2.SetActive(true);
		}
		else if(carno == 2)
		{
			car3.SetActive(true);
		}
		else if(carno == 3)
		{
			car4.SetActive(true);
		}
		else if(carno == 4)
		{
			car5.SetActive(true);
		}
		Time.timeScale = 1;
		level ();
	}

	void Update () 
	{

	}
	/// <summary>
	/// The ifs are separate rather than chained, but each compares the same level_number, so at
	/// most one runs. A value outside 0 to 19 activates no level and leaves CubeNum unchanged.
	/// </summary>
	void level()
	{
		Time.timeScale = 1;
		if(PlayerPrefs.GetInt ("level_number") == 0)
		{
			levels [0].SetActive (true);
			// Level 0 starts at marker 0 and needs 3 targets, so level 1 starts at 3.
			PlayerPrefs.SetInt("CubeNum",0);
			acivelevels = levels [0].gameObject;
			// carno also indexes carmodel, so ModleNum must be a valid index into that array as
			// well.
			carmodel[carno].transform.position = new Vector3(365f,1f,217f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0,-153,0);
		}
		if(PlayerPrefs.GetInt ("level_number") == 1)
		{
			levels [1].SetActive (true);
			acivelevels = levels [1].gameObject;
			PlayerPrefs.SetInt("CubeNum",3);
			carmodel[carno].transform.position = new Vector3(169f,6f,376f);
			carmodel[carno].transform.rotation=Quaternion.Euler(0,-172,0);

		}
		if(PlayerPrefs.GetInt("level_number") == 2 )
		{
			levels[2].SetActive(true);
			acivelevels = levels[2].gameObject;
			PlayerPrefs.SetInt("CubeNum",8);
			carmodel[carno].transform.position = new Vector3(351,1f,241);
			carmodel[carno].transform.rotation = Quaternion.Euler(0,270f,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 3 )
		{
			levels[3].SetActive(true);
			acivelevels = levels[3].gameObject;
			PlayerPrefs.SetInt("CubeNum",12);
			carmodel[carno].transform.position = new Vector3(300,3,274f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0,0,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 4 )
		{
			PlayerPrefs.SetInt("CubeNum",16);
			acivelevels = levels[4].gameObject;
			levels[4].SetActive(true);
			carmodel[carno].transform.position = new Vector3(128f,3f,222f);
			carmodel[carno].transform.rotation = Quaternion.Euler(2f,79f,0f);
		}
		if(PlayerPrefs.GetInt("level_number") == 5 )
		{
			levels[5].SetActive(true);
			acivelevels = levels[5].gameObject;
			PlayerPrefs.SetInt("CubeNum",21);
			carmodel[carno].transform.position = new Vector3(437f,4f,370f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0f,-88f,0f);
		}
		if(PlayerPrefs.GetInt("level_number") == 6 )
		{
			PlayerPrefs.SetInt("CubeNum",26);
			acivelevels = levels[6].gameObject;
			levels[6].SetActive(true);
			carmodel[carno].transform.position = new Vector3(409f,4f,416f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0,-186f,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 7 )
		{
			PlayerPrefs.SetInt("CubeNum",35);
			acivelevels = levels[7].gameObject;
			levels[7].SetActive(true);
			carmodel[carno].transform.position = new Vector3(438f,4f,319f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0f,-88f,0f);
		}
		if(PlayerPrefs.GetInt("level_number") == 8 )
		{
			PlayerPrefs.SetInt("CubeNum",43);
			acivelevels = levels[8].gameObject;
			levels[8].SetActive(true);
			carmodel[carno].transform.position = new Vector3(438f,4f,143f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0f,88,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 9 )
		{
			PlayerPrefs.SetInt("CubeNum",47);
			acivelevels = levels[9].gameObject;
			levels[9].SetActive(true);
			carmodel[carno].transform.position = new Vector3(409f,4f,306f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0,87f,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 10 )
		{
			PlayerPrefs.SetInt("CubeNum",51);
			acivelevels = levels[10].gameObject;
			levels[10].SetActive(true);
			carmodel[carno].transform.position = new Vector3(108f,3f,236f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0,61f,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 11 )
		{
			PlayerPrefs.SetInt("CubeNum",58);
			acivelevels = levels[11].gameObject;
			levels[11].SetActive(true);
			carmodel[carno].transform.position = new Vector3(222f,2f,200f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0f, 210f, 0f);
		}
		if(PlayerPrefs.GetInt("level_number") == 12 )
		{
			PlayerPrefs.SetInt("CubeNum",66);
			acivelevels = levels[12].gameObject;
			levels[12].SetActive(true);
			carmodel[carno].transform.position = new Vector3(299,2f,356f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0,209f,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 13 )
		{
			PlayerPrefs.SetInt("CubeNum",72);
			acivelevels = levels[13].gameObject;
			levels[13].SetActive(true);
			carmodel[carno].transform.position = new Vector3(173f,4f,179f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0,179,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 14 )
		{
			PlayerPrefs.SetInt("CubeNum",80);
			acivelevels = levels[14].gameObject;
			levels[14].SetActive(true);
			carmodel[carno].transform.position = new Vector3(85f,5f,24f);
			carmodel[carno].transform.rotation = Quaternion.Euler(0,354f,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 15 )
		{
			// Level 15 starts at 91 because level 14 starts at 80 and uses 11 markers.
			PlayerPrefs.SetInt("CubeNum",91);
			acivelevels = levels[15].gameObject;
			levels[15].SetActive(true);
			carmodel[carno].transform.position = new Vector3(228,4f,167f);
			// Euler angles past 360 wrap around, so a yaw of 450 gives the same rotation as 90.
			carmodel[carno].transform.rotation = Quaternion.Euler(2,450f,-1f);
		}
		if(PlayerPrefs.GetInt("level_number") == 16 )
		{
			PlayerPrefs.SetInt("CubeNum",99);
			acivelevels = levels[16].gameObject;
			levels[16].SetActive(true);
			carmodel[carno].transform.position = new Vector3(434f,5f,25f);
			// A yaw of 619 degrees is the same as 259.
			carmodel[carno].transform.rotation = Quaternion.Euler(0,619f,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 17 )
		{
			PlayerPrefs.SetInt("CubeNum",107);
			acivelevels = levels[17].gameObject;
			levels[17].SetActive(true);
			carmodel[carno].transform.position = new Vector3(14f,6f,381f);
			// A yaw of 714 degrees is the same as 354.
			carmodel[carno].transform.rotation = Quaternion.Euler(0,714f,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 18 )
		{
			PlayerPrefs.SetInt("CubeNum",116);
			acivelevels = levels[18].gameObject;
			levels[18].SetActive(true);
			carmodel[carno].transform.position = new Vector3(216f,6f,482f);
			// A yaw of 812 degrees is the same as 92.
			carmodel[carno].transform.rotation = Quaternion.Euler(0,812f,0);
		}
		if(PlayerPrefs.GetInt("level_number") == 19 )
		{
			levels[19].SetActive(true);
			PlayerPrefs.SetInt("CubeNum",125);
			acivelevels = levels[19].gameObject;
			carmodel[carno].transform.position = new Vector3(41f,6f,370f);
			// A yaw of 896 degrees is the same as 176.
			carmodel[carno].transform.rotation = Quaternion.Euler(0,896,0);
		}
	}
}
