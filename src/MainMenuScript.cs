using System.Collections;
using System.Collections.Generic;
using UnityEngine;							//importing unity engine library - mandatory for Unity3D code
using UnityEngine.SceneManagement;			//importing scene managemnet library - mandatory for Unity3D code
using UnityEngine.UI;						//importing uinity ui libarary - mandatory for Unity3D UI objects like - buttons, panels

public class MainMenuScript : MonoBehaviour				//inheriting MainMenuScript from MonoBehaviour - mandatory for Unity3D code
{
    public GameObject soundOnOff;			//in-game button that managess sound on/off feature of the game
    public GameObject play;					//in-game button that navigates the player to level select menu
    public GameObject bikeSelect;			//in-game button that navigates the play to bike select menu
    public GameObject back;					//in-game button that navigates the player to previous menu from current menu
    public GameObject bikeSelectMenu;		//in-game bike selection menu
    public GameObject totalPoints;			//in-game object that shows player's current total points
    public ScoreKeeperScript scoreKeeper;	//in-game score keeper script object
    public Text TotalPointsText;			//text where showing total points for the player
    public Toggle soundOnOffToggle;			//toggle switcher representing sound on/off feature
    public GameObject chapterSelect;        //chapter menu
    public GameObject levelSelectChapter1;      //level select menu
    public GameObject levelSelectChapter2;      //level select menu
    public string appSecret;                //Application's secret key
    public AudioClip btnSound;              //Audio clip for button click sound effect
    public AudioSource src;                 //Audio source used to play 
	AndroidJavaObject pluginObject; //unity MainActivity的安卓原生对象

    public AndroidJavaObject jo;
	private int soundOnOrOff = 1;			//integer representing sound on/off value. 1 = on & 0 = off
	bool IsTiming ;
	float CountDown ;//退出回调计数
    public bool hideAds;
    public bool hideInterstitialAds;

    public AndroidJavaClass jc;
    void Awake()
    {
    }
    void Start()							//Unity3D method where all object initialisation code goes in. this method gets called once in the start of a game frame.
    {
        StartCoroutine(showBannerAd());
        src = gameObject.GetComponent<AudioSource>();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;			//setting screen sleep timeout and Unity's own screen sleep time out as per player's choice
        adsSwitch();//开启广告
        adsInterstitialSwitch();
        // Each name must match an active object in the scene, because GameObject.Find does not
        // return inactive objects.
        string[] adsButtons = new string[] { "freeGold" };
        // Must run after adsSwitch, since it reads the hideAds value set there.
        adsButtonSwitch(adsButtons);
        // Until this runs jo is null, so ExitDetection throws if Escape is pressed before Start
        // has finished.
        initUnity2Android();
    }
    IEnumerator showBannerAd()
    {
        yield return new WaitForSeconds(0.1f);
        
    }
    public bool adsSwitch()
    {
        //开启广告时间
        System.DateTime d1 = System.Convert.ToDateTime("2019-03-05 00:00:00");
        // Compares clock ticks in minutes; any positive difference means the start date has passed
        // and ads are shown.
        System.TimeSpan timeSpan = new System.TimeSpan(d1.Ticks);
        System.DateTime now = System.DateTime.Now;
        System.TimeSpan t1 = new System.TimeSpan(now.Ticks);
        double str = t1.Subtract(timeSpan).TotalMinutes;
        if (str > 0)
        {
            hideAds = false;
            
        }
        else
        {
            hideAds = true;
            //隐藏按钮广告
        }

        return hideAds;
    }
    //根据广告开关显示或隐藏免费金币按钮
    public void adsButtonSwitch(string[] stringArray)
    {
        for (int i = 0; i < stringArray.Length; i++)
        {
            string buttonName = stringArray[i];
            // Also needs an active object named "acquireFreeGoldText" with a Button component,
            // found again on each pass of the loop.
            freeGoldBtn = GameObject.Find(buttonName).GetComponent<Button>();
            acquireFreeGoldText = GameObject.Find("acquireFreeGoldText").GetComponent<Button>();
            acquireFreeGoldText.gameObject.SetActive(false);
            if (hideAds)
            {
                freeGoldBtn.gameObject.SetActive(false);
            }
            else
            {
                freeGoldBtn.gameObject.SetActive(true);
            }
        }
    }
    public bool adsInterstitialSwitch()
    {
        //开启插屏广告时间
        System.DateTime d1 = System.Convert.ToDateTime("2019-05-03 16:00:00");
        System.TimeSpan timeSpan = new System.TimeSpan(d1.Ticks);
        System.TimeSpan t1 = new System.TimeSpan(System.DateTime.Now.Ticks);
        // Same date test as adsSwitch but with its own start date, for interstitial ads.
        if (t1.Subtract(timeSpan).TotalMinutes > 0)
        {
            hideInterstitialAds = false;
        }
        else
        {
            hideInterstitialAds = true;
        }
        return hideInterstitialAds;
    }
    public void initUnity2Android()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    //免费金币按钮
    public Button freeGoldBtn;
    public Button acquireFreeGoldText;
	void Update()							//Unity3D method where all object updation code goes in. this method gets called as in when the object in the game screen is updated.
    {
        // Read every frame so the toggle and audio follow the saved preference; the default 1
        // means sound on.
        if (PlayerPrefs.GetInt("soundOnOff", 1) == 1)		//if sound on off value is 1
		{
			soundOnOffToggle.isOn = true;					//set toogle switch ON
            this.gameObject.GetComponent<AudioSource>().enabled = true;
        }
		else												//if its not, set different value and disable all sound sources
		{
			soundOnOffToggle.isOn = false;
            this.gameObject.GetComponent<AudioSource>().enabled = false;
		}
		TotalPointsText.text = "总分: " + scoreKeeper.getTotalScore();		//updating total score to player
        ExitDetection();
	}
    private void ExitDetection()//退出时间检测
    {
        // First Escape starts a two second window and a second Escape inside it asks the Activity
        // to exit.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Zero marks that no window is open, so a first press at exactly Time.time 0 would not
            // open one.
            if (CountDown == 0) 
            {
                CountDown = Time.time;
                IsTiming = true;
            }
            else
            {
                jo.Call("onExit");
            }
        }
        // When the window ends the count resets, so the next Escape opens a new window again.
        if (IsTiming && Time.time - CountDown > 2)//大于两秒回调归零等待下次调用
        {
            CountDown = 0;
            IsTiming = false;
        }
    }
    public void bikeSelectAction()					//this method gets called when users clicks on bike select buttin on the main menu
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call<string>("showChap", 0);
        src.PlayOneShot(btnSound, 1);
        bikeSelectMenu.SetActive(true);				//show bike select menu
		back.SetActive(true);						//show back button
		totalPoints.SetActive(true);				//show total points for the player
		TotalPointsText.text = "总分: " + scoreKeeper.getTotalScore();	//update current total score of player
		//to hide others object
		play.SetActive(false);
		bikeSelect.SetActive(false);
		soundOnOff.SetActive(false);
	}
	public void goToMainMenu()						//this method gets called when users clicks on back button on the main menu
	{
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call<string>("showChap", 0);
        src.PlayOneShot(btnSound, 1);
        bikeSelectMenu.SetActive(false);
		back.SetActive(false);
		totalPoints.SetActive(false);
        chapterSelect.SetActive(false);
        levelSelectChapter1.SetActive(false);
        levelSelectChapter2.SetActive(false);
        play.SetActive(true);
		bikeSelect.SetActive(true);
		soundOnOff.SetActive(true);
	}

	public void soundOnOffAction()					//this method gets called when users clicks on sound on/off toggle button on the main menu
	{
		src.PlayOneShot(btnSound, 1);
		if (soundOnOffToggle.isOn) 					//checking if the value of the toogle button
		{
			soundOnOrOff = 1;
			PlayerPrefs.SetInt ("soundOnOff", soundOnOrOff); //store the value of toggle as integer in persistent storage
		}
		else
		{
			soundOnOrOff = 0;							//storing the value of toggle as integer in persistent storage
			PlayerPrefs.SetInt ("soundOnOff", soundOnOrOff);
		}
	}

	public void playAction()							//this method gets called when user clicks on the play button on the main menu
	{
		src.PlayOneShot (btnSound, 1);
		bikeSelectMenu.SetActive (false);				//hide bike select menu for the user
        back.SetActive(true);							//show back button to the user
		totalPoints.SetActive (false);					//hide total points for the user
        chapterSelect.SetActive(true);
        levelSelectChapter1.SetActive(false);
        //to hide others object 
        play.SetActive (false);
		bikeSelect.SetActive (false);
		soundOnOff.SetActive (false);
	}
    public void chapterSelectAction(int chapterNo)
    {
        src.PlayOneShot(btnSound, 1);
        chapterSelect.SetActive(false);
        if (chapterNo == 1)
        {
            levelSelectChapter1.SetActive(true);
        }
        if(chapterNo == 2)
        {
            levelSelectChapter2.SetActive(true);
        }
    }
    //获得免费金币
    public void getFreeGold()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The 500 points come with getFreeGoldCall, once the Android side has shown the video.
        jo.Call<string>("showReward", 0);
    }
    //安卓端回调获得免费金币
    public void getFreeGoldCall(string str)
    {
        // Called from Android by name; passing old score 0 only adds to the total without
        // replacing any level score.
        scoreKeeper.updateTotalScore(500, 0);
    }
}
