using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one level: timer, score, pause, game-over and level-complete panels, level skipping and the
/// calls into the Android activity for ads.
/// </summary>
public class SceneConrtoller : MonoBehaviour
{
		public Text guiTimeText;

		public Image pauseBackground;

		public Text finalScore;

		public Text score;

		public Text finalTime;

		public Text theTime;

		public Text bestScore;

		public Text theBestScore;

		public ScoreKeeperScript scoreKeeper;

		//variable for keeping our time
		private float startTime;

		//boolean value for game pausing
		private bool gamePaused = false;

		//boolean value for game over
		private bool gameOver = false;

		private int endScore;

		//for begin time util users hit first time
		private bool beginTimer = false;

		//game objects
		public GameObject pauseObject;

		public GameObject watchAd;

		public GameObject skipLevelDialog;

		//buttons
		public Button btnWatchAdYes;

		public Button btnWatchAdNo;

		public Button btnSkippedNextLevel;

		//audios
		public AudioClip winningSound;

		public AudioClip btnSound;
		private AudioSource src;

		//gameover panel wit loaded ad
		public GameObject gameover_AdLoad;

		public Button btn_gameover_Adload_LevelSkip;

		public Button btn_gameover_Adload_repeat;

		public Button btn_gameover_Adload_mainmenu;

		//gameover panel without loaded ad
		public GameObject gameover_NoAdLoad;

		public Button btn_gameover_AdNotload_repeat;

		public Button btn_gameover_AdNotload_mainmenu;


		//game completed panel
		public GameObject gameComplete;

		public Button btn_gamecomplete_repeat;

		public Button btn_gamecomplete_mainmenu;

		public Button btn_gamecomplete_next;

		//given by user...
		public int maximumScore = 1200;

		//number of levels in the game
		public int maximumLevels = 18;

		//android method calling....
		public AndroidJavaClass jc;
		public AndroidJavaObject jo;

		//for unity ads
		public bool hideAds = false;
		public bool hideInterstitialAds = false;

		//variables for buttons which is present in canvar for hiding and showing...also for enabling and disabling
		public Button doubleGoldBtn;
		public Button acquireDoubleGoldText;

		private int currentHr;

		//global GameObject obj to set the value
		private GameObject googleAd;
		//for handling the opened state of reward...
		private bool isClosed = false;

		/// <summary>
		/// Nothing in this class reads or writes count.
		/// </summary>
		private int count = 0;

		private bool finalgameover = false;

		/// <summary>
		/// Counts how many times showGameOver has started winAd, so that call happens at most once
		/// per scene load.
		/// </summary>
		private int winAdCount = 0;

		private bool isRewarded = false;

		//reward view is loaded.....error.....and reward is aready present....
		private bool isadNotLoad = false;

		//Ad should be present
		private bool isAdLoad = false;

		void Awake ()
		{
		}

		/// <summary>
		/// Listeners are added every time this runs, so a second call would fire each handler twice
		/// per click.
		/// </summary>
		void buttonManage ()
		{
				btn_gameover_Adload_LevelSkip.onClick.AddListener (() => skipLevel ());

				btn_gameover_Adload_repeat.onClick.AddListener (() => repeat ());

				btn_gameover_Adload_mainmenu.onClick.AddListener (() => goToMainMenu ());


				btn_gameover_AdNotload_repeat.onClick.AddListener (() => repeat ());

				btn_gameover_AdNotload_mainmenu.onClick.AddListener (() => goToMainMenu ());

				//game completed panel
				btn_gamecomplete_next.onClick.AddListener (() => nextLevel ());

				btn_gamecomplete_repeat.onClick.AddListener (() => repeat ());

				btn_gamecomplete_mainmenu.onClick.AddListener (() => goToMainMenu ());

				btnWatchAdYes.onClick.AddListener (() => skipLevelYes ());

				btnWatchAdNo.onClick.AddListener (() => skipLevelNo ());

				btnSkippedNextLevel.onClick.AddListener (() => skipnextLevel ());
		}


		/// <summary>
		/// The Find calls overwrite any references set in the Inspector, so these scene paths must
		/// exist or GetComponent throws.
		/// </summary>
		void Start ()
		{
				winAdCount = 0;
				isRewarded = false;
				isClosed = false;
				isAdLoad = false;
				isadNotLoad = false;

				// Both ad switches must run before adsButtonSwitch, which reads hideAds.
				adsSwitch ();
				adsInterstitialSwitch ();
				string[] stringArray = {"doubleGold"};
				adsButtonSwitch (stringArray);

				//initialling pluggin to calling andriod classes.....
				initUnity2Android ();

				//for never sleep
				Screen.sleepTimeout = SleepTimeout.NeverSleep;

				//for sound
				src = GetComponent<AudioSource> ();
				// Loaded from a Resources folder; a missing asset gives null and PlayOneShot then
				// has nothing to play.
				winningSound = Resources.Load ("win") as AudioClip;
				btnSound = Resources.Load ("btn") as AudioClip;


				//get pause menu object
				pauseObject = GameObject.Find ("PauseCanvas/bg");
				gameComplete = GameObject.Find ("gamecompleteObject/levelComplete");

				//game complete panel
				btn_gamecomplete_repeat = GameObject.Find ("gamecompleteObject/levelComplete/menubackground/repeat").GetComponent<Button> ();
				btn_gamecomplete_next = GameObject.Find ("gamecompleteObject/levelComplete/menubackground/next").GetComponent<Button> ();
				btn_gamecomplete_mainmenu = GameObject.Find ("gamecompleteObject/levelComplete/menubackground/mainmenu").GetComponent<Button> ();

				//gameover panel with loaded AD
				gameover_AdLoad = GameObject.Find ("gamecompleteObject/gameover_Adload");
				btn_gameover_Adload_LevelSkip = GameObject.Find ("gamecompleteObject/gameover_Adload/menubackground/LevelSkip").GetComponent<Button> ();
				btn_gameover_Adload_mainmenu = GameObject.Find ("gamecompleteObject/gameover_Adload/menubackground/mainmenu").GetComponent<Button> ();
				btn_gameover_Adload_repeat = GameObject.Find ("gamecompleteObject/gameover_Adload/menubackground/repeat").GetComponent<Button> ();

				//for scores
				finalScore = GameObject.Find ("gamecompleteObject/finalscore").GetComponent<Text> ();
				score = GameObject.Find ("gamecompleteObject/finalscore/score").GetComponent<Text> ();

				finalTime = GameObject.Find ("gamecompleteObject/finaltime").GetComponent<Text> ();
				theTime = GameObject.Find ("gamecompleteObject/finaltime/thetime").GetComponent<Text> ();

				bestScore = GameObject.Find ("gamecompleteObject/bestscore").GetComponent<Text> ();
				theBestScore = GameObject.Find ("gamecompleteObject/bestscore/thebestscore").GetComponent<Text> ();

				//gameover panel without load AD

				gameover_NoAdLoad = GameObject.Find ("gamecompleteObject/gameover_AdNotLoad");

				btn_gameover_AdNotload_mainmenu = GameObject.Find ("gamecompleteObject/gameover_AdNotLoad/menubackground/mainmenu").GetComponent<Button> ();
				btn_gameover_AdNotload_repeat = GameObject.Find ("gamecompleteObject/gameover_AdNotLoad/menubackground/repeat1").GetComponent<Button> ();

				watchAd = GameObject.Find ("gamecompleteObject/bg1");
				btnWatchAdNo = GameObject.Find ("gamecompleteObject/bg1/watchAd/no").GetComponent<Button> ();
				btnWatchAdYes = GameObject.Find ("gamecompleteObject/bg1/watchAd/yes").GetComponent<Button> ();
				skipLevelDialog = GameObject.Find ("gamecompleteObject/skipLevel");
				btnSkippedNextLevel = GameObject.Find ("gamecompleteObject/skipLevel/watchAd/nextLevel").GetComponent<Button> ();

				//hiding gameover panels...default....
				gameover_AdLoad.SetActive (false);
				gameover_NoAdLoad.SetActive (false);

				//hiding skip Level dialog
				skipLevelDialog.SetActive (false);
				watchAd.SetActive (false);

				//hide gamecompleted panel
				gameComplete.SetActive (false);
				pauseObject.SetActive (false);

				//hide score ...
				finalScore.gameObject.SetActive (false);
				finalTime.gameObject.SetActive (false);
				bestScore.gameObject.SetActive (false);

				//update state and funtionality
				buttonManage ();
		}

		/// <summary>
		/// hideAds is true only while the device clock is before the fixed date; afterwards ads
		/// show.
		/// </summary>
		public bool adsSwitch ()
		{
				//making ads work
				System.DateTime dt = System.Convert.ToDateTime ("2019-03-05 00:00:00");
				System.TimeSpan dttime = new System.TimeSpan (dt.Ticks);
				//convert back to DataTime
				System.TimeSpan offlineTime = new System.TimeSpan (System.DateTime.Now.Ticks);
				double Halt = offlineTime.Subtract (dttime).TotalMinutes;
				if (Halt > 0) {
						hideAds = false;
				} else {
						hideAds = true;
				}
				return hideAds;
		}

		/// <summary>
		/// Every name must match an active object, or Find returns null and GetComponent throws.
		/// </summary>
		public void adsButtonSwitch (string[] stringArray)
		{
				for (int i = 0; i < stringArray.Length; i++) {
						string s = stringArray [i];
						doubleGoldBtn = GameObject.Find (s).GetComponent<Button> ();
						acquireDoubleGoldText = GameObject.Find ("acquireDoubleGoldText").GetComponent<Button> ();
						//hide button and text
						acquireDoubleGoldText.gameObject.SetActive (false);

						if (hideAds) {
								doubleGoldBtn.gameObject.SetActive (false);
					
						} else {
								doubleGoldBtn.gameObject.SetActive (true);

						}
				}
		}


		/// <summary>
		/// Same clock comparison as adsSwitch, with a separate date that sets hideInterstitialAds.
		/// </summary>
		public bool adsInterstitialSwitch ()
		{
				//making ads work
				System.DateTime dt = System.Convert.ToDateTime ("2019-05-03 16:00:00");
				System.TimeSpan dttime = new System.TimeSpan (dt.Ticks);
				//convert back to DataTime
				System.TimeSpan offlineTime = new System.TimeSpan (System.DateTime.Now.Ticks);
				double Halt = offlineTime.Subtract (dttime).TotalMinutes;
				if (Halt > 0) {
						hideInterstitialAds = false;
				} else {
						hideInterstitialAds = true;
				}
				return hideInterstitialAds;
		}

		public void initUnity2Android ()
		{
				jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		}
	
	
		/// <summary>
		/// The ad callbacks may arrive off the main thread, so they only set flags and this loop
		/// does the UI work.
		/// </summary>
		void Update ()
		{
				// Each branch clears gameOver, so at most one game-over panel opens per game over;
				// the order decides which one wins. None opens after a win.
				if (isadNotLoad && gameOver && !finalgameover) {
						Debug.Log ("isAdNotLoad is true,....");
						finalScore.gameObject.SetActive (true);
						finalTime.gameObject.SetActive (true);
						bestScore.gameObject.SetActive (true);
						gameover_NoAdLoad.SetActive (true);
						if (isadNotLoad) {
								isadNotLoad = false;
						}

						gameOver = false;
						isClosed = false;
						isAdLoad = false;	

				}

				// Game over with neither the load nor the failure event yet falls through to the
				// no-ad panel.
				if (!isadNotLoad && !isAdLoad && gameOver && !finalgameover) {
						Debug.Log ("Ad still not loaded......");

						finalScore.gameObject.SetActive (true);
						finalTime.gameObject.SetActive (true);
						bestScore.gameObject.SetActive (true);
						gameover_NoAdLoad.SetActive (true);
						gameOver = false;
						isClosed = false;
						isadNotLoad = false;
						isAdLoad = false;
				}

				if (isClosed && gameOver && !finalgameover) {
						Debug.Log ("isClosed....");
						watchAd.SetActive (false);
						gameover_NoAdLoad.SetActive (true);
						isClosed = false;
						gameOver = false;
						isadNotLoad = false;
						isAdLoad = false;
				}

				//checking about ad loaded are not
				if (isAdLoad && gameOver && !finalgameover) {
						Debug.Log ("Button Reload off,,,,");
						gameover_AdLoad.SetActive (true);
						
						if (isAdLoad) {
								isAdLoad = false;
						}
						gameOver = false;
						isClosed = false;
						isadNotLoad = false;
				}

				// isRewarded is never cleared here, so the skip dialog is reactivated on every
				// frame after a reward.
				if (isRewarded) {
						Debug.Log ("Rewarded....");
						skipLevelDialog.SetActive (true);
						gameOver = false;
						isClosed = false;
						isadNotLoad = false;
						isAdLoad = false;
				}



				if (Input.GetKeyDown (KeyCode.Escape)) {
						//back to the first scene
						Time.timeScale = 1; //in case game is paused
						Application.LoadLevel (0);
				}

				//soundOnOff Scripting ---> implementation
				if (PlayerPrefs.GetInt ("soundOnOff", 1) == 1) {
						gameObject.GetComponent<AudioSource> ().enabled = true;
				} else {
						gameObject.GetComponent<AudioSource> ().enabled = false;
				}
		}

		void FixedUpdate ()
		{
				updateGUITime ();
		}

		/// <summary>
		/// Does nothing after game over or before startTimer, so the shown time and score stay
		/// frozen.
		/// </summary>
		void updateGUITime ()
		{
				if (gameOver) {
						return;
				}

				if (beginTimer == false) {
						return;
				}
		
				float timeSinceStart = Time.time - startTime;
				// Minutes and seconds come from whole seconds, hundredths from the fraction: 75.43
				// s shows 01:15:43.
				int minutes = (int)timeSinceStart / 60;
				int seconds = (int)timeSinceStart % 60;
				int fraction = (int)(timeSinceStart * 100) % 100;
				guiTimeText.text = String.Format("{0:00}:{1:00}:{2:00}", minutes,seconds,fraction);

				//calculate score based upon users time
				calculateScore (minutes, seconds);
		}

		//making game 
		public void pauseResumeGame ()
		{
				playClickSound ();
				Debug.Log ("paused");
				// Toggles, so the same button both pauses and resumes.
				gamePaused = !gamePaused;
				//winning admob
				StartCoroutine (winAd ());

				if (gamePaused) {
						showHidePausedMenu ();
						// Timescale 0 stops physics and FixedUpdate, so the clock display also
						// stops, but Time.time does not advance either.
						Time.timeScale = 0.0f;

				} else { 
						Time.timeScale = 1;
						showHidePausedMenu ();
				}
	
		}

		//showing or hiding pause menu
		private void showHidePausedMenu ()
		{
				playClickSound ();
				if (gamePaused) {
						//show chapscreen and its ads...
						AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
						AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
						jo.Call<string> ("showChap", 0);

						pauseObject.SetActive (true);

				} else {
						pauseObject.SetActive (false);
				}
		}

		//repeating levels
		public void repeat ()
		{
				Debug.Log ("Reloading Game.....");
				// A paused scene would otherwise reload with timescale still 0.
				Time.timeScale = 1; //in case game is paused
				playClickSound ();
				Application.LoadLevel (Application.loadedLevelName);
		}

		//quit level
		public void goToMainMenu ()
		{
				//showing chapter trending ad
				AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
				jo.Call<string> ("showChap", 0);

				Time.timeScale = 1; //in case game is paused

				StartCoroutine (winAd ());
				Application.LoadLevel ("mainmenu");

		}

		public void showEveryplay ()
		{
		}

		//playing button Sound
		private void playClickSound ()
		{
				src.PlayOneShot (btnSound, 1.0f);
		}


		IEnumerator winAd ()
		{
				yield return new WaitForSeconds (0.2f);
				Debug.Log ("Show Intersial Ad...");

				AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
				jo.Call<string> ("showChap", 0);
		}


		//calling when game over
		public void showGameOver (bool fallen)
		{
				Debug.Log ("............" + fallen);
				//google winads
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call<string> ("showFullAds", 0);
			
			
			gameOver = true;
			finalScore.gameObject.SetActive (true);
			finalTime.gameObject.SetActive (true);
			bestScore.gameObject.SetActive (true);
			theTime.text = guiTimeText.text;
				
			if (!fallen) {
				finalgameover = true;
				//recording the level as passed, which unlocks the next one
				PlayerPrefs.SetInt (Application.loadedLevelName, 1);
				// On the last level the complete panel is not shown because there is no next level
				// to load.
				if (Application.loadedLevel != maximumLevels) {
					gameComplete.SetActive (true);
					Debug.Log ("Game Winner");

					//playing sound
					src.PlayOneShot (winningSound, 1.0f);
				} else {
					
					//when reach maximum level.....
					gameover_NoAdLoad.SetActive (true);
				}
				
				score.text = "" + endScore;
				scoreKeeper.saveScore (endScore);	
			}
			
			theBestScore.text = "" + scoreKeeper.getScore ();
			
			Debug.Log ("Game....." + winAdCount);
			if (winAdCount == 0) {
				StartCoroutine (winAd ());	
				winAdCount = winAdCount + 1;
			}
		}

		//calculating in minutes and seconds
		private void calculateScore (int minutes, int seconds)
		{
				// Boundaries are exclusive: exactly 20 s leaves endScore unchanged from its
				// previous value (1200 at start), and 45 s gives 1200-200 = 1000.
				int totalTime = minutes * 60 + seconds;

				if (totalTime < 20) {
						endScore = maximumScore;
				}
				// Checks run in rising order and each overwrites the last, so the highest band
				// reached wins; the minimum is maximumScore-800.
				if (totalTime > 20) {
						endScore = maximumScore - (100);
				}
				if (totalTime > 40) {
						endScore = maximumScore - (200);
				}
				if (totalTime > 50) {
						endScore = maximumScore - (300);
				}
				if (totalTime > 60) {
						endScore = maximumScore - (400);
				}
				if (totalTime > 70) {
						endScore = maximumScore - (500);
				}
				if (totalTime > 90) {
						endScore = maximumScore - (600);
				}
				if (totalTime > 100) {
						endScore = maximumScore - (700);
				}
				if (totalTime > 110) {
						endScore = maximumScore - (800);
				}
		}

		//where control is passed to user
		public void startTimer ()
		{

				// Only the first call stamps startTime; later calls until stopTimer are ignored.
				if (beginTimer) {
						return;
				}

				//making begintimer to true
				beginTimer = true;
				//setting users wanted time ...to calculate following will take udpate updategui time
				startTime = Time.time;
		}

		public void stopTimer ()
		{
				beginTimer = false;
		}


		//loading next level
		public void nextLevel ()
		{
				Application.LoadLevel (Application.loadedLevel + 1);
		}

		public void skipnextLevel ()
		{
				// Marks this scene as skipped under its own name before loading the next build
				// index.
				PlayerPrefs.SetInt (Application.loadedLevelName, 1);
				Application.LoadLevel (Application.loadedLevel + 1);
		}

		//To skip levels
		public void skipLevel ()
		{
				// Only when fewer than two skips are recorded is the ad prompt shown; this class
				// never writes that key.
				if (PlayerPrefs.GetInt ("skipLevel", 0) < 2) {
						gameComplete.SetActive (false);
						finalScore.gameObject.SetActive (false);
						finalTime.gameObject.SetActive (false);
						bestScore.gameObject.SetActive (false);
						gameover_AdLoad.SetActive (false);
						gameover_NoAdLoad.SetActive (false);
						watchAd.SetActive (true);

				} else {
						Debug.Log ("Timing Remaining Dialog...");
				}

		}

		public void skipLevelNo ()
		{
				watchAd.SetActive (false);
				finalScore.gameObject.SetActive (true);
				finalTime.gameObject.SetActive (true);
				bestScore.gameObject.SetActive (true);
				gameover_AdLoad.SetActive (false);
				gameover_NoAdLoad.SetActive (true);

		}

		public void skipLevelYes ()
		{
				//rewarded video; its reward opens the skip dialog
				jo.Call ("mLoadRewarVideoAds", true, "scence");
		}

		//implement only ad is loaded
		public void HandleRewardBasedVideoLoaded (object sender, EventArgs args)
		{
				isAdLoad = true;
				MonoBehaviour.print ("HandleRewardBasedVideoLoaded event received......(SceneController....)");
		}

		//implemnt when ad is not loaded
		public void HandleRewardBasedVideoFailedToLoad (object sender, EventArgs args)
		{
	
				MonoBehaviour.print ("HandleRewardBasedVideoFailedToLoad event received with message: " + args);
				isadNotLoad = true;
		}

		public void HandleRewardBasedVideoOpened (object sender, EventArgs args)
		{
		
				MonoBehaviour.print ("HandleRewardBasedVideoOpened event received");
		}

		public void HandleRewardBasedVideoStarted (object sender, EventArgs args)
		{
		
				MonoBehaviour.print ("HandleRewardBasedVideoStarted event received");
		}

		/// <summary>
		/// A close after a reward leaves isClosed false so the skip dialog, not the no-ad panel,
		/// follows.
		/// </summary>
		public void HandleRewardBasedVideoClosed (object sender, EventArgs args)
		{
				//for after skiplevel dialog....
				if (isRewarded == false) {
						isClosed = true;
				}
	
				MonoBehaviour.print ("HandleRewardBasedVideoClosed event received...." + isRewarded);
		}

		//implement when ddad is reward....
		public void HandleRewardBasedVideoRewarded (object sender, EventArgs args)
		{
				isRewarded = true;
		}

		//exit when timing....
		public void HandleRewardBasedVideoLeftApplication (object sender, EventArgs args)
		{
				MonoBehaviour.print ("HandleRewardBasedVideoLeftApplication event received");
		}

		//to show if skip level is <2
		private void skiplevel1 ()
		{
				skipLevelDialog.SetActive (true);
		}

		//sending info to andriod.......
		public void getDoubleGold ()
		{
				//invoke in andriod studio i.e android bridge...
				jo.Call ("mLoadRewarVideoAds", true, "scence");
		}

		//update score it bonus given to score Keeper....
		public void getDoubleGoldCall ()
		{
				int scoretoaddtotal = scoreKeeper.getScore ();
				// Passes the current saved score back as the bonus amount, with 0 for the second
				// argument.
				scoreKeeper.updateTotalScore (scoretoaddtotal, 0);//from bonus = 0 --> to touch values

		}
	
}
