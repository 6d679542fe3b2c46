/*
 * Runs the level countdown. LoseTime lowers timeLeft once per second while the static timerstart
 * is true, and Update shows it as minutes and seconds. At zero, Update stops the countdown and
 * starts timeupp, which shows the fail panel three seconds later. pause, resume, retry and home
 * handle the in-game menus. Ads are requested only while ADSUNLOCK is 0, trying several networks
 * in turn.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using StartApp;
using admob;
using Heyzap;

public class timer : MonoBehaviour 
{
		public int timeLeft=90; 
		public GameObject time,countTextt;
		public AudioSource clickk;
		public GameObject lodingg,timeup;
		public static bool decrease = true;//time count down
		public Slider ParkingBar;
		
		public Text countdownText;
		
		//Pause The Game
		public bool paused ;
		public GameObject failpanel,pausepanel;
		
		public static bool timerstart;

		// Use this for initialization
		void Start () 
		{
		// timerstart is reset here, so no time is counted until other code sets it true.
		timerstart = false;
		decrease = true;
		Time.timeScale = 1;
			StartCoroutine ("LoseTime");
            AudioListener.volume = 1;
			paused = false;
			// The bar spans the full starting time, so it empties in step with timeLeft.
			ParkingBar.maxValue = timeLeft;
			ParkingBar.value = timeLeft;
		}
		
		// Update is called once per frame
		void Update () 
		{
		

			//I Convert Seconds in to Minutes
			float minutes = Mathf.Floor (timeLeft / 60);
			// Integer division and remainder: 75 gives minutes 1 and seconds 15. Seconds get two
			// digits, so 65 shows "1:05".
			float seconds = timeLeft % 60;

            countdownText.text = minutes + ":" + seconds.ToString ("00");
			// Runs once when time is out: decrease turns false, and the countdown stops at zero.
			if (timeLeft <= 0 && decrease == true) 
			{
				decrease = false;
				StartCoroutine ("timeupp");
				StopCoroutine ("LoseTime");
				AudioListener.volume = 0;
				timeup.SetActive (true);
				time.SetActive (true);
				countTextt.SetActive (false);
				
			}
		}
	/// <summary>
	/// Limits this component to one ad attempt from timeupp.
	/// </summary>
	bool ads;
	IEnumerator timeupp()
	{
		yield return new WaitForSeconds (3f);
		// Time is slowed only after the three-second wait, so the time-up display plays at normal
		// speed first.
		Time.timeScale = 0.001f;
		failpanel.SetActive (true);

		
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0 && ads==false)
		{
			ads = true;
			
			// Tries Heyzap first, then AdMob, then StartApp when neither of the others has an
			// interstitial available.
			if(HZInterstitialAd.IsAvailable())
			{
				HZInterstitialAd.Fetch();
				HZInterstitialAd.Show();
			}
			else if(admob.Admob.Instance().isInterstitialReady())
			{
				admob.Admob.Instance().loadInterstitial();
				admob.Admob.Instance().showInterstitial();
			}
			else
			{
				//Interstitial Ad
				StartAppWrapper.loadAd();
				StartAppWrapper.showAd();
			}

				admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0,"defaultBanner");
		}
	}

		//Lose Time Funtion Per One Second
		IEnumerator LoseTime()
		{
			while (true) 
			{
			
				yield return new WaitForSeconds (1);
				// While timerstart is false the loop keeps waiting without counting, so the clock
				// holds its value and resumes later.
				if (timerstart == true) 
				{
					timeLeft--;
					ParkingBar.value = timeLeft;
				}
			}
		}

	public void retry()
	{
		clickk.Play ();
		// Volume is restored before the reload, because the pause and time-up paths set it to 0.
		AudioListener.volume = 1;
		Application.LoadLevel ("GamePlay");
	}
	public void home()
	{
		clickk.Play ();
		Time.timeScale = 1;
		lodingg.SetActive (true);
		Application.LoadLevel ("gui");
	
	}
	public void pause()
	{
		clickk.Play ();
		pausepanel.SetActive (true); AudioListener.volume = 0;
		// Pause uses a tiny nonzero time scale. resume sets it back to 1 and restores the volume.
		Time.timeScale = 0.0001f;
	
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0){
			// Unity Ads is tried first here, ahead of the same Heyzap, AdMob and StartApp order
			// that timeupp uses.
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
			}
			else if(HZInterstitialAd.IsAvailable())
			{
				HZInterstitialAd.Fetch();
				HZInterstitialAd.Show();
			}
			else if(admob.Admob.Instance().isInterstitialReady())
			{
				admob.Admob.Instance().loadInterstitial();
				admob.Admob.Instance().showInterstitial();
			}
			else 
			{
				//Interstitial Ad
				StartAppWrapper.loadAd();
				StartAppWrapper.showAd();
			}
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0,"defaultBanner");
		}
	}
	public void resume()
	{
		clickk.Play ();
		pausepanel.SetActive (false);
		Time.timeScale = 1;
		
	
		if (PlayerPrefs.GetInt("ADSUNLOCK")==0){
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT,0,"defaultBanner");
		}
		AudioListener.volume = 1;
	}
}
