/*
 * Drives a scene's GUI. Start builds object pools and objects, initializes GUI components and
 * button receivers, and hides all screens; it then opens MENU or, in a mission level, shows the
 * loading screen and opens INTRO. Screen changes go through ProcessState, which finds the target
 * screen and the active one; SwitchFlicker then scales the old screen down before scaling the new
 * one up. Escape maps each screen to its back target, read through the update controller or, while
 * paused on PAUSE, in Update. It also spawns floating texts and runs the fade-out and level load
 * when a mission starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUICS:MonoBehaviour,IUpdate{
	
	//===
	
	public enum GUIState
	{
		ACHIEVEMENTS1,
		ACTION,
		BAY1,
		BAY2,
		DEATH,
		MISSIONS1,
		MISSIONS2,
		OPTIONS,
		PAUSE,
		VICTORY,
		INTRO,
		MENU,
		SOCIAL,
		EXIT,
		NONE,
		
		SPLASH,
		CREDITS,
		ACHIEVEMENTS2,
		IMPRESSUM,
		RESET,
		RATING
	}
	
	//===
	
	GUIScreen mNewActiveScreen;
	
	/// <summary>
	/// Set by RecieveStateEvent from whichever screen is active in the hierarchy, and overwritten
	/// with the new screen, possibly null, once SwitchFlicker finishes.
	/// </summary>
	public GUIScreen mCurrentActiveScreen;
	public List<GUIScreen>mScreens;
	public List<IGUIComponent>mComponents;
	public List<GUIButtonEventReciever>mReciever;
	public List<IGUIPlayerControls>mControls;
	
	//===
	
	public GUIFade fade;
	public GUILoadingScreen loadingScreen;
	public GUIAchievementPopUp achievementPopup;
	public GUIIMPlayerfighterControl playerControl;
	public GUIIGText text;
	
	public AudioClip audioClip;
	public GameObject floatingTextPrefab;
	
	//===

	void Awake()
	{
		// Starts each scene unpaused before anything else is set up.
		GUIIGPause.SetPause(false);
		
		mComponents=InterfaceController.GetInterfaces<IGUIComponent>(gameObject);
		mControls=InterfaceController.GetInterfaces<IGUIPlayerControls>(gameObject);
		
		// The true argument includes inactive screens, which must still be found after setup hides
		// them all.
		mScreens=new List<GUIScreen>(GetComponentsInChildren<GUIScreen>(true));
		mReciever=new List<GUIButtonEventReciever>(GetComponentsInChildren<GUIButtonEventReciever>(true));
		
		playerControl=FindObjectOfType(typeof(GUIIMPlayerfighterControl)) as GUIIMPlayerfighterControl;
		fade=GetComponentInChildren<GUIFade>();
		achievementPopup=GetComponentInChildren<GUIAchievementPopUp>();
		loadingScreen=GetComponentInChildren<GUILoadingScreen>();
		text=GetComponentInChildren<GUIIGText>();
		
		// Must run here, before Start shows or hides the loading screen.
		loadingScreen.InitializeLoadingScreen();
		Singleton.GetDifficulty().SetDifficulty();
		
		Application.targetFrameRate=60;
	}

	void Start()
	{
		Time.timeScale=1.0f;
		
		AddObj();
		
		// Only the scene named Menu takes the menu path; any other scene is a mission, whose info
		// is looked up by casting the level index to Missions.Mission.
		if(Application.loadedLevelName == "Menu")
		{
            DragNDropSlot.slots.Clear();
			
			loadingScreen.HideLoadingScreen();
			
			StartCoroutine(PrepareMenu());
		}
		else
		{
			loadingScreen.ShowLoadingScreen(Singleton.GetGUIIMMissionInfoCS().GetMissionInfo((Missions.Mission)Application.loadedLevel));

			StartCoroutine(PrepareLevel());
		}
	}
	
	public bool IsActive()
	{
		return gameObject.activeInHierarchy;
	}
	
	public void AddObj()
	{
		UpdateController.AddToUpdate(this);
	}
	
	public void UpdateObj()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ProcessBackButton();
		}
	}

	/// <summary>
	/// The update controller updates nothing while paused, so the back key that leaves the PAUSE
	/// screen is read here; the in-game help pauses too, and there the key is not taken.
	/// </summary>
	void Update()
	{
		if(GUIIGPause.Pause && mCurrentActiveScreen!=null && mCurrentActiveScreen.GUIState==GUIState.PAUSE && Input.GetKeyDown(KeyCode.Escape))
		{
			ProcessBackButton();
		}
	}
	
	/// <summary>
	/// Maps the current screen to the one the back key opens. DEATH, INTRO and VICTORY ignore the
	/// key, as do states with no case, such as NONE, SPLASH and RATING. From MENU it opens EXIT.
	/// </summary>
	private void ProcessBackButton()
	{
		if(mCurrentActiveScreen==null)
		{
			return;
		}
		
		switch(mCurrentActiveScreen.GUIState)
		{
			case GUIState.ACHIEVEMENTS1:
				ProcessState(new GUIStateArgs(GUIState.MENU));
				break;
			
			case GUIState.ACHIEVEMENTS2:
				ProcessState(new GUIStateArgs(GUIState.ACHIEVEMENTS1));
				break;
		
			case GUIState.ACTION:
				ProcessState(new GUIStateArgs(GUIState.PAUSE));
				break;
		
			case GUIState.BAY1:
				ProcessState(new GUIStateArgs(GUIState.MENU));
				break;
		
			case GUIState.BAY2:
				ProcessState(new GUIStateArgs(GUIState.BAY1));
				break;
		
			case GUIState.CREDITS:
				ProcessState(new GUIStateArgs(GUIState.SOCIAL));
				break;
		
			case GUIState.DEATH:
				break;
			
			case GUIState.EXIT:
				ProcessState(new GUIStateArgs(GUIState.MENU));
				break;
			
			case GUIState.IMPRESSUM:
				ProcessState(new GUIStateArgs(GUIState.MENU));
				break;
			
			case GUIState.INTRO:
				break;
		
			case GUIState.MENU:
				ProcessState(new GUIStateArgs(GUIState.EXIT));
				break;
		
			case GUIState.MISSIONS1:
				ProcessState(new GUIStateArgs(GUIState.MENU));
				break;
		
			case GUIState.MISSIONS2:
				ProcessState(new GUIStateArgs(GUIState.MISSIONS1));
				break;
		
			case GUIState.OPTIONS:
				ProcessState(new GUIStateArgs(GUIState.MENU));
				break;
		
			case GUIState.PAUSE:
				ProcessState(new GUIStateArgs(GUIState.ACTION));
				break;
		
			case GUIState.RESET:
				ProcessState(new GUIStateArgs(GUIState.MISSIONS1));
				break;
		
			case GUIState.SOCIAL:
				ProcessState(new GUIStateArgs(GUIState.OPTIONS));
				break;
			
			case GUIState.VICTORY:
				break;
			
		}
	}
	
	
	/// <summary>
	/// Order matters: pools are created and awaited before objects initialize, objects are awaited
	/// before GUI components, and screens are hidden only after components have initialized. After
	/// warming shaders it waits four more seconds behind the loading screen, then fades in and
	/// opens INTRO.
	/// </summary>
	IEnumerator PrepareLevel()
	{
		yield return new WaitForSeconds(0.1f);
		
		Singleton.GetObjectPoolCS().CreatePools();
		
        while(!Singleton.GetObjectPoolCS().initialized)
        {
            yield return null;
        }
        
		Singleton.GetObjectController().InitializeObjects();

        while(!Singleton.GetObjectController().initialized )
        {
            yield return null;
        }

		yield return StartCoroutine(InitializeGUIComponents());

		mScreens.ForEach(s=>s.gameObject.SetActive(false));
		

		Shader.WarmupAllShaders();

		yield return new WaitForSeconds(4.0f);
		
		fade.FadeIn();
		
		loadingScreen.HideLoadingScreen();
		
		RecieveStateEvent(new GUIStateArgs(GUIState.INTRO));
	}

	/// <summary>
	/// Same setup chain as PrepareLevel, but it starts music, opens MENU at once and loads the
	/// player half a second after the menu starts opening.
	/// </summary>
	IEnumerator PrepareMenu()
	{
		yield return new WaitForSeconds(0.1f);
		
		Singleton.GetObjectPoolCS().CreatePools();
			
		while(!Singleton.GetObjectPoolCS().initialized)
		{
			yield return null;
		}
		
		Singleton.GetObjectController().InitializeObjects();

		while(!Singleton.GetObjectController().initialized )
		{
			yield return null;
		}
		
		yield return StartCoroutine(InitializeGUIComponents());

		mScreens.ForEach(s=>s.gameObject.SetActive(false));
		
		Singleton.GetAudioCS().PlayMusic();
		
		fade.FadeIn();

		RecieveStateEvent(new GUIStateArgs(GUIState.MENU));
				
		yield return new WaitForSeconds(0.5f);
		
		playerControl.LoadPlayer();
	}

	/// <summary>
	/// Components are initialized before button receivers; the trailing yield only makes this a
	/// coroutine that the setup routines can wait on.
	/// </summary>
	IEnumerator InitializeGUIComponents()
	{
		mComponents.ForEach(c=>c.InitializeGUIComponent());
		mReciever.ForEach(r=>r.InitializeButtonReciever());
		
		yield return null;
	}

	public void InitializeControls()
	{
		mControls.ForEach(c=>c.InitializePlayerControls());
	}

	#region GUISTATE
	
	public void ProcessState (GUIEventArgs e)
	{
		RecieveStateEvent(e);
	}
	
	/// <summary>
	/// Casts the args to GUIStateArgs, so any other GUIEventArgs throws here. One pass over the
	/// screens picks the screen whose state matches, the last one if several do, and records the
	/// screen currently active. A state with no screen, such as NONE, leaves mNewActiveScreen null,
	/// so the current screen just closes.
	/// </summary>
	void RecieveStateEvent (GUIEventArgs e)
	{
		GUIStateArgs _e=(GUIStateArgs)e;
		mNewActiveScreen=null;
		
		mScreens.ForEach(s=>{
				if(s.GUIState==_e.State)
				{
					mNewActiveScreen=s;
				}
			
				if(s.gameObject.activeInHierarchy)
				{
					mCurrentActiveScreen=s;
				}
			});
		
		StartCoroutine(SwitchFlicker(e));
	}
	
	/// <summary>
	/// Runs the old screen's scale-down to completion before the new screen is activated and scaled
	/// up; only after both does mCurrentActiveScreen take the new value.
	/// </summary>
	IEnumerator SwitchFlicker (GUIEventArgs e)
	{
		if(mCurrentActiveScreen!=null)
		{
			yield return StartCoroutine(mCurrentActiveScreen.SetInactive());
		}
	
		if(mNewActiveScreen!=null)
		{
			// In the menu the hangar camera moves to the new screen's anchor while it opens.
			if(Application.loadedLevel == 11) GUIIMCamera.MoveCamera(mNewActiveScreen.GUIState);
			yield return StartCoroutine(mNewActiveScreen.SetActive(e ));
		}
		
		yield return null;
		mCurrentActiveScreen=mNewActiveScreen;
	}
	#endregion

	#region GUIMISSION
	
	/// <summary>
	/// Hands the args to every MISSIONS2 screen, which must be a GUIIMMissions2 for the cast to
	/// succeed.
	/// </summary>
	protected void RecieveMissionEvent (GUIEventArgs e)
	{
		mScreens.ForEach(s=>{
			if(s.GUIState==GUIState.MISSIONS2)
			{
				GUIIMMissions2 T=(GUIIMMissions2)s;
				
				T.mArgs=e;
			} 
		});
	}

	#endregion

	#region TextPopUp
	
	/// <summary>
	/// Creates a new floating text under this GUI object at a quarter of its size in x and y,
	/// initializes it and binds it to the given object's armor.
	/// </summary>
	public GUIFloatingText GetFloatingArmorText (GameObject go, Armor armor)
	{
		GameObject GO;
		GO=Instantiate(floatingTextPrefab) as GameObject;
		GO.transform.parent=transform;
		GO.transform.localScale=new Vector3(0.25f,0.25f,1);
		
		GUIFloatingText T=GO.GetComponent<GUIFloatingText>();
		
		T.InitializeGUIComponent();
		
		T.SetArmorTarget(go,armor);
		
		return T;
	}
	
	/// <summary>
	/// Same creation as GetFloatingArmorText, but bound to a help message instead of armor.
	/// </summary>
	public GUIFloatingText GetFloatingHelpText (GameObject go, string message)
	{
		GameObject GO;
		GO=Instantiate(floatingTextPrefab) as GameObject;
		GO.transform.parent=transform;
		GO.transform.localScale=new Vector3(0.25f,0.25f,1);
		
		GUIFloatingText T=GO.GetComponent<GUIFloatingText>();
		
		T.InitializeGUIComponent();
		
		T.SetHelpTarget(go,message);

		return T;
	}
	
	#endregion

	#region MissionStart
	public void StartMission (Missions.Mission mission)
	{
		StartCoroutine(StartMissionRoutine(mission));
	}
	
	/// <summary>
	/// Plays the start animation and closes the current screen by switching to NONE, which has no
	/// screen. It then waits 1.5 s, fades out, waits another 1.5 s and loads the level whose build
	/// index equals the mission's numeric value.
	/// </summary>
	IEnumerator StartMissionRoutine(Missions.Mission mission)
	{
		playerControl.StartMissionAnimation();
		
		ProcessState(new GUIStateArgs(GUIState.NONE));
		
		Singleton.GetAudioCS().PlayUnpitchedSound(audioClip);
		
		yield return new WaitForSeconds(1.5f);

		fade.FadeOut();
		
		yield return new WaitForSeconds(1.5f);
		
		loadingScreen.ShowLoadingScreen(Singleton.GetGUIIMMissionInfoCS().GetMissionInfo(mission));
		Application.LoadLevel((int)mission);
	}

	#endregion
}
