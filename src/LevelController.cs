/*
 * Runs one level of a drive in which the car must reach a set of targets. Start reads level_number
 * from PlayerPrefs to choose how many targets (maxcount) must be reached, shows the cube marker at
 * index CubeNum and loads the saved Score. Trigger hits tagged "d" advance the marker and the
 * counter. Reaching maxcount adds to the score, moves level_number on and starts load, which shows
 * the completion panel and an ad. Collisions raise FailCount and light the next star, and once
 * FailCount reaches 6, Update slows play almost to a stop and shows the fail panel. Most state
 * passes through PlayerPrefs keys shared with endpoint, which writes CubeNum for the level.
 */
using admob;
using Heyzap;
using StartApp;
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelController : MonoBehaviour {
	public AudioSource instsound;
	public AudioSource clickk;
	public AudioSource bird;
	public GameObject loding;
	public Text scoreText;
	public GameObject textshow, gasse, BrakeIndicator;
	public GameObject[] cube;
	public GameObject[] Stars;
	private int failValue;
	public GameObject Levelcomplete;
	public GameObject instaractionpanel;
	public Text countText;
	public GameObject failpanel;
	private int count;
	private int maxcount;
	public endpoint CarEndpoint;
	private int active;
	public static bool isnextclick = false;
	public AudioSource CoinsS;
	public GameObject RCCamr;
	public AudioSource audioClip;
	private int score = 500;
	public bool FirstCompletion = true;

	void Start () 
	{
		levfail = false;
		// Number of targets per level; for example, level 6 needs 9. A level_number outside 0 to
		// 19 leaves maxcount at 0.
		if (PlayerPrefs.GetInt("level_number") == 0 ) 
		{
			maxcount = 3;
		}
		else if (PlayerPrefs.GetInt("level_number") ==  1)
		{
			maxcount = 5;
		}
		else if (PlayerPrefs.GetInt("level_number") ==  2)
		{
			maxcount = 4;
		}
		else if (PlayerPrefs.GetInt("level_number") == 3)
		{
			maxcount = 4;
		}
		else if (PlayerPrefs.GetInt("level_number") == 4)
		{
			maxcount = 5;
		}
		else if (PlayerPrefs.GetInt("level_number") == 5)
		{
			maxcount = 5;
		}
		else if (PlayerPrefs.GetInt("level_number") == 6) 
		{
			maxcount = 9;
		}
		else if (PlayerPrefs.GetInt("level_number") == 7)
		{
			maxcount = 8;
		}
		else if (PlayerPrefs.GetInt("level_number") == 8)
		{
			maxcount = 4;
		}
		else if (PlayerPrefs.GetInt("level_number") == 9)
		{
			maxcount = 4;
		}
		else if (PlayerPrefs.GetInt("level_number") == 10) 
		{
			maxcount = 7;
		}
		else if (PlayerPrefs.GetInt("level_number") == 11)
		{
			maxcount = 8;
		}
		else if (PlayerPrefs.GetInt("level_number") == 12)
		{
			maxcount = 6;
		}
		else if(PlayerPrefs.GetInt("level_number") == 13)
		{
			maxcount = 8;
		}
		else if(PlayerPrefs.GetInt("level_number") == 14)
		{
			maxcount = 11;
		}
		else if(PlayerPrefs.GetInt("level_number") == 15)
		{
			maxcount = 8;
		}
		else if(PlayerPrefs.GetInt("level_number") == 16)
		{
			maxcount = 8;
		}
		else if(PlayerPrefs.GetInt("level_number") == 17)
		{
			maxcount = 9;
		}
		else if(PlayerPrefs.GetInt("level_number") == 18)
		{
			maxcount = 9;
		}
		else if(PlayerPrefs.GetInt("level_number") == 19)
		{
			maxcount = 10;
		}
		// FailCount is reset in PlayerPrefs as well, because OnCollisionEnter reads the counter
		// from there rather than from failValue.
		failValue = 0;
		PlayerPrefs.SetInt("FailCount", failValue);
		CarEndpoint = GetComponent<endpoint>();
		// CubeNum is a running index into cube across all levels. Level 1 starts at 3 and needs 5,
		// so after its last pickup the index is 8, where level 2 starts.
		active = PlayerPrefs.GetInt("CubeNum");
		cube[active].SetActive(true);
		count = 0;
		SetCountText ();
		scoreText.text = PlayerPrefs.GetInt("Score").ToString ();
		score = PlayerPrefs.GetInt ("Score");
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
		}
	}
	
	void Update () 
	{
		// levfail is set on completion, so a finished level cannot also fail. The panel is
		// re-shown every frame, but the ads flag lets the ad block run only once.
		if(failValue >= 6 && levfail == false)
		{
			AudioListener.volume = 0;
			// A tiny time scale slows play almost to a stop instead of setting it to zero.
			Time.timeScale = 0.001f;
			failpanel.SetActive(true);

			if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0 && ads == false) {
				ads = true;
				// Ad networks are tried in order: Heyzap, then AdMob, then StartApp as the
				// fallback.
				if (HZInterstitialAd.IsAvailable ()) {
					HZInterstitialAd.Fetch ();
					HZInterstitialAd.Show ();
				} else if (Admob.Instance ().isInterstitialReady ()) {
					Admob.Instance ().loadInterstitial ();
					Admob.Instance ().showInterstitial ();
				} else {
					StartAppWrapper.loadAd ();
					StartAppWrapper.showAd ();
				}
				Admob.Instance ().showBannerRelative (AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
			}
		}
	}
	void OnCollisionEnter(Collision col)
	{
		// Any collision counts, whatever it hits. For example, a FailCount of 2 hides star 2,
		// shows star 3 and stores 3.
		failValue = PlayerPrefs.GetInt("FailCount");
		Stars[failValue].SetActive(false);
		failValue++;
		Stars[failValue].SetActive(true);
		PlayerPrefs.SetInt("FailCount", failValue);
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("d")) 
		{
			// CubeNum is re-read from PlayerPrefs, so the marker index follows what endpoint wrote
			// for this level and each earlier pickup saved.
			active = PlayerPrefs.GetInt("CubeNum");
			Destroy (other.gameObject);
			CoinsS.Play();
			cube[active].SetActive(false);
			active++;
			cube[active].SetActive(true);
			PlayerPrefs.SetInt("CubeNum", active);
			count = count+1;
			SetCountText();
			// The ok coroutine hides textshow after one second. WaitForSeconds counts scaled time.
			StartCoroutine ("ok");
		}
	}
	IEnumerator ok()
	{
		yield return new WaitForSeconds(1f);
		textshow.SetActive (false);
	}
	void SetCountText ()
	{
		countText.text = count.ToString() + "/" + maxcount.ToString();
		// For example, a stored score of 500 becomes 1200 on completion.
		if (count == maxcount) 
		{
			score = score + 700;
			scoreText.text = score.ToString();
			PlayerPrefs.SetInt("Score",score);
			LookAtTarget.TargetAchieve = true;
			// FirstCompletion stops the level advance and the load coroutine from running more
			// than once.
			if (FirstCompletion == true) 
			{
				// level_number stops at 19, the last level.
				if(PlayerPrefs.GetInt("level_number") <19)
				{
					PlayerPrefs.SetInt("level_number",PlayerPrefs.GetInt("level_number")+1);
				}
				timer.decrease = true;
				FirstCompletion = false;
				StartCoroutine ("load");
				// Setting levfail keeps the fail check in Update from firing after the level is
				// won.
				levfail = true;
				RCCamr.GetComponent<RCC_Camera> ().enabled = false;
			}
		}
	}
	IEnumerator load()
	{
		// Time is slowed only after this wait, so the 3 seconds pass at normal speed. Unity Ads is
		// tried first here, before the same Heyzap, AdMob and StartApp chain that Update uses.
		yield return new WaitForSeconds (3f);
		Levelcomplete.SetActive(true);
		bird.Stop ();
		Time.timeScale = 0.001f;
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (HZInterstitialAd.IsAvailable ()) {
				HZInterstitialAd.Fetch ();
				HZInterstitialAd.Show ();
			} else if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().loadInterstitial ();
				Admob.Instance ().showInterstitial ();
			} else {
				StartAppWrapper.loadAd ();
				StartAppWrapper.showAd ();
			}
			Admob.Instance ().showBannerRelative (AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
		}
	}
	bool ads = false;
	private bool levfail;
	public void LoadNextLevel()
	{
		// isnextclick is static, so the true value set next stays readable after the gui scene
		// loads.
		Application.LoadLevel("gui");
		isnextclick = true;
		loding.SetActive (true);
		clickk.Play ();
	}
	
	/// <summary>
	/// Dismisses the instructions panel, starts the shared timer and reveals the gas and brake
	/// controls.
	/// </summary>
	public void instraction ()
	{
		instsound.Stop ();
		clickk.Play ();
		instaractionpanel.SetActive (false);
		timer.timerstart = true;
		gasse.SetActive (true);
		BrakeIndicator.SetActive (true);
	}

}
