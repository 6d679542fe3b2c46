/*
 * Runs the menu scene: it switches between main, car, level and quit panels, browses car models,
 * sells locked cars for saved coins and starts a level. Most state lives in PlayerPrefs:
 * "ModleNum" is the chosen model, "level_number" and "levelCount" drive level unlocking, "Score"
 * is the coin balance, "C_1" to "C_4" and "unlockcar" mark owned cars, and a nonzero "ADSUNLOCK"
 * skips ads. There are two browsers: agli and pichli step through the saved "ModleNum", while
 * Char_Next and Char_Prev step cno, which CarSelect then saves. Level buttons call select, and
 * Update turns the flag it sets into a scene load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using admob;

public class CarSelectionMenu : MonoBehaviour
{
	//-----------------Public-Objects---------
	//-----------------Save-Objects-----------
	//-----------------------------------------
	public AudioSource clickk;
	public GameObject second;
	public GameObject Third;
	public GameObject forth;
	public GameObject fife; 
	public GameObject mainpanel;
	public GameObject levelselection;
	public GameObject lodingpanel;
	public GameObject carselection;
	public GameObject quitepanel;
	public GameObject Image1;
	public GameObject Image2;
	public GameObject Image3;
	public GameObject Image4;
	/// <summary>
	/// Carspeed and CarModle are parallel arrays indexed by model number. agli and pichli touch
	/// entries 0 through 4, so each needs at least five elements.
	/// </summary>
	public GameObject[] Carspeed;
	public GameObject[] CarModle;
	public GameObject ParkingBarAct;
	
	public Slider ParkingBar;
	
	public GameObject nextcar;
	public GameObject backcar;
	public UnityEngine.UI.Button[] Levelbtn;
	/// <summary>
	/// In-memory copy of the saved "ModleNum". agli and pichli reload it from PlayerPrefs before
	/// each step, and ModleSelctionBtnnnn writes it back.
	/// </summary>
	private int ModleNum;
	/// <summary>
	/// select sets this and Update clears it once it has asked for the Gameplay scene, so the load
	/// is requested once per press.
	/// </summary>
	private bool isLoading;
	//------------------Cash-Objectes-------
	public GameObject selectcartwo;
	public GameObject numberplatewe;
	public GameObject buy_Cashtruck;
	public GameObject play_btn;
	public GameObject unlocktruck_btn;
	public GameObject nextbt;
	public GameObject prevbt;
	public GameObject errormsg;
	public Text truckunlock_Text;
	/// <summary>
	/// Index of the car shown in the cash-car browser. It starts at 0 as the field default and
	/// changes only in Char_Next and Char_Prev. Char_Prev treats 0 as always playable.
	/// </summary>
	private int cno;
	//--------------------------------------
	public Text coins;

	void Start()
	{
	  // The gameplay timer's pause and time-up paths set volume to 0 and slow time. These two
	  // lines undo that when the menu loads.
	  AudioListener.volume = 1;
		Time.timeScale = 1;
		// When LevelController.isnextclick is set, the menu opens straight on level selection and
		// clears the flag, so a later visit starts normally. Otherwise the saved model choice
		// restarts at 0.
		if (LevelController.isnextclick) 
		{
		mainpanel.SetActive (false);
		levelselection.SetActive (true);
		LevelController.isnextclick = false;
		} 
		else
		{
		PlayerPrefs.SetInt ("ModleNum" , 0);
		}
		// levelCount only grows. If the last played level_number is 5 and levelCount is 3,
		// levelCount becomes 5; a level_number of 2 leaves it at 3.
		int levelNumber = PlayerPrefs.GetInt ("level_number");
		int levelCount = PlayerPrefs.GetInt ("levelCount");
		if (levelCount < levelNumber)
		{
			PlayerPrefs.SetInt ("levelCount", levelNumber);
		}
		int highestLevel = PlayerPrefs.GetInt ("levelCount");
		// highestLevel indexes Levelbtn directly, so Levelbtn needs at least levelCount + 1
		// entries or this throws.
		Levelbtn[highestLevel].GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
		// Opens every button from 0 up to and including highestLevel and hides each one's first
		// child. With highestLevel 2, buttons 0, 1 and 2 become interactable.
		for (int i=0; i<=highestLevel; i++) 
		{
			Levelbtn [i].interactable = true;
			Levelbtn [i].transform.GetChild (0).gameObject.SetActive (false);
		}
		
		// A banner is requested only while ADSUNLOCK is 0. The same check guards each banner and
		// interstitial request in this class; only the removal in onquit runs without it.
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0){
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}

		//*********************************
		
		
		if ((cno == 1 && PlayerPrefs.GetInt ("C_1") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1) 
		{
			// cno is still at its default 0 here, so the first four conditions hold only through
			// unlockcar. Every branch, the final else included, hides the buy controls and enables
			// play.
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}  
		else if ((cno == 2 && PlayerPrefs.GetInt ("C_2") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1) 
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}   
		else if ((cno == 3 && PlayerPrefs.GetInt ("C_3") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1) 
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}
		else if ((cno == 4 && PlayerPrefs.GetInt ("C_4") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1) 
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}
		else
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		
		}
	}
	public void NextModleBtnnn()//next model damja
	{
		clickk.Play ();
		StartCoroutine ("agli");//change values
		
	}
	/// <summary>
	/// Waits before stepping, so the change lands on a later frame than the click that started it.
	/// </summary>
	IEnumerator agli()
	{
		yield return new WaitForSeconds (0.0001f);
		// Reads the saved index, so a value written by CarSelect or by an earlier step is the
		// starting point.
		ModleNum = PlayerPrefs.GetInt ("ModleNum");//inti
		// At 4 nothing happens, which keeps the index within 0 to 4.
		if (ModleNum < 4)
		{
			// Hides all five model and speed objects before showing the new pair, so only the
			// selected pair is active.
			for (int i=0; i<=4; i++)
			{
				CarModle [i].SetActive (false);
				Carspeed [i].SetActive (false);
			}
			ModleNum++;
			CarModle [ModleNum].SetActive (true);
			Carspeed [ModleNum].SetActive (true);
			PlayerPrefs.SetInt ("ModleNum", ModleNum);
			// Buttons change only at the ends of the range. Reaching 4 hides nextcar, and reaching
			// 1 from 0 shows backcar again. Steps to 2 or 3 leave both buttons as they were.
			if (ModleNum == 4) 
			{
				nextcar.SetActive (false);
				backcar.SetActive (true);
			} 
			else if(ModleNum == 1)
			{
				backcar.SetActive (true);
				nextcar.SetActive (true);
			}
		}
	}
	public void PreviousModleBtnnnnn()//previus modle btn
	{
		clickk.Play ();
		StartCoroutine ("pichli");// change values
	}
	/// <summary>
	/// Saves the ModleNum that agli or pichli last set, then moves from car selection to level
	/// selection.
	/// </summary>
	public void ModleSelctionBtnnnn()//modle selection damja
	{
		clickk.Play ();
		PlayerPrefs.SetInt ("ModleNum", ModleNum);
		carselection.SetActive (false);
		mainpanel.SetActive (false);
		levelselection.SetActive (true);
		
	
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0){
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}
	
		
	}
	/// <summary>
	/// Copies cno into "ModleNum" for values 0 to 4. Any other value leaves the saved choice
	/// unchanged.
	/// </summary>
	public void CarSelect()   //car select
	{
		//*************************************
		if (cno == 0) {
			PlayerPrefs.SetInt ("ModleNum", 0);
		} 
		if (cno == 1) {
			PlayerPrefs.SetInt ("ModleNum", 1);
		} 
		if (cno == 2) {
			PlayerPrefs.SetInt ("ModleNum", 2);
		} 
		if (cno == 3) {
			PlayerPrefs.SetInt ("ModleNum", 3);
		} 
		if (cno == 4) {
			PlayerPrefs.SetInt ("ModleNum", 4);
		} 
		//*************************************
		clickk.Play ();
		carselection.SetActive (false);
		mainpanel.SetActive (false);
		levelselection.SetActive (true);
		
		
	
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0){
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}
	}
	/// <summary>
	/// Mirrors agli in the other direction. It steps down by one and does nothing at 0. Reaching 0
	/// hides backcar, and reaching 3 from 4 shows both buttons again.
	/// </summary>
	IEnumerator pichli()
	{
		yield return new WaitForSeconds (0.0001f);
		ModleNum = PlayerPrefs.GetInt ("ModleNum");
		if (ModleNum > 0) 
		{
			for (int i=0; i<=4; i++)
			{
				CarModle [i].SetActive (false);
				Carspeed [i].SetActive (false);
			}
			ModleNum--;
			CarModle [ModleNum].SetActive (true);
			Carspeed [ModleNum].SetActive (true);
			PlayerPrefs.SetInt ("ModleNum", ModleNum);
			
			if (ModleNum == 0)
			{
				backcar.SetActive (false);
				nextcar.SetActive (true);
			}
			else if (ModleNum == 3) 
			{
				backcar.SetActive (true);
				nextcar.SetActive (true);
			}
		}
	}
	
	 
	void Update()
	{
		// Score is re-read every frame, so a deduction in Buy_Tr appears in coins on the next
		// frame.
		coins.text = PlayerPrefs.GetInt ("Score").ToString ();
		// The scene load is issued here rather than in select. Clearing the flag right away stops
		// a second request on later frames.
		if (isLoading) {
			Application.LoadLevel("Gameplay");
			isLoading=false;
		}
	}
	
	
	
	
	/// <summary>
	/// Goes from the main panel to car selection. This path and the two level-selection back paths
	/// request the smaller Banner size, while the other panel changes request MediumRectangle.
	/// </summary>
	public void play()
	{
		clickk.Play ();
            mainpanel.SetActive (false);
            carselection.SetActive (true);

		
	
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0){
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}
		
	}
	public void back()
	{
		clickk.Play ();
            mainpanel.SetActive (true);
            carselection.SetActive (false);
            

		
	
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0){
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}
	}
	public void onback()
	{
		clickk.Play ();
            levelselection.SetActive (false);
            carselection.SetActive (true);

		
	
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0){
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}
	}
	
	/// <summary>
	/// Removes the banner without checking ADSUNLOCK, then shows the quit confirmation. noquite
	/// requests the banner again when ads are on.
	/// </summary>
	public void onquit()
	{
		clickk.Play ();
		quitepanel.SetActive (true);
		mainpanel.SetActive (false); 
		admob.Admob.Instance().removeBanner("defaultBanner");
	}
	public void quit()
	{
		clickk.Play ();
		Application.Quit ();
	}
	public void noquite()
	{
		clickk.Play ();
		quitepanel.SetActive (false);
		mainpanel.SetActive (true); 
		
	
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0){
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}
	}
	/// <summary>
	/// Does the same panel switch and banner request as onback.
	/// </summary>
	public void OnBackFromLevelSelection()
	{
		
		clickk.Play ();
            levelselection.SetActive (false);
            carselection.SetActive (true);
           
		
	
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0){
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
		}
	}

    /// <summary>
    /// num is stored as level_number. Start compares it with levelCount on the next menu load to
    /// open further level buttons.
    /// </summary>
    public void select(int num)
    {
        clickk.Play();
        
        PlayerPrefs.SetInt("level_number", num);
        lodingpanel.SetActive(true);
        levelselection.SetActive(false);
        isLoading = true;

	  if (PlayerPrefs.GetInt("ADSUNLOCK")==0){

			// An interstitial is shown only if one is already loaded, and the next one is loaded
			// after it. When none is ready, no load is requested here.
			if(admob.Admob.Instance().isInterstitialReady()){
				admob.Admob.Instance().showInterstitial();
				admob.Admob.Instance().loadInterstitial();
			}
		
			admob.Admob.Instance().showBannerRelative(admob.AdSize.IABBanner, admob.AdPosition.TOP_CENTER, 0,"defaultBanner");
			

		
	  }
    }
//*****************************CASH CARS COEDS*****************************

	public void Char_Next()
	{
		// Hides the current car, advances cno and shows the next one. It must not be called at cno
		// 4, because CarModle[5] would be read; the next button is disabled at 4 for that reason.
		CarModle[cno].SetActive (false);
		cno++;
		if (cno == 4)
		{
			nextbt.GetComponent<UnityEngine.UI.Button> ().interactable = false;
			prevbt.GetComponent<UnityEngine.UI.Button> ().interactable = true;
		}  
		else
		{
			nextbt.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			prevbt.GetComponent<UnityEngine.UI.Button> ().interactable = true;
		}
		CarModle[cno].SetActive (true);
	// An unlockcar value of 1 makes every car playable whatever its C_n flag. Otherwise car n
	// needs C_n equal to 1. For example, cno 2 with C_2 at 0 and unlockcar at 0 falls to the else,
	// which shows the buy controls and the price and disables play.
	if ((cno == 1 && PlayerPrefs.GetInt ("C_1") == 1) || PlayerPrefs.GetInt("unlockcar") == 1)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}
		else if ((cno == 2 && PlayerPrefs.GetInt ("C_2") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}   
		else if ((cno == 3 && PlayerPrefs.GetInt ("C_3") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}   
		else if ((cno == 4 && PlayerPrefs.GetInt ("C_4") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}
		else
		{
			buy_Cashtruck.SetActive (true);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = false;
			unlocktruck_btn.SetActive (true);
			truckunlock_Text.gameObject.SetActive (true);
		}

		// These labels show the same amounts Buy_Tr checks and deducts, only formatted. Car 0 gets
		// an empty label.
		if (cno == 1)
		{
			truckunlock_Text.text = "3500$";
		} 
		else if (cno == 2)
		{
			truckunlock_Text.text = "7,000$";
		}
		else if (cno == 3)
		{
			truckunlock_Text.text = "10,500$";
		}
		else if (cno == 4)
		{
			truckunlock_Text.text = "13,000$";
		}
		else
		{
			truckunlock_Text.text = string.Empty;
		}

		print ("cno No next" + cno);
	}

	public void Char_Prev()
	{
		// Steps cno down and disables prev at 0. It must not be called at cno 0, since
		// CarModle[-1] would be read.
		CarModle [cno].SetActive (false);
		cno--;
		if (cno == 0) 
		{
			prevbt.GetComponent<UnityEngine.UI.Button> ().interactable = false;
			nextbt.GetComponent<UnityEngine.UI.Button> ().interactable = true;
		} 
		else 
		{
			prevbt.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			nextbt.GetComponent<UnityEngine.UI.Button> ().interactable = true;
		}
		CarModle [cno].SetActive (true);
		// Car 0 is playable without checking any flag.
		if (cno == 0) 
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}
		else if ((cno == 1 && PlayerPrefs.GetInt ("C_1") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}  
		else if ((cno == 2 && PlayerPrefs.GetInt ("C_2") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}   
		else if ((cno == 3 && PlayerPrefs.GetInt ("C_3") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}   
		else if ((cno == 4 && PlayerPrefs.GetInt ("C_4") == 1) || PlayerPrefs.GetInt ("unlockcar") == 1)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
		}
		else
		{
			buy_Cashtruck.SetActive (true);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = false;
			unlocktruck_btn.SetActive (true);
			truckunlock_Text.gameObject.SetActive (true);
		}

		if (cno == 1)
		{
			truckunlock_Text.text = "3500$";
		} 
		else if (cno == 2)
		{
			truckunlock_Text.text = "7,000$";
		}
		else if (cno == 3)
		{
			truckunlock_Text.text = "10,500$";
		}
		else if (cno == 4)
		{
			truckunlock_Text.text = "13,000$";
		}
		else
		{
			truckunlock_Text.text = string.Empty;
		}

		print ("cno No prev" + cno);
	}
	/// <summary>
	/// Buys the car at cno if Score covers its price. It deducts the price, sets C_n to 1 and hides
	/// the buy controls. For example, a Score of 8000 at cno 2 leaves 1000 and sets C_2. With too
	/// little Score, or with cno 0, errormsg shows for two seconds through Error_off.
	/// </summary>
	public void Buy_Tr()
	{
		if (cno == 1 && PlayerPrefs.GetInt("Score")>=3500) 
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("Score",PlayerPrefs.GetInt("Score") - 3500);
			PlayerPrefs.SetInt ("C_1", 1);
		} 
		else if (cno == 2 && PlayerPrefs.GetInt("Score")>=7000)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("Score",PlayerPrefs.GetInt("Score") - 7000);
			PlayerPrefs.SetInt ("C_2", 1);
		}   
		else if (cno == 3 && PlayerPrefs.GetInt("Score")>=10500)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("Score",PlayerPrefs.GetInt("Score") - 10500);
			PlayerPrefs.SetInt ("C_3", 1);
		}   
		else if (cno == 4 && PlayerPrefs.GetInt("Score")>=13000)
		{
			buy_Cashtruck.SetActive (false);
			play_btn.GetComponent<UnityEngine.UI.Button> ().interactable = true;
			unlocktruck_btn.SetActive (false);
			truckunlock_Text.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("Score",PlayerPrefs.GetInt("Score") - 13000);
			PlayerPrefs.SetInt ("C_4", 1);
		}
		else
		{
			errormsg.SetActive (true);
			StartCoroutine ("Error_off");
		}
	}
	/// <summary>
	/// Each failed purchase starts another copy of this coroutine. The earliest copy to finish
	/// hides the message.
	/// </summary>
	IEnumerator Error_off()
	{
		yield return new WaitForSeconds (2f);
		errormsg.SetActive (false);
	}
//*************************************************************************
}
