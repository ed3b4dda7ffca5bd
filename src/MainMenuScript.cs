/*
 * Drives the main menu: it seeds or restores saved settings in PlayerPrefs, shows the saved
 * totals, and handles the UI button callbacks. The chosen game reaches later scenes only through
 * PlayerPrefs. QuickMode or BetMode writes GameType, and SelectBet writes RaceBet. startgame then
 * reads GameType and loads scene 2, 3 or 4 after seven seconds. Several panels share the main
 * camera's Blur component, which is switched on when they open and off when they close. Closing a
 * panel fires an Animator Hide first and deactivates it later through Invoke.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;
 

 
public class MainMenuScript : MonoBehaviour
{
	//////////////////////score and coins//////////////////////////
	public Text totalScoreiPad                                         ;
	public Text totalCoinsiPad                                         ;
	public Text totalScoreiPhone                                       ;
	public Text totalCoinsiPhone                                       ;
	////////////////////////////////////////////////////////////////
	
	
	//////////////////////ObjectArrow////////////////////////////
	public GameObject MainCamera                                       ;
	public GameObject mainmenu                                         ;
	public GameObject quitpanel                                        ;
	public GameObject settingpanel                                     ;
	public GameObject ButtonPressSound                                 ;
	public GameObject SliderSound                                      ;
	public GameObject ToggleSound                                      ;
	public GameObject loadingpanel                                     ;
	public GameObject LoadingRabbit                                    ;
	public GameObject TiltNormal                                       ;
	public GameObject TouchNormal                                      ;
	public GameObject TiltSelected                                     ;
	public GameObject TouchSelected                                    ;
	public GameObject GamepadNormal                                    ;
	public GameObject GamepadSelected                                  ;
	public GameObject GameTitle                                        ;
	/// <summary>
	/// Positions the quit panel slides toward in Update, one for showing and one for hiding.
	/// </summary>
	public GameObject QuitPanalShowTarget                              ;
	public GameObject QuitPanalHideTarget                              ;
	public GameObject BetPopup                                         ;
	public GameObject ComingSoonPopup                                  ;
	public GameObject PlayButton                                       ;
	public GameObject RacingModule                                     ;
	public GameObject HuntingModule                                    ;
	public GameObject HuntingRaceModule                                ;
	public GameObject DefaultImage                                     ;
	public GameObject RacingImage                                      ;
	public GameObject HuntingImage                                     ;
	public GameObject HuntingRaceImage                                 ;
	/// <summary>
	/// Per-module bet panels: BetMode shows one, and GameModules or QuickMode hides it again.
	/// </summary>
	public GameObject RacingBets                                       ;
	public GameObject HuntingBets                                      ;
	public GameObject HuntingRaceBets                                  ;
	public Toggle gamesound                                            ;
	public Toggle bgmusic                                              ;
	/// <summary>
	/// These three toggles stand for quality levels 2, 3 and 4, as set by gameQuality and restored
	/// in Start.
	/// </summary>
	public Toggle simple                                               ;
	public Toggle good                                                 ;
	public Toggle fantastic                                            ;
	public Toggle AutoAttack                                           ;
	public Toggle ManualAttack                                         ;
	public Slider senstivity                                           ;
	//////////////////////////////////////////////////////////////
	
	
	private bool ShowQuitPanal                                         ;
	private bool HideQuitPanal                                         ;
	
	private bool play                                                  ;

    void Awake()
    {
		// A single space matches none of the GameType values startgame tests, so Play does nothing
		// until QuickMode or BetMode stores a real type.
		PlayerPrefs.SetString ("GameType" , " ");
		PlayerPrefs.SetString ("GameModule" , " ");
		// Any device model containing iPad uses the iPad text pair, and every other device uses
		// the iPhone pair; Update writes into the same pair each frame.
		if (SystemInfo.deviceModel.Contains ("iPad")) 
		{
			totalCoinsiPad.gameObject.SetActive (true)   ;
			totalScoreiPad.gameObject.SetActive (true)   ;
		} 
		else
		{
			totalCoinsiPhone.gameObject.SetActive (true) ;
			totalScoreiPhone.gameObject.SetActive (true) ;
		}
	}
    
	void Start ()
	{
		
		// The banner is requested only when a network is reachable; startgame hides it under the
		// same check.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Debug.Log("Internet Available");
			AdsManager.instance.ShowBanner() ;
		}
		MainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	
		// Clears any stake left from an earlier visit, so a game started without choosing a bet
		// carries no stake.
		PlayerPrefs.SetInt ("RaceBet",0);
		
		
		
		// On first launch, defaults are written for every key the menu reads. The widgets are not
		// synced in this branch, so on that run they keep their scene values.
		if(PlayerPrefs.HasKey("FirstTime") == false)
		{
			PlayerPrefs.SetInt ("FirstTime",1);
			PlayerPrefs.SetFloat ("DalmatianSpeed",6f);
			PlayerPrefs.SetFloat ("CurrentDogSpeed",6f);
			PlayerPrefs.SetInt ("Sound",1);
			PlayerPrefs.SetInt ("Music",1);
			PlayerPrefs.SetInt ("LevelScore",0);
			PlayerPrefs.SetInt ("TotalScore",0);
			PlayerPrefs.SetInt ("TotalCoins",0);
			PlayerPrefs.SetString("Controller","tilt");
			PlayerPrefs.SetInt ("CurrentDog",0);
			PlayerPrefs.SetInt ("PlayerDogs",0);
			PlayerPrefs.SetFloat("Senstivity",0.5f);
			PlayerPrefs.SetInt ("GameQuality",2);
			PlayerPrefs.SetInt ("UpgradeValue1",0);
			PlayerPrefs.SetInt ("UpgradeValue2",0);
			PlayerPrefs.SetInt ("UpgradeValue3",0);
			PlayerPrefs.SetInt ("UpgradeValue4",0);
			PlayerPrefs.SetInt ("UpgradeValue5",0);
			PlayerPrefs.SetInt ("UpgradeValue6",0);
			PlayerPrefs.SetInt ("UpgradeValue7",0);
			PlayerPrefs.SetInt ("AutoAttack",0);
			PlayerPrefs.SetInt ("RabbitHuntPlayerDog",0);
		}
		else
		{
			senstivity.value = PlayerPrefs.GetFloat("Senstivity");
			
			// Only 2, 3 and 4 are handled; any other stored value leaves the quality level and
			// toggles unchanged.
			if(PlayerPrefs.GetInt("GameQuality") == 2)
			{
				simple.isOn = true;
				QualitySettings.SetQualityLevel(2);
			}
			else if(PlayerPrefs.GetInt("GameQuality") == 3)
			{
				good.isOn = true;
				QualitySettings.SetQualityLevel(3);
			}
			else if(PlayerPrefs.GetInt("GameQuality") == 4)
			{
				fantastic.isOn = true;
				QualitySettings.SetQualityLevel(4);
			}
		
			if(PlayerPrefs.GetInt ("Sound") == 1)
			{
				gamesound.isOn = true;
			}
			else if(PlayerPrefs.GetInt ("Sound") == 0)
			{
				gamesound.isOn = false;
			}
			
			if(PlayerPrefs.GetInt ("Music") == 1)
			{
				bgmusic.isOn = true;
			}
			else if(PlayerPrefs.GetInt ("Music") == 0)
			{
				bgmusic.isOn = false;
			}			
			
			// A stored 1 turns on the auto toggle and a 0 turns on the manual one.
			if(PlayerPrefs.GetInt ("AutoAttack") == 1)
			{
				AutoAttack.isOn = true;
			}
			else if(PlayerPrefs.GetInt ("AutoAttack") == 0)
			{
				ManualAttack.isOn= true;
			}
			
			// The comparison is exact and case-sensitive, so it must match the strings
			// ChangeController writes: tilt, Touch or Gamepad.
			if(PlayerPrefs.GetString ("Controller") == "tilt")
			{
				TiltSelected.SetActive(true);
				TiltNormal.SetActive(false);
				TouchSelected.SetActive(false);
				TouchNormal.SetActive(true);
				GamepadNormal.SetActive(true);
				GamepadSelected.SetActive(false);
			}
			else if(PlayerPrefs.GetString ("Controller") == "Touch")
			{
				TiltSelected.SetActive(false);
				TiltNormal.SetActive(true);
				TouchSelected.SetActive(true);
				TouchNormal.SetActive(false);
				GamepadNormal.SetActive(true);
				GamepadSelected.SetActive(false);
			}
			else if(PlayerPrefs.GetString ("Controller") == "Gamepad")
			{
				TiltSelected.SetActive(false);
				TiltNormal.SetActive(true);
				TouchSelected.SetActive(false);
				TouchNormal.SetActive(true);
				GamepadNormal.SetActive(false);
				GamepadSelected.SetActive(true);
			}
		}
	}

	void Update ()
	{
		if (SystemInfo.deviceModel.Contains ("iPad")) 
		{
			totalCoinsiPad.text  = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			totalScoreiPad.text  = PlayerPrefs.GetInt ("TotalScore").ToString ();
		}
		else
		{
			totalCoinsiPhone.text  = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			totalScoreiPhone.text  = PlayerPrefs.GetInt ("TotalScore").ToString ();
		}
		
		
		// Escape calls quitgame on each press, even while the quit panel is already shown.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			quitgame();
		}
		
		if(ShowQuitPanal == true)
		{
			// The step is 120 units per frame, not scaled by deltaTime. A panel 600 units away
			// arrives in 5 frames. ShowQuitPanal stays true afterwards, so the panel stays pinned
			// to the target.
			quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position,QuitPanalShowTarget.transform.position,120f);
		}
		else if(HideQuitPanal == true)
		{
		    quitpanel.transform.position = Vector3.MoveTowards(quitpanel.transform.position,QuitPanalHideTarget.transform.position,120f);
			// Only y is compared, so the panel is deactivated once it reaches the hide height,
			// whatever its x.
			if(quitpanel.transform.position.y == QuitPanalHideTarget.transform.position.y)
			{
				quitpanel.SetActive(false);
			}
		}

	}
		
	/// <summary>
	/// Each Play*Sound method spawns a copy of its sound prefab and destroys it after its clip's
	/// length. It does nothing unless Sound is 1, and the prefab needs an AudioSource with a clip.
	/// </summary>
	private void PlaySliderSound()
	{
		if(PlayerPrefs.GetInt ("Sound") == 1)
		{
			var x = Instantiate(SliderSound, transform.position, transform.rotation);
			Destroy(x,x.transform.GetComponent<AudioSource>().clip.length);
		}
	}
	
	private void PlayButtonPressSound()
	{
		if(PlayerPrefs.GetInt ("Sound") == 1)
		{
			var x = Instantiate(ButtonPressSound, transform.position, transform.rotation);
			Destroy(x,x.transform.GetComponent<AudioSource>().clip.length);
		}
	}
	
	private void PlayToggleSound()
	{
		if(PlayerPrefs.GetInt ("Sound") == 1)
		{
			var x = Instantiate(ToggleSound, transform.position, transform.rotation);
			Destroy(x,x.transform.GetComponent<AudioSource>().clip.length);
		}
	}
	
	/// <summary>
	/// When sound is turned on, Sound is stored before the click so the click is heard. When it is
	/// turned off, the click plays before Sound becomes 0, so it is still heard.
	/// </summary>
	public void gameSoundToggle()
	{
		if(gamesound.isOn)
		{
			PlayerPrefs.SetInt("Sound",1);
			PlayToggleSound();
		}
		else if(!gamesound.isOn)
		{
			PlayToggleSound();
			PlayerPrefs.SetInt ("Sound",0);
		}
	}
	
	/// <summary>
	/// Music is switched by enabling or disabling the AudioSource on this same object.
	/// </summary>
	public void bgmusicToggle()
    {
		if(bgmusic.isOn) 
		{ 
			PlayerPrefs.SetInt("Music",1);
			GetComponent<AudioSource>().enabled = true;
		} 
        else if(!bgmusic.isOn) 
		{ 
			PlayerPrefs.SetInt("Music",0);
		    GetComponent<AudioSource>().enabled = false;
		} 
    }

	/// <summary>
	/// Option 1 stores AutoAttack 1, option 2 stores 0, and any other value does nothing.
	/// </summary>
	public void AutoAttackToggle(int i)
	{
		switch(i)
		{
			case 1:
				PlayerPrefs.SetInt ("AutoAttack",1);
				PlayToggleSound();
				break;
			case 2:
				PlayerPrefs.SetInt("AutoAttack",0);
				PlayToggleSound();
				break;
		}	
	}
		
	/// <summary>
	/// Opens the quit panel with the camera blurred and the title hidden; the slide itself happens
	/// in Update.
	/// </summary>
	public void quitgame()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			AdsManager.instance.ShowAd(AdSets.AdSet1);
		}
		PlaySliderSound();
		Debug.Log ("Interstitial Ad Quit Game");
		MainCamera.GetComponent<Blur>().enabled = true;
		ShowQuitPanal = true;
		HideQuitPanal = false;
		GameTitle.SetActive(false);
		quitpanel.SetActive(true);
	}

	public void yes()
	{
		PlayButtonPressSound();
		Application.Quit();
	}

    /// <summary>
    /// The panel is not deactivated here; Update does that once it reaches the hide target.
    /// </summary>
    public void no()
	{
		PlaySliderSound();
		ShowQuitPanal = false;
		HideQuitPanal = true;
		GameTitle.SetActive(true);
		MainCamera.GetComponent<Blur>().enabled = false;
	}
	
	/// <summary>
	/// Each pair of game types loads its scene after seven seconds behind the loading panel, and
	/// the Invoke strings must match the private loader names. If GameType is still blank, only the
	/// click plays and the banner is hidden.
	/// </summary>
	public void startgame()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			AdsManager.instance.HideBanner();
		}
		
		PlayButtonPressSound();
		if(PlayerPrefs.GetString("GameType") == "QuickRace" || PlayerPrefs.GetString("GameType") == "BetRace")
		{
			loadingpanel.SetActive(true);
			// The loading rabbit is hidden only for racing; the other two modes leave it as it is.
			LoadingRabbit.SetActive(false);
			Invoke("LoadRacingScene",7);
		}
		else if(PlayerPrefs.GetString("GameType") == "QuickHunting" || PlayerPrefs.GetString("GameType") == "BetHunting")
		{
			loadingpanel.SetActive(true);
		    Invoke("LoadHuntingScene",7);		
		}
		else if(PlayerPrefs.GetString("GameType") == "QuickHuntingRace" || PlayerPrefs.GetString("GameType") == "BetHuntingRace")
		{
			loadingpanel.SetActive(true);
		    Invoke("LoadHuntingRaceScene",7);		
		}
	}
    
	/// <summary>
	/// Options 1, 2 and 3 show the racing, hunting or hunting-race module with its image and hide
	/// the other two. They also hide that module's bets and the Play button, so a quick or bet mode
	/// must be picked next.
	/// </summary>
	public void GameModules(int i)
	{
		PlayButtonPressSound();
		
		switch (i)
		{
			case 1:
			DefaultImage.SetActive(false);
			RacingImage.SetActive(true);
			RacingModule.SetActive(true);
			HuntingImage.SetActive(false);
			HuntingModule.SetActive(false);
			HuntingRaceImage.SetActive(false);
			HuntingRaceModule.SetActive(false);
			RacingBets.SetActive(false);
			PlayButton.SetActive(false);
			break;
			
			case 2:
			DefaultImage.SetActive(false);
			RacingImage.SetActive(false);
			RacingModule.SetActive(false);
			HuntingImage.SetActive(true);
			HuntingModule.SetActive(true);
			HuntingRaceImage.SetActive(false);
			HuntingRaceModule.SetActive(false);
			HuntingBets.SetActive(false);
			PlayButton.SetActive(false);
			break;
			
			case 3:
			DefaultImage.SetActive(false);
			RacingImage.SetActive(false);
			RacingModule.SetActive(false);
			HuntingImage.SetActive(false);
			HuntingModule.SetActive(false);
			HuntingRaceImage.SetActive(true);
			HuntingRaceModule.SetActive(true);
			HuntingRaceBets.SetActive(false);
			PlayButton.SetActive(false);
			break;
		}
	}
	
	/// <summary>
	/// Quick modes carry no stake, so RaceBet is zeroed before the type is stored. Play is shown at
	/// once.
	/// </summary>
	public void QuickMode(int i)
	{
		PlayButtonPressSound();
		PlayerPrefs.SetInt ("RaceBet",0);
		
		switch (i)
		{
			case 1:
			PlayerPrefs.SetString ("GameType" , "QuickRace");
			PlayButton.SetActive(true);
    		RacingBets.SetActive(false);
			break;
			
			case 2:
		    PlayerPrefs.SetString ("GameType" , "QuickHunting");
			PlayButton.SetActive(true);
		    HuntingBets.SetActive(false);
			break;
			
			case 3:
		    PlayerPrefs.SetString ("GameType" , "QuickHuntingRace");
			PlayButton.SetActive(true);
		    HuntingRaceBets.SetActive(false);
			break;
		}
	}
	
	/// <summary>
	/// Play stays hidden until SelectBet accepts a stake for this bet type.
	/// </summary>
	public void BetMode(int i)
	{
		PlayButtonPressSound();
		
		switch (i)
		{
			case 1:
			PlayerPrefs.SetString ("GameType" , "BetRace");
			RacingBets.SetActive(true);
			PlayButton.SetActive(false);
			break;
			
			case 2:
			PlayerPrefs.SetString ("GameType" , "BetHunting");
			HuntingBets.SetActive(true);
			PlayButton.SetActive(false);
			break;
		
			case 3:
			PlayerPrefs.SetString ("GameType" , "BetHuntingRace");
			HuntingRaceBets.SetActive(true);
			PlayButton.SetActive(false);
			break;
		}
	}
	
	/// <summary>
	/// The Hide trigger starts the close animation, and deactivation and unblurring wait 0.5 s so
	/// it can play.
	/// </summary>
	public void CloseBetPopUp()
	{
		BetPopup.GetComponent<Animator>().SetTrigger("Hide");
		PlaySliderSound();
		Invoke("HideBetPopup",0.5f);
	}

	public void CloseComingSoonPopup()
	{
		ComingSoonPopup.GetComponent<Animator>().SetTrigger("Hide");
		PlaySliderSound();
		Invoke("HideComingSoonPopup",0.5f);
	}

	private void HideBetPopup()
	{
		BetPopup.SetActive(false); 
		MainCamera.GetComponent<Blur>().enabled = false;
	}
	
	private void HideComingSoonPopup()
	{
		ComingSoonPopup.SetActive(false);
		MainCamera.GetComponent<Blur>().enabled = false;
	}

	/// <summary>
	/// Options 1 to 5 stake 50, 100, 250, 500 and 1000. A stake is stored only if TotalCoins covers
	/// it, and coins are not deducted here. With 120 coins, option 2 stores 100 and shows Play.
	/// Option 3 instead hides Play and opens BetPopup over a blurred camera.
	/// </summary>
	public void SelectBet(int i)
	{
		switch(i)
		{
            case 1: 
		if(PlayerPrefs.GetInt("TotalCoins") >= 50)
		{
			PlayButtonPressSound();
			PlayerPrefs.SetInt ("RaceBet",50);
			PlayButton.SetActive(true);
        }
		else
		{
			PlaySliderSound();
	        PlayButton.SetActive(false);
			MainCamera.GetComponent<Blur>().enabled = true;
			BetPopup.SetActive(true);
		}
		break;
		
		
		case 2: 
		if(PlayerPrefs.GetInt("TotalCoins") >= 100)
		{
			PlayButtonPressSound();
			PlayerPrefs.SetInt ("RaceBet",100);
			PlayButton.SetActive(true);
        }
		else
		{
			PlaySliderSound();
	        PlayButton.SetActive(false);
			MainCamera.GetComponent<Blur>().enabled = true;
			BetPopup.SetActive(true);
		}
		break;
		
		
		case 3: 
		if(PlayerPrefs.GetInt("TotalCoins") >= 250)
		{
			PlayButtonPressSound();
			PlayerPrefs.SetInt ("RaceBet",250);
			PlayButton.SetActive(true);
        }
		else
		{
			PlaySliderSound();
	        PlayButton.SetActive(false);
			MainCamera.GetComponent<Blur>().enabled = true;
			BetPopup.SetActive(true);
		}
		break;
		
		
		case 4: 
		if(PlayerPrefs.GetInt("TotalCoins") >= 500)
		{
			PlayButtonPressSound();
			PlayerPrefs.SetInt ("RaceBet",500);
			PlayButton.SetActive(true);
        }
		else
		{
			PlaySliderSound();
	        PlayButton.SetActive(false);
			MainCamera.GetComponent<Blur>().enabled = true;
			BetPopup.SetActive(true);
		}
		break;
		
		
		case 5: 
		if(PlayerPrefs.GetInt("TotalCoins") >= 1000)
		{
			PlayButtonPressSound();
			PlayerPrefs.SetInt ("RaceBet",1000);
			PlayButton.SetActive(true);
        }
		else
		{
			PlaySliderSound();
	        PlayButton.SetActive(false);
			MainCamera.GetComponent<Blur>().enabled = true;
			BetPopup.SetActive(true);
		}
		break;		
		
		
		}
		
	}
	
	/// <summary>
	/// Build indices 2, 3 and 4 hold the racing, hunting and hunting-race scenes, so the build
	/// scene list has to keep that order.
	/// </summary>
	private void LoadRacingScene()
	{
		SceneManager.LoadScene (2);
	}
	
	private void LoadHuntingScene()
	{
		SceneManager.LoadScene (3);
	}
	
	private void LoadHuntingRaceScene()
	{
		SceneManager.LoadScene (4);
	}
	
	/// <summary>
	/// Only option 1, the settings panel, is handled; HideSetting runs one second later so the Hide
	/// animation can play first.
	/// </summary>
	public void back(int i)
	{
         switch(i)
		 {		
	         case 1:
			 settingpanel.GetComponent<Animator>().SetBool("Hide",true);
	         PlaySliderSound();
			 Invoke("HideSetting",1f);
	         break;
		 }
	}
	
	private void HideSetting()
	{
		 MainCamera.GetComponent<Blur>().enabled = false;
		 settingpanel.SetActive(false);
		 GameTitle.SetActive(true);
	}
	
	/// <summary>
	/// The ad shows only with a network and AdsManager.datePassed set; the scene at build index 1
	/// loads either way.
	/// </summary>
	public void InAppStore()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
		{
			AdsManager.instance.ShowAd(AdSets.AdSet4);
		}
		
		Debug.Log ("Interstitial Ad Dog Selection");
		PlayButtonPressSound();
		SceneManager.LoadScene (1);
	}
	
	/// <summary>
	/// All three module panels are hidden before the settings panel is shown over the blurred
	/// camera.
	/// </summary>
	public void setting()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable && AdsManager.datePassed)
		{
			AdsManager.instance.ShowAd(AdSets.AdSet4);
		}
		
		PlaySliderSound();
		Debug.Log ("Interstitial Ad Setting");
	    MainCamera.GetComponent<Blur>().enabled = true;
	    RacingModule.SetActive(false);
	    HuntingModule.SetActive(false);
	    HuntingRaceModule.SetActive(false);
	    settingpanel.SetActive(true);
		GameTitle.SetActive(false);
	}
	
	/// <summary>
	/// Options 1, 2 and 3 map to quality levels 2, 3 and 4. The level is applied now and stored for
	/// Start to restore.
	/// </summary>
	public void gameQuality(int i)
	{
		switch(i)
		{
			case 1:
			 QualitySettings.SetQualityLevel(2);
			 PlayerPrefs.SetInt("GameQuality",2);
			PlayToggleSound();
			break;
			
			case 2:
			 QualitySettings.SetQualityLevel(3);
			 PlayerPrefs.SetInt("GameQuality",3);
			PlayToggleSound();
			break;
			
			case 3:
			 QualitySettings.SetQualityLevel(4);
			 PlayerPrefs.SetInt("GameQuality",4);
			PlayToggleSound();
			break;
		}
	}
	
	/// <summary>
	/// Each option shows the selected image for one scheme and the normal images for the other two.
	/// It then stores the scheme string that Start compares against.
	/// </summary>
	public void ChangeController(int i)
	{
		PlayButtonPressSound();
		switch(i)
		{
			case 1:
			TiltSelected.SetActive(true);
		    TiltNormal.SetActive(false);
		    TouchSelected.SetActive(false);
		    TouchNormal.SetActive(true);
			GamepadNormal.SetActive(true);
			GamepadSelected.SetActive(false);
		    PlayerPrefs.SetString("Controller","tilt");
			break;
			
			case 2:
			TiltSelected.SetActive(false);
		    TiltNormal.SetActive(true);
		    TouchSelected.SetActive(true);
		    TouchNormal.SetActive(false);
			GamepadNormal.SetActive(true);
			GamepadSelected.SetActive(false);
		    PlayerPrefs.SetString("Controller","Touch");
			break;
			
			case 3:
			TiltSelected.SetActive(false);
		    TiltNormal.SetActive(true);
		    TouchSelected.SetActive(false);
		    TouchNormal.SetActive(true);
			GamepadNormal.SetActive(false);
			GamepadSelected.SetActive(true);
		    PlayerPrefs.SetString("Controller","Gamepad");
			break;
		}
	}
	
	/// <summary>
	/// Stores the slider value on every change; Start loads it back on later launches.
	/// </summary>
	public void ChangeSenstivity()
	{
		PlayerPrefs.SetFloat("Senstivity",senstivity.value);
	}
	
	public void moreGames()
	{
		Debug.Log ("More Games");
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}
	
	/// <summary>
	/// VRLink, championship and shop all open the same coming-soon popup over a blurred camera,
	/// which CloseComingSoonPopup closes.
	/// </summary>
	public void VRLink()
	{
		 MainCamera.GetComponent<Blur>().enabled = true;
		 PlaySliderSound();
		 ComingSoonPopup.SetActive(true);
	}

	public void championship()
	{
		 MainCamera.GetComponent<Blur>().enabled = true;
		 PlaySliderSound();
		 ComingSoonPopup.SetActive(true);
	}

	public void shop()
	{
		MainCamera.GetComponent<Blur>().enabled = true;
		PlaySliderSound();
		ComingSoonPopup.SetActive(true);
	}

	
	public void FacebookLink()
	{
		Application.OpenURL (string.Empty);
	}
}
