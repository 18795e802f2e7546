/*
 * Runs the donut-catching game from one MonoBehaviour. Awake loads saved settings and counters
 * from PlayerPrefs, works out the platform, logs analytics milestones and, on Android, hooks
 * in-app billing events; Start starts a Gree login and builds the title screen. The string field
 * currentGameState moves from title to game to game over to the game-over screen, and Update works
 * only in the game state, reading keyboard, tilt and touch input, easing the camera after the
 * player and checking for caught donuts and debris. InitGame and StartGame build a round from the
 * MainGameSet prefab, and StopGame and RestartGame tear it down and add the round's donut count to
 * a saved lifetime total.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;


/// <summary>
/// Holds all round, menu, purchase and login state in instance fields, so methods such as
/// PauseGame, GameComplete and ItemCheckGround assume InitGame has already filled playerScript,
/// levelData, itemList and the particle systems.
/// </summary>
public class MainDonutGet : MonoBehaviour
{
	// STATE AND PLATFORM
	public static string STATE_TITLE = "StateTitle";
	public static string STATE_GAME = "StateGame";
	public static string STATE_GAMEOVER = "StateGameOver";
	public static string STATE_GAMEOVER_SCREEN = "StateGameOverScreen";
	/// <summary>
	/// Compared with == against the STATE_ constants; C# string equality compares by value, so any
	/// string with the same text counts as that state.
	/// </summary>
	public string currentGameState = STATE_TITLE;
	/// <summary>
	/// Read only by GameComplete and ShowAd: when true, a player without a purchase is sent to the
	/// buy screen before the game-over screen.
	/// </summary>
	private bool APP_FREE = true;
	/// <summary>
	/// Set in Awake and then compared against "android" and "ios" to pick ad and billing calls; any
	/// other value makes those calls do nothing.
	/// </summary>
	public string PLATFORM = "unknown";
	
	// PURCHASING + AD
	static bool SHOW_ADS = true;
	static string MOBCLIX_APP_ID = "YOUR_MOBCLIX_APP_ID";
	/// <summary>
	/// Loaded from the "unlockDonutDeluxe" pref in Awake and set by SavePurchase; while false, ads
	/// are shown and the buy screen appears after each round.
	/// </summary>
	private bool APP_PAYMENT_RECEIVED = false;
	static bool ITUNES_BILLING_SUPPORTED = false;
	static string ITUNES_DELUXE_PRODUCT_ID = "DONUT_GET_DELUXE";
	private int timesPlayed = 0;
	private StoreKitManager storekitManager;
	/// <summary>
	/// Static, so it keeps its value across instances; HandleAndroidManagerbillingSupported sets
	/// it, and CheckPurchases and PurchaseAdRemove call the billing plugin only when it is true.
	/// </summary>
	static bool ANDROID_BILLING_SUPPORTED = false;
	static string ANDROID_DELUXE_PRODUCT_ID = "donut_deluxe_upgrade";
	private IABAndroidManager androidManager;
	
	// GOOGLE ANALYTICS
	public static string GOOGLE_ANALYTICS_ID = "UA-XXXXXXX-X";
	public IxvobexAnalytics ixvobexAnalytics;
	/// <summary>
	/// True only on a launch that found no "totalPlays" pref; it makes the billing-supported
	/// handler restore earlier transactions.
	/// </summary>
	bool FIRST_PLAY = false;
	int TOTAL_PLAYS = 0;
	
	// GREE
	string greeAppId = "YOUR_GREE_APP_ID";
	string greeLeaderboardId = "10001249";
	string achievementDonutKing = "3651";
	string achievementDonutMaster = "3652";
	string achievementSubmitScore = "3653";
	/// <summary>
	/// Lifetime sum of caught donuts, persisted under "totalDonutsGetted" and shown in
	/// donutsGettedLabel.
	/// </summary>
	int TOTAL_DONUTS_GETTED = 0;
	public UILabel donutsGettedLabel;

	/// <summary>
	/// Null means no logged-in Gree user; SubmitScore checks this to choose between reporting a
	/// score and starting a login.
	/// </summary>
	string id;
	string userName;
	Gree.User localUser;
	Gree.Achievement localAchievements;
	
	// CAMERA SETTINGS
	public GameObject camera;
	static Vector3 camTitleRotation = new Vector3(0, 0, 0);
	/// <summary>
	/// Euler angles in degrees; 355 about x equals a 5 degree turn the other way from the title
	/// view's zero rotation.
	/// </summary>
	static Vector3 camGameRotation = new Vector3(355, 0, 0);
	/// <summary>
	/// Captured in Start before InitTitle, which places the title quad relative to this position.
	/// </summary>
	Vector3 camStartPos;
	
	// MAIN MENU
	public GameObject titleBG;
	public GameObject fadeOverlay;
	
	// GAME SCREEN
	LevelData levelData;
	GameObject currentStageSet;
	GameObject shop1, shop2, shop3;
	public GameObject fireOverlay;
	float camRange = 1;
	
	// CONTROLS
	public bool settingTouchControl = true;
	float touchPercentage = 0.5f;
	/// <summary>
	/// Player x as a fraction of the Player.MOVE_MIN to MOVE_MAX range, recomputed each game frame;
	/// with bounds of -5 and 5, x = 0 gives 0.5.
	/// </summary>
	float playerPercentage = 0.5f;
	float playerPercentageBuffer = 0.1f;
	public bool settingTiltControl = true;
	/// <summary>
	/// Compared in AccelControl against the squared length of the accelerometer change, so 1.0 also
	/// means a change of length 1.
	/// </summary>
	float jumpThreshold = 1.0f;

	// SOUND
	SoundController soundScript;
	/// <summary>
	/// Donuts caught this round; cleared in InitGame, StopGame and RestartGame and added to
	/// TOTAL_DONUTS_GETTED when a round is torn down.
	/// </summary>
	int donutCount = 0;
	public GameObject soundObject;

	// GAME OBJECTS
	List<GameObject> itemList;
	ParticleSystem stageParticleFire;
	ParticleSystem stageParticleSmoke;

	// PLAYER
	public GameObject player;
	Player playerScript;

	// DEBUG
	public GameObject debugObject;
	private UILabel debugLabel;
	/// <summary>
	/// Low-pass filtered accelerometer reading, seeded in Start; deltaAccel is the raw reading
	/// minus this average.
	/// </summary>
	private Vector3 lastAccel;
	private Vector3 deltaAccel;
	/// <summary>
	/// The two most recent floating count popups; DonutCheck shifts them like a two-slot queue.
	/// </summary>
	private GameObject donutCountObject1, donutCountObject2;

	// MENUS
	public GameObject menuBGPanel;
	public GameObject menuGameOver;
	public GameObject menuGameMenu;
	public GameObject menuScreenBuy;
	public GameObject menuScreenThanks;
	
	/// <summary>
	/// Runs before Start, so the settings, platform string and payment flag it fills are ready when
	/// Start and ShowAd read them.
	/// </summary>
	void Awake () {
		GoogleAnalyticsHelper.Settings(GOOGLE_ANALYTICS_ID, "127.0.0.1");
		// LOAD SETTINGS
		if (PlayerPrefs.HasKey("tiltControl")) {
			settingTiltControl = Convert.ToBoolean(PlayerPrefs.GetInt("tiltControl"));
		}
		if (PlayerPrefs.HasKey("touchControl")) {
			settingTouchControl = Convert.ToBoolean(PlayerPrefs.GetInt("touchControl"));
		}

		// The checks are not chained with else, so the last match wins; in the editor
		// Application.platform reports an editor value that matches none of the player checks,
		// leaving "editor".
		if (Application.isEditor) {
			PLATFORM = "editor";
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PLATFORM = "ios";
		}
		if (Application.platform == RuntimePlatform.Android) {
			PLATFORM = "android";
		}
		if (Application.platform == RuntimePlatform.FlashPlayer) {
			PLATFORM = "flash";
		}
		if (Application.platform == RuntimePlatform.OSXPlayer) {
			PLATFORM = "osx";
		}
		if (Application.platform == RuntimePlatform.WindowsPlayer) {
			PLATFORM = "windows";
		}
		if (Application.platform == RuntimePlatform.OSXWebPlayer) {
			PLATFORM = "osxWeb";
		}
		if (Application.platform == RuntimePlatform.WindowsWebPlayer) {
			PLATFORM = "windowsWeb";
		}

		// Counts launches: a stored 2 becomes 3 and is written back; with no key the count starts
		// at 1 and the first-play events are sent.
		if (PlayerPrefs.HasKey("totalPlays"))
		{
			TOTAL_PLAYS = PlayerPrefs.GetInt("totalPlays");
			TOTAL_PLAYS++;
			PlayerPrefs.SetInt("totalPlays", TOTAL_PLAYS);
		} else {
			TOTAL_PLAYS = 1;
			FIRST_PLAY = true;
			PlayerPrefs.SetInt("totalPlays", TOTAL_PLAYS);
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "begin", "firstPlay/" + PLATFORM, -1);
			GoogleAnalyticsHelper.LogPage("firstPlay/" + PLATFORM);
		}
		
		// Only these exact counts send a milestone event; a count of 4 or 31 sends nothing.
		if (TOTAL_PLAYS == 3) {
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "totalPlays", "3plays", -1);
		}
		else if (TOTAL_PLAYS == 5) {
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "totalPlays", "5plays", -1);
		}
		else if (TOTAL_PLAYS == 10) {
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "totalPlays", "10plays", -1);
		}
		else if (TOTAL_PLAYS == 15) {
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "totalPlays", "15plays", -1);
		}
		else if (TOTAL_PLAYS == 20) {
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "totalPlays", "20plays", -1);
		}
		else if (TOTAL_PLAYS == 25) {
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "totalPlays", "25plays", -1);
		}
		else if (TOTAL_PLAYS == 30) {
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "totalPlays", "30plays", -1);
		}
		
		// Also writes the label text, so donutsGettedLabel must already be assigned in the scene.
		LoadTotalDonutsGetted();
		
		// CHECK PAYMENT RECEIVED
		if (PlayerPrefs.HasKey("unlockDonutDeluxe"))
		{
			APP_PAYMENT_RECEIVED = Convert.ToBoolean(PlayerPrefs.GetInt("unlockDonutDeluxe"));

		}
		
		// SET CHECKBOX
		
		GameObject menuOptionsTilt = GameObject.Find("CheckboxTilt");
		GameObject menuOptionsTouch = GameObject.Find("CheckboxTouch");
		UICheckbox cbx = menuOptionsTilt.GetComponent<UICheckbox>();
		UICheckbox cbx2 = menuOptionsTouch.GetComponent<UICheckbox>();
		cbx.Set(settingTiltControl);
		cbx2.Set(settingTouchControl);
		
		GameObject menuOptionsTiltInGame = GameObject.Find("CheckboxTiltGame");
		GameObject menuOptionsTouchInGame = GameObject.Find("CheckboxTouchGame");
		UICheckbox cbx3 = menuOptionsTiltInGame.GetComponent<UICheckbox>();
		UICheckbox cbx4 = menuOptionsTouchInGame.GetComponent<UICheckbox>();
		cbx3.Set(settingTiltControl);
		cbx4.Set(settingTouchControl);
		
		// Adds the component by its type name string.
		ixvobexAnalytics = (IxvobexAnalytics)gameObject.AddComponent("IxvobexAnalytics");
		
		// INIT IN-GAME PURCHASING
		
		if (PLATFORM == "android") {
			
			androidManager = GameObject.Find("IABAndroidManager").GetComponent<IABAndroidManager>();
			
			IABAndroidManager.billingSupportedEvent += HandleAndroidManagerbillingSupported;
			IABAndroidManager.purchaseSucceededEvent += HandlePurchaseSucceeded;
			IABAndroidManager.purchaseSignatureVerifiedEvent += HandlePurchaseSignatureVerified;
			IABAndroidManager.purchaseCancelledEvent += HandlePurchaseCancelled;
			IABAndroidManager.purchaseFailedEvent += HandlePurchaseFailed;
			IABAndroidManager.purchaseRefundedEvent += HandlePurchaseRefunded;
			IABAndroidManager.transactionsRestoredEvent += HandleTransactionRestored;
			
			IABAndroid.init(Settings.GetKy(this));

			
		} else if (PLATFORM == "ios") {

		}
		
		// Runs after the payment flag is loaded, so a player who already paid gets no Android
		// banner.
		ShowAd();
		
		GoogleAnalyticsHelper.LogPage("begin/" + PLATFORM);
		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "platform", PLATFORM, -1);
	}

	// Use this for initialization
	void Start () {
		
		// GreeLogin resets the login labels and buttons; the sound controller and camStartPos
		// below must be set before InitTitle, which plays title music and positions the title from
		// camStartPos.
		GreeLogin();
		
		soundScript = soundObject.GetComponent<SoundController>();
		camStartPos = camera.transform.position;
		lastAccel = Input.acceleration;
		InitTitle();
	

	}
	
	void OnGUI () {

	}

	void GreeInit () {
		// The callback keeps only element 0 of the returned achievements array as
		// localAchievements.
		Gree.Achievement.LoadAchievements(1, 65535, delegate(UnityEngine.SocialPlatforms.IAchievement[] achievements) {
			localAchievements = (Gree.Achievement)achievements[0];
		});
	}
	
	// Update is called once per frame
	void Update () {

		// GAME
		if (currentGameState == STATE_GAME)
		{
			// playerScript is only found in InitGame, so the game state can be current before any
			// player exists; Unity objects convert to false when missing or destroyed.
			if (!playerScript)
			  return;
			
			// INPUT UPDATE
			if (playerScript.active)
			{
				// keyboard controls
				playerScript.keyHitLeft = false;
				playerScript.keyHitRight = false;
				if (Input.GetKey("left")) {
					playerScript.keyHitLeft = true;
					
					// INPUT
					if (playerScript.playerState == PlayerStates.STAND || 
						playerScript.playerState == PlayerStates.WALK || 
						playerScript.playerState == PlayerStates.JUMP_UP || 
						playerScript.playerState == PlayerStates.JUMP_DOWN) {
						playerScript.MoveLeft(1);
					}
				}
				if (Input.GetKey("right")) {
					playerScript.keyHitRight = true;
		
					// MOVE
					if (playerScript.playerState == PlayerStates.STAND || 
						playerScript.playerState == PlayerStates.WALK || 
						playerScript.playerState == PlayerStates.JUMP_UP || 
						playerScript.playerState == PlayerStates.JUMP_DOWN) {
						playerScript.MoveRight(1);
					}
				}
				// Up jumps and down drops only when up is not held; space jumps as well, so
				// holding up and space calls Jump twice in one frame.
				if (Input.GetKey("up")) {
					playerScript.Jump();
				} else if (Input.GetKey("down")) {
					playerScript.Drop();
				}
				if (Input.GetKey("space")) {
					playerScript.Jump();
				}

					// Computed before the tilt and touch handlers run each frame; a player at the
					// minimum gives 0 and at the maximum gives 1.
					playerPercentage = (player.transform.position.x - Player.MOVE_MIN) / (Player.MOVE_MAX - Player.MOVE_MIN);
				if (settingTiltControl) {
					AccelControl();
				}
				
				if (settingTouchControl) {
					TouchControl();
				}
				
				// Camera
				Vector3 tempCamPos = camera.transform.position;
				// The camera closes 10% of its x gap to the player each frame: a gap of 2 moves it
				// 0.2, then the result is clamped to Player.CAM_MOVE_MIN to CAM_MOVE_MAX; the step
				// is per frame, so the easing speed depends on frame rate.
				float tempCamDiffX = (player.transform.position.x - camera.transform.position.x) * 0.10f;
				float tempCamPosX = camera.transform.position.x + tempCamDiffX;
				tempCamPos.x = Mathf.Clamp(tempCamPosX, Player.CAM_MOVE_MIN, Player.CAM_MOVE_MAX);
				camera.transform.position = tempCamPos;
				
				// Catches are checked before grounded items are removed.
				DonutCheck();
				
				ItemCheckGround();
				
				// A completed level still waits inside GameCompleteWait until every tracked item
				// has been caught or has landed.
				if (levelData.GetGameIsComplete())
				{
					GameCompleteWait();
				}
			}
			
		}
			
	}

	// INIT
	public void InitTitle () {
		// The title quad is placed at the camera's current x, one unit below and ten units in
		// front of the starting camera position.
		UnityEngine.Object quadTitle = Resources.Load("MainTitle");
		Vector3 vec = new Vector3(camera.transform.position.x, camStartPos.y - 1, camStartPos.z + 10);
		titleBG = (GameObject)Instantiate(quadTitle, vec, Quaternion.identity);
		titleBG.name = "MainTitle";
		
		SetCameraRotation(camTitleRotation);

		currentGameState = STATE_TITLE;

		soundScript.PlayMusic("title");
		
		GoogleAnalyticsHelper.LogPage("title");
	}
	
	/// <summary>
	/// Unloading after Destroy lets the title's assets be released once nothing else uses them.
	/// </summary>
	public void DestroyTitle () {
		Destroy(titleBG);
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Play, Restart and Quit only start a fade, white for play and restart and black for quit;
	/// they do not change the game state themselves.
	/// </summary>
	public void ClickPlay () {
		FadeOut("white");
	}
	
	public void ClickQuit () {
		FadeOut("black");
	}
	
	public void ClickRestart () {
		FadeOut("white");
	}
	
	/// <summary>
	/// Builds a fresh round: hides the fire overlay by zero alpha, instantiates the stage set at
	/// the origin, then finds objects by name, so the prefab must contain Shop, Shop2, Shop3,
	/// ParticleFire, ParticleSmoke and PlayerMesh.
	/// </summary>
	public void InitGame () {
		
		fireOverlay.active = true;
		Color fireColor = fireOverlay.renderer.material.color;
		fireColor.a = 0.0f;
		fireOverlay.renderer.material.color = fireColor;
		
		UnityEngine.Object stageSet = Resources.Load("MainGameSet");
		currentStageSet = (GameObject)Instantiate(stageSet, new Vector3(), Quaternion.identity);
		
		shop1 = GameObject.Find("Shop");
		shop2 = GameObject.Find("Shop2");
		shop3 = GameObject.Find("Shop3");

		// shop2 and shop3 both get shop2's colour with zero alpha, so shop3 takes shop2's rgb;
		// shop1 keeps its own colour and stays visible.
		Color shopColor = shop2.renderer.material.color;
		shopColor.a = 0.0f;
		shop2.renderer.material.color = shopColor;
		shop3.renderer.material.color = shopColor;

		GameObject stageParticleFireObj = GameObject.Find("ParticleFire");
		stageParticleFire = (ParticleSystem)stageParticleFireObj.GetComponent(typeof(ParticleSystem));

		GameObject stageParticleSmokeObj = GameObject.Find("ParticleSmoke");
		stageParticleSmoke = (ParticleSystem)stageParticleSmokeObj.GetComponent(typeof(ParticleSystem));

		player = GameObject.Find("PlayerMesh");
		playerScript = (Player)player.GetComponent(typeof(Player));
		playerScript.mainScript = this;

		GameObject[] items = GameObject.FindGameObjectsWithTag("item");
		// The tracked item list starts empty each round; the tagged items found here are only
		// deactivated until StartGame activates them.
		itemList = new List<GameObject>();
        for (int i = 0; i < items.Length; i++) {
			Donut tempDonut = (Donut)items[i].GetComponent(typeof(Donut));
			tempDonut.Deactivate();
		}
		
		// A new LevelData component is added per round; StopGame and RestartGame destroy it,
		// otherwise the object would carry several.
		levelData = (LevelData)gameObject.AddComponent("LevelData");
		levelData.LoadLevel();
		soundScript.ResetDonutSound();
		SetCameraRotation(camGameRotation);
		donutCount = 0;
	}

	/// <summary>
	/// The title is destroyed only when starting from the title state. currentGameState is set
	/// last, so the analytics branch sees the previous state: from the title it logs "play"; from
	/// the game or game-over screen it logs "restart"; from STATE_GAMEOVER it logs "play".
	/// </summary>
	public void StartGame () {
		
		FadeIn();
		
		if (currentGameState == STATE_TITLE) {
			DestroyTitle();
		}
		InitGame();
		soundScript.PlayMusic("stage1");
		
		// player reset
		GameObject[] items = GameObject.FindGameObjectsWithTag("item");
        // Activates the tagged items of the new stage set, after InitGame deactivated them and set
        // up the player and level.
        for (int i = 0; i < items.Length; i++) {
			Donut tempItem = (Donut)items[i].GetComponent(typeof(Donut));
			tempItem.Activate();
		}
		playerScript.active = true;
		levelData.StartLevel();
		
		if (currentGameState != STATE_GAME && currentGameState != STATE_GAMEOVER_SCREEN) {
			GoogleAnalyticsHelper.LogPage("game/play");
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "game", "play", -1);
		} else {
			GoogleAnalyticsHelper.LogPage("game/restart");
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "game", "restart", -1);
		}
		
		currentGameState = STATE_GAME;
	}
	
	/// <summary>
	/// Teardown runs only from the game, game-over or game-over-screen states; asset unloading runs
	/// in every case. Tagged items with a Donut or Debris component are killed, others are left,
	/// and the round's donuts are added to the saved total before the count is reset.
	/// </summary>
	public void StopGame () {
		if (currentGameState == STATE_GAME || currentGameState == STATE_GAMEOVER || currentGameState == STATE_GAMEOVER_SCREEN)
		{
			fireOverlay.active = false;
			Destroy(gameObject.GetComponent<LevelData>());
			Destroy(currentStageSet);
			GameObject[] items = GameObject.FindGameObjectsWithTag("item");
	        for (int i = 0; i < items.Length; i++) {
				Donut tempDonut = (Donut)items[i].GetComponent(typeof(Donut));
				if (tempDonut) {
					tempDonut.Die();
				} else {
					Debris tempDebris = (Debris)items[i].GetComponent(typeof(Debris));
					if (tempDebris) {
						tempDebris.Die();
					} else {
						
					}
				}
			}
			itemList.Clear();
			AddToTotalDonutsGetted(donutCount);
			donutCount = 0;
			
			soundScript.StopMusic();

			// Also switches the state back to title and restarts the title music.
			InitTitle();

		}
		Resources.UnloadUnusedAssets();
	}

	// Clear the stage and start a new game
	public IEnumerator RestartGame () {
		if (currentGameState == STATE_GAME || currentGameState == STATE_GAMEOVER || currentGameState == STATE_GAMEOVER_SCREEN) {
			Destroy(gameObject.GetComponent<LevelData>());
			Destroy(currentStageSet);
			GameObject[] items = GameObject.FindGameObjectsWithTag("item");
            for (int i = 0; i < items.Length; i++) {
				Donut tempDonut = (Donut)items[i].GetComponent(typeof(Donut));
				if (tempDonut) {
					tempDonut.Die();
				} else {
					Debris tempDebris = (Debris)items[i].GetComponent(typeof(Debris));
					if (tempDebris) {
						tempDebris.Die();
					}
				}
			}
			itemList.Clear();

			soundScript.StopMusic();
			AddToTotalDonutsGetted(donutCount);
			donutCount = 0;
		}
		
		// Destroy takes effect later rather than at once, so waiting one fixed update before
		// StartGame lets the old stage set finish being removed before objects are looked up by
		// name and tag.
		yield return new WaitForFixedUpdate();
		StartGame();
	}
	
	/// <summary>
	/// Called every frame once the level reports completion; an item still falling keeps the round
	/// open.
	/// </summary>
	public void GameCompleteWait () {
		if (GetItemList().Count <= 0) {
			GameComplete();
		}
	}
	
	public void  GameComplete () {
		// Set first so Update stops running the game branch, and GameComplete is not called again
		// on later frames.
		currentGameState = STATE_GAMEOVER;
		
		playerScript.active = false;
		playerScript.Pause();
		GetParticleFire().Pause();
		GetParticleSmoke().Pause();
		
		// Only debris is deactivated and killed here; donuts stay in the scene until StopGame or
		// RestartGame.
		GameObject[] items = GameObject.FindGameObjectsWithTag("item");
        for (int i = 0; i < items.Length; i++) {
				Debris tempDebris = (Debris)items[i].GetComponent(typeof(Debris));
				if (tempDebris) {
					tempDebris.Deactivate();
					tempDebris.Die();
				} else {
					
				}
			}
		
		levelData.StopLevel();
		
		soundScript.StopMusic();

		Animation menuAnim = menuGameMenu.GetComponent<Animation>();
		menuAnim.enabled = true;
		menuAnim["MenuToLeft"].time = 0.0f;
		menuAnim.Play("MenuToLeft", PlayMode.StopAll);
		
		// Buy screen when the app is free and unpaid; game-over screen when paid, or when APP_FREE
		// is false.
		if (APP_FREE) {
			if (!(APP_PAYMENT_RECEIVED)) {
				// show buy screen + dialog
				ShowScreenBuy();
			} else {
				ShowScreenGameOver();
			}
		} else {
			ShowScreenGameOver();
		}

		// Sends this round's donut count as the event value.
		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "donut", "totalDonuts", donutCount);
	}
	
	/// <summary>
	/// The state stays STATE_GAMEOVER while the buy screen shows, which PurchaseAdRemoveComplete
	/// checks before showing the thanks screen.
	/// </summary>
	void ShowScreenBuy () {
		Animation menuAnim = menuScreenBuy.GetComponent<Animation>();
		menuAnim.enabled = true;
		menuAnim["MenuEnterFromRight"].time = 0.0f;
		menuAnim.Play("MenuEnterFromRight");
		
		GoogleAnalyticsHelper.LogPage("game/buyPromo");
	}
	
	/// <summary>
	/// Slides the buy panel out and moves straight to the game-over screen.
	/// </summary>
	public void HideScreenBuy () {
		Animation menuAnim = menuScreenBuy.GetComponent<Animation>();
		menuAnim.enabled = true;
		menuAnim["MenuToLeft"].time = 0.0f;
		menuAnim.Play("MenuToLeft");
		
		ShowScreenGameOver();
	}
	
	/// <summary>
	/// Slides the buy panel out, not the thanks panel, and the thanks panel in.
	/// </summary>
	void ShowScreenThanks () {
		Animation menuAnim = menuScreenBuy.GetComponent<Animation>();
		menuAnim.enabled = true;
		menuAnim["MenuToLeft"].time = 0.0f;
		menuAnim.Play("MenuToLeft");
		
		Animation menuThanksAnim = menuScreenThanks.GetComponent<Animation>();
		menuThanksAnim.enabled = true;
		menuThanksAnim["MenuEnterFromRight"].time = 0.0f;
		menuThanksAnim.Play("MenuEnterFromRight");
		
		GoogleAnalyticsHelper.LogPage("game/buyThanks");
	}
	
	public void HideScreenThanks () {
		Animation menuAnim = menuScreenThanks.GetComponent<Animation>();
		menuAnim.enabled = true;
		menuAnim["MenuToLeft"].time = 0.0f;
		menuAnim.Play("MenuToLeft");
		
		ShowScreenGameOver();
	}
	
	/// <summary>
	/// Sets the state that StartGame later reads as a restart, and hands this script and the
	/// round's donut count to the ScreenGameOver component.
	/// </summary>
	void ShowScreenGameOver () {
		currentGameState = STATE_GAMEOVER_SCREEN;
	
		ScreenGameOver screenGameOver = menuGameOver.GetComponent<ScreenGameOver>();
		screenGameOver.SetMainScript(this);
		screenGameOver.ShowScore(donutCount);
		
		Animation menuOverAnim = menuGameOver.GetComponent<Animation>();
		menuOverAnim.enabled = true;
		menuOverAnim["MenuEnterFromRight"].time = 0.0f;
		menuOverAnim.Play("MenuEnterFromRight");

		Animation menuBgAnim = menuBGPanel.GetComponent<Animation>();
		menuBgAnim.enabled = true;
		menuBgAnim["MenuEnterFromRight"].time = 0.0f;
		menuBgAnim.Play("MenuEnterFromRight", PlayMode.StopAll);
		foreach (AnimationState animState in menuBgAnim) {

		}
		
		GoogleAnalyticsHelper.LogPage("game/gameover");
	}
	
	public void GameCompleteCount () {

	}

	public SoundController GetSoundController () {
		return soundScript;
	}
	
	/// <summary>
	/// Any value other than 1 or 2, such as 0 or 7, returns shop3.
	/// </summary>
	public GameObject GetShop (int num = 1) {
		if (num == 1) {
			return shop1;
		} else if (num == 2) {
			return shop2;
		} else {
			return shop3;
		}
	}
	
	public ParticleSystem GetParticleFire () {
		return stageParticleFire;
	}

	public ParticleSystem GetParticleSmoke () {
		return stageParticleSmoke;
	}
	
	public List<GameObject> GetItemList () {
		return itemList;
	}
	
	/// <summary>
	/// Scans the list and removes entries that match the given object.
	/// </summary>
	void RemoveItemFromList (GameObject _item) {
		for (int i=0; i<itemList.Count; i++) {
			if (itemList[i] == _item) {
				itemList.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Any colour string other than "black", such as "red", gives white. The overlay starts at
	/// alpha 0 and is tweened to full opacity over 0.7 seconds.
	/// </summary>
	public void FadeOut (string color = "black") {
		fadeOverlay.active = true;
		Color fadeColor = fadeOverlay.renderer.material.color;
		if (color == "black") {
			fadeColor.r = 0.0f;fadeColor.g = 0.0f;fadeColor.b = 0.0f;
		} else {
			fadeColor.r = 1.0f;fadeColor.g = 1.0f;fadeColor.b = 1.0f;
		}
		
		fadeColor.a = 0.0f;
		fadeOverlay.renderer.material.color = fadeColor;
		
		fadeColor.a = 1.0f;
		iTween.ColorTo(fadeOverlay, iTween.Hash("color", fadeColor, "time", 0.7f, "delay", 0.0f));
	}
	
	/// <summary>
	/// Keeps the overlay's rgb and tweens its alpha to 0 over 0.7 seconds; iTween then calls
	/// FadeInComplete on this object by name, so that method's name must stay as it is.
	/// </summary>
	public void FadeIn () {
		Color fadeColor = fadeOverlay.renderer.material.color;
		fadeColor.a = 0.0f;
		
		iTween.ColorTo(fadeOverlay, iTween.Hash("color", fadeColor, "time", 0.7f, "delay", 0.0f, "onComplete", "FadeInComplete", "oncompletetarget", gameObject));
	}
	
	public void FadeInComplete () {
		fadeOverlay.active = false;
	}

	/// <summary>
	/// Brings the chosen shop to full opacity and fades the other two out over 0.5 seconds, all
	/// using the chosen shop's rgb. For stage 2, shop2 goes to alpha 1 and shop1 and shop3 go to 0;
	/// any stage other than 1 or 2 selects shop3.
	/// </summary>
	public void FadeShopToStage (int stage) {
		GameObject fadeIn;
		GameObject fadeOut1;
		GameObject fadeOut2;
		
		if (stage == 1) {
			fadeIn = shop1;
			fadeOut1 = shop2;
			fadeOut2 = shop3;
		} else if (stage == 2) {
			fadeIn = shop2;
			fadeOut1 = shop1;
			fadeOut2 = shop3;
		} else {
			fadeIn = shop3;
			fadeOut1 = shop2;
			fadeOut2 = shop1;
		}
			
		Color fadeColor = fadeIn.renderer.material.color;
		fadeColor.a = 1.0f;

		iTween.ColorTo(fadeIn, iTween.Hash("color", fadeColor, "time", 0.5f, "delay", 0.0f));
		
		fadeColor.a = 0.0f;
		iTween.ColorTo(fadeOut1, iTween.Hash("color", fadeColor, "time", 0.5f, "delay", 0.0f));
		iTween.ColorTo(fadeOut2, iTween.Hash("color", fadeColor, "time", 0.5f, "delay", 0.0f));
	}
	
	/// <summary>
	/// Reverses nothing itself; ResumeGame undoes each step in the same order. Both assume InitGame
	/// has set playerScript and levelData.
	/// </summary>
	public void PauseGame () {
		playerScript.active = false;
		playerScript.Pause();
		
		GameObject[] items = GameObject.FindGameObjectsWithTag("item");
        for (int i = 0; i < items.Length; i++) {
			Donut tempDonut = (Donut)items[i].GetComponent(typeof(Donut));
			if (tempDonut) {
				tempDonut.Deactivate();
			} else {
				Debris tempDebris = (Debris)items[i].GetComponent(typeof(Debris));
				if (tempDebris) {
					tempDebris.Deactivate();
				} else {
					
				}
			}
		}
		
		levelData.StopLevel();

		GetParticleFire().Pause();
		GetParticleSmoke().Pause();
		
		soundScript.PauseMusic();
	}
	
	public void ResumeGame () {
		playerScript.active = true;
		playerScript.Resume();
		
		GameObject[] items = GameObject.FindGameObjectsWithTag("item");
        for (int i = 0; i < items.Length; i++) {
			Donut tempDonut = (Donut)items[i].GetComponent(typeof(Donut));
			if (tempDonut) {
				tempDonut.Activate();
			} else {
				Debris tempDebris = (Debris)items[i].GetComponent(typeof(Debris));
				if (tempDebris) {
					tempDebris.Activate();
				} else {
					
				}
			}
		}
		levelData.ResumeLevel();
		
		GetParticleFire().Play();
		GetParticleSmoke().Play();
		soundScript.ResumeMusic();
	}
	
	public void ShowMenuTitle () {
	}
	
	public void ShowMenuOptions () {
		GoogleAnalyticsHelper.LogPage("title/options");
	}
	
	public void ShowMenuCredits () {
		GoogleAnalyticsHelper.LogPage("title/credits");
	}
	
	/// <summary>
	/// Opens the page in the system browser and logs both a click event and a page view.
	/// </summary>
	public void ShowMenuMore () {
		string ixvobexFullPath = "http://games.example/more";
		Application.OpenURL(ixvobexFullPath);
		
		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "title", "clickMoreGames", -1);
		
		GoogleAnalyticsHelper.LogPage("title/more");
	}
	
	public void ClickIxvobexLogo () {
		string ixvobexFullPath = "http://studio.example/";
		Application.OpenURL(ixvobexFullPath);

		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "title", "clickIxvobex", -1);
	}
	
	public void ClickFacebook () {
		string ixvobexFullPath = "http://www.facebook.com/examplestudio";
		Application.OpenURL(ixvobexFullPath);

		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "title", "clickFacebook", -1);
	}
	
	public void ClickTwitter () {
		string ixvobexFullPath = "http://www.twitter.com/exampledev";
		Application.OpenURL(ixvobexFullPath);

		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "title", "clickTwitter", -1);
	}
	
	/// <summary>
	/// Each credits link handler opens its page with Application.OpenURL and logs one click event
	/// under the "credits" category.
	/// </summary>
	public void ClickLinkLorvovik () {
		string ixvobexFullPath = "http://www.developer.example";
		Application.OpenURL(ixvobexFullPath);

		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "credits", "clickLorvovik", -1);
	}
	
	public void ClickLinkDorleto () {
		string ixvobexFullPath = "http://www.artist.example";
		Application.OpenURL(ixvobexFullPath);

		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "credits", "clickDorleto", -1);
	}
	
	public void ClickLinkCryptic () {
		string ixvobexFullPath = "http://soundcloud.com/example-musician";
		Application.OpenURL(ixvobexFullPath);

		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "credits", "clickMusician", -1);
	}
	
	public void ClickLinkMatt () {
		string ixvobexFullPath = "http://painter.example/";
		Application.OpenURL(ixvobexFullPath);

		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "credits", "clickPainter", -1);
	}
	
	public void ClickLinkOblenia () {
		string ixvobexFullPath = "http://modeler.example/";
		Application.OpenURL(ixvobexFullPath);

		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "credits", "clickOblenia", -1);
	}
	
	public void ClickLinkEricG () {
		string ixvobexFullPath = "http://blogger.example/";
		Application.OpenURL(ixvobexFullPath);

		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "credits", "clickBlogger", -1);
	}
	
	public void ClickLinkTelnevel () {
		string ixvobexFullPath = "http://portfolio.example/";
		Application.OpenURL(ixvobexFullPath);
		
		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "credits", "clickTelnevel", -1);
	}
	
	public void ClickLinkEricD () {
		string ixvobexFullPath = "http://www.animator.example";
		Application.OpenURL(ixvobexFullPath);

		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "credits", "clickAnimator", -1);
	}

	// Gree 
	
	
	public void ShowScores () {
		
		Gree.Dashboard.SetCallback(() => {

			UnityEngine.Debug.Log("Dashboard:Closed.");
		});
		
		ScoreDisplayReady();
		
		GoogleAnalyticsHelper.LogPage("title/hiScores");
	}
	
	
	/// <summary>
	/// The login callback fills the user fields; until it runs, the UI shows the logged-out state,
	/// with only the login button clickable and the login label empty.
	/// </summary>
	public void GreeLogin () {
		// login player and get device-unique id
		Gree.Authorizer.Login(delegate(Gree.User user) {
			OnLoginComplete();
		});
		
		id = null;
		userName = null;

		ShowButton(GameObject.Find("LabelLogin"));
		HideButton(GameObject.Find("LabelLogout"));
		HideButton(GameObject.Find("LabelLeaderboard"));
		GameObject.Find("ButtonLogin").GetComponent<Collider>().enabled = true;
		GameObject.Find("ButtonLogout").GetComponent<Collider>().enabled = false;
		GameObject.Find("ButtonLeaderboard").GetComponent<Collider>().enabled = false;

		UILabel loginLabel = GameObject.Find("LoginLabel").GetComponent<UILabel>();
		loginLabel.text = string.Empty;
		
		GoogleAnalyticsHelper.LogPage("gree/loginAttempt");
	}
	
	/// <summary>
	/// Reads the local user from the platform rather than the callback argument, then shows the
	/// logout and leaderboard buttons and the upper-cased user name.
	/// </summary>
	public void OnLoginComplete() {
		localUser = Gree.Platform.GetLocalUser();
		id = localUser.id;
		userName = localUser.userName;

		ShowButton(GameObject.Find("LabelLogout"));
		ShowButton(GameObject.Find("LabelLeaderboard"));
		GameObject.Find("ButtonLogout").GetComponent<Collider>().enabled = true;
		GameObject.Find("ButtonLeaderboard").GetComponent<Collider>().enabled = true;

		HideButton(GameObject.Find("LabelLogin"));
		GameObject.Find("ButtonLogin").GetComponent<Collider>().enabled = false;

		UILabel loginLabel = GameObject.Find("LoginLabel").GetComponent<UILabel>();
		loginLabel.text = "LOGGED  IN  AS  " + userName.ToUpper();
		
		GoogleAnalyticsHelper.LogPage("gree/loginComplete");
	}
	
	public void OnLoginFail() {
		GoogleAnalyticsHelper.LogPage("gree/loginFail");
	}
	
	/// <summary>
	/// Hides and disables all three buttons, including login, while the logout is pending;
	/// OnLogoutComplete makes only the login button usable again.
	/// </summary>
	public void GreeLogout () {
		Gree.Authorizer.Logout(delegate(Gree.User localUser) {
			OnLogoutComplete();
		});
		
		id = null;
		userName = null;
		
		HideButton(GameObject.Find("LabelLogin"));
		HideButton(GameObject.Find("LabelLogout"));
		HideButton(GameObject.Find("LabelLeaderboard"));
		GameObject.Find("ButtonLogin").GetComponent<Collider>().enabled = false;
		GameObject.Find("ButtonLogout").GetComponent<Collider>().enabled = false;
		GameObject.Find("ButtonLeaderboard").GetComponent<Collider>().enabled = false;

		UILabel loginLabel = GameObject.Find("LoginLabel").GetComponent<UILabel>();
		loginLabel.text = string.Empty;
		
		GoogleAnalyticsHelper.LogPage("gree/logoutAttempt");
	}
	
	public void OnLogoutComplete() {
		GoogleAnalyticsHelper.LogPage("gree/logoutComplete");
		ShowButton(GameObject.Find("LabelLogin"));
		GameObject.Find("ButtonLogin").GetComponent<Collider>().enabled = true;
	}
	
	/// <summary>
	/// Hides a label by giving it a new copy of its material with white at zero alpha; the caller
	/// still has to disable the matching button collider.
	/// </summary>
	void HideButton (GameObject button) {
		UILabel localLbl = button.GetComponent<UILabel>();
		Color localColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		Material localMaterial = new Material(localLbl.material);
		localMaterial.color = localColor;
		localLbl.material = localMaterial;
	}
	
	/// <summary>
	/// Same as HideButton but with full alpha; each call creates another material copy.
	/// </summary>
	void ShowButton (GameObject button) {
		UILabel localLbl = button.GetComponent<UILabel>();
		Color localColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		Material localMaterial = new Material(localLbl.material);
		localMaterial.color = localColor;
		localLbl.material = localMaterial;
	}
	
	/// <summary>
	/// On Android a banner is created whenever no purchase was received, whatever APP_FREE is; on
	/// iOS only the local flag is computed.
	/// </summary>
	public void ShowAd () {
		bool showAd = false;
		if (PLATFORM == "android") {
			if (!(APP_PAYMENT_RECEIVED)) {
				MobclixAndroid.createBanner(MobclixAndroidAd.MobclixAndroidAdAtTop, MobclixAdPlacement.BottomCentered);
				showAd = true;
			}
		} else if (PLATFORM == "ios") {
			if (APP_FREE && !(APP_PAYMENT_RECEIVED)) {
				showAd = true;
			}
		}
		if (showAd) {
		}
	}
	
	public void GetAd () {
		if (PLATFORM == "android") {
			MobclixAndroid.getAd();
		} else if (PLATFORM == "ios") {
		}
	}
		
	public void StopAd () {
		if (PLATFORM == "android") {
			MobclixAndroid.destroyBanner();
		} else if (PLATFORM == "ios") {
		}
	}
	
	public void RemoveAd () {
		if (PLATFORM == "android") {
			MobclixAndroid.hideBanner(true);
		}
		else if (PLATFORM == "ios") {
		}
	}
	
	public void AdComplete () {
	}

	// PURCHASING
	void SavePurchase() {
		// Stores the unlock as 1 under the same key Awake reads, so later launches skip ads and
		// the buy screen.
		APP_PAYMENT_RECEIVED = true;
		PlayerPrefs.SetInt("unlockDonutDeluxe", Convert.ToInt32(APP_PAYMENT_RECEIVED));
	}
	
	/// <summary>
	/// On Android, asks the billing plugin to restore transactions, but only after billing support
	/// was reported.
	/// </summary>
	public void CheckPurchases() {
		if (PLATFORM == "android") {
			
			if (ANDROID_BILLING_SUPPORTED) {
				IABAndroid.restoreTransactions();
			}
			
		} else if (PLATFORM == "ios") {
			
			if (ITUNES_BILLING_SUPPORTED) {
			}
			
		}
	}
	
	/// <summary>
	/// The attempt is logged even when billing is unsupported and no purchase request was made.
	/// </summary>
	public void PurchaseAdRemove () {
		if (PLATFORM == "android") {
			if (ANDROID_BILLING_SUPPORTED) {
				IABAndroid.purchaseProduct(ANDROID_DELUXE_PRODUCT_ID);
			}
			
		} else if (PLATFORM == "ios") {
			
			if (ITUNES_BILLING_SUPPORTED) {
			}
			
		}
		
		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "shop", "purchaseDeluxeAttempt", -1);
		GoogleAnalyticsHelper.LogPage("shop/purchaseDeluxe/attempt");
	}
	
	/// <summary>
	/// Always saves the unlock and removes the Android banner; the thanks screen and success
	/// analytics follow only while the state is STATE_GAMEOVER, the phase in which the buy screen
	/// is shown.
	/// </summary>
	public void PurchaseAdRemoveComplete () {
		SavePurchase();
		StopAd();
		if (currentGameState == STATE_GAMEOVER) {
			ShowScreenThanks();
			
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "shop", "purchaseDeluxeSuccess", -1);
			GoogleAnalyticsHelper.LogPage("shop/purchaseDeluxe/success");
		}
	}
	
	public void PurchaseAdRemoveCancel () {
		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "shop", "purchaseDeluxeCancel", -1);
		GoogleAnalyticsHelper.LogPage("shop/purchaseDeluxe/cancel");
	}
	
	public void ShowScreenLoading () {
	}
	
	public void HideScreenLoading () {
	}
	
	/// <summary>
	/// On the first launch, with no stored play count, restoring transactions lets a purchase whose
	/// local flag is missing be unlocked again.
	/// </summary>
	void HandleAndroidManagerbillingSupported (bool val) {
		ANDROID_BILLING_SUPPORTED = val;
		
		if (FIRST_PLAY) {
			CheckPurchases();
		}
	}
	
	void HandlePurchaseSucceeded(string itemId, string payload) {
	}
	
	void HandlePurchaseSignatureVerified(Hashtable result) {
		
		foreach (DictionaryEntry entry in result){
		}
		
		// The signedData entry is a JSON string; only the first order is examined, and its product
		// id must match the deluxe product for the unlock to run.
		IDictionary signedData = (IDictionary)Json.Deserialize(result["signedData"].ToString());
		List<object> orders = (List<object>)signedData["orders"];
		if (orders.Count > 0) {
			IDictionary order = (IDictionary)orders[0];
			if (PLATFORM == "android") {
		        if (order["productId"].ToString() == ANDROID_DELUXE_PRODUCT_ID) {
		        	PurchaseAdRemoveComplete();
		        }
			}
		    
		}
	}
	void HandlePurchaseCancelled(string itemId, string payload) {
		PurchaseAdRemoveCancel();
	}
	void HandlePurchaseFailed(string itemId, string payload) {
		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "shop", "purchaseDeluxeFailed", -1);
		GoogleAnalyticsHelper.LogPage("shop/purchaseDeluxe/failed");
	}
	void HandlePurchaseRefunded(string itemId, string payload) {
		GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "shop", "purchaseDeluxeRefund", -1);
		GoogleAnalyticsHelper.LogPage("shop/purchaseDeluxe/refund");
	}
	void HandleTransactionRestored() {
	}
	

	// HUD

	public void ShowMenuEnd () {
	}
	
	/// <summary>
	/// Both quit paths fade the overlay back in and then run StopGame, which returns to the title.
	/// </summary>
	public void QuitFromGameOver () {
		FadeIn();
		StopGame();
	}
	
	public void QuitFromPause () {
		FadeIn();
		StopGame();
	}

	public int GetDonutCount () {
		return donutCount;
	}
	
	/// <summary>
	/// Keeps at least one control scheme on: unchecking tilt while touch is also unchecked forces
	/// tilt back on, otherwise tilt turns off. Both tilt checkboxes are set together, and the saved
	/// pref is read back into settingTiltControl.
	/// </summary>
	public void OptionsTiltControl (bool val) {
		GameObject menuOptionsTilt = GameObject.Find("CheckboxTilt");
		GameObject menuOptionsTouch = GameObject.Find("CheckboxTouch");
		UICheckbox cbx = menuOptionsTilt.GetComponent<UICheckbox>();
		UICheckbox cbx2 = menuOptionsTouch.GetComponent<UICheckbox>();
		GameObject menuOptionsTiltInGame = GameObject.Find("CheckboxTiltGame");
		GameObject menuOptionsTouchInGame = GameObject.Find("CheckboxTouchGame");
		UICheckbox cbx3 = menuOptionsTiltInGame.GetComponent<UICheckbox>();
		UICheckbox cbx4 = menuOptionsTouchInGame.GetComponent<UICheckbox>();
		
		if (val == false) {
			if (cbx2.isChecked == false) {
				cbx.Set(true);
				cbx3.Set(true);
			} else {
				cbx.Set(false);	
				cbx3.Set(false);	
			}
		} else {
			cbx.Set(true);
			cbx3.Set(true);
		}
		
		PlayerPrefs.SetInt("tiltControl", Convert.ToInt32(cbx.isChecked));
		PlayerPrefs.Save();
		settingTiltControl = Convert.ToBoolean(PlayerPrefs.GetInt("tiltControl"));
	}
	
	/// <summary>
	/// Mirrors OptionsTiltControl for touch: turning touch off is refused while tilt is off, so
	/// both can never be unchecked at once.
	/// </summary>
	public void OptionsTouchControl (bool val) {
		GameObject menuOptionsTouch = GameObject.Find("CheckboxTouch");
		GameObject menuOptionsTilt = GameObject.Find("CheckboxTilt");
		UICheckbox cbx = menuOptionsTouch.GetComponent<UICheckbox>();
		UICheckbox cbx2 = menuOptionsTilt.GetComponent<UICheckbox>();
		GameObject menuOptionsTouchInGame = GameObject.Find("CheckboxTouchGame");
		GameObject menuOptionsTiltInGame = GameObject.Find("CheckboxTiltGame");
		UICheckbox cbx3 = menuOptionsTouchInGame.GetComponent<UICheckbox>();
		UICheckbox cbx4 = menuOptionsTiltInGame.GetComponent<UICheckbox>();

		if (val == false) {
			if (cbx2.isChecked == false) {
				cbx.Set(true);
				cbx3.Set(true);
			} else {
				cbx.Set(false);	
				cbx3.Set(false);	
			}
		} else {
			cbx.Set(true);
			cbx3.Set(true);
		}
		
		PlayerPrefs.SetInt("touchControl", Convert.ToInt32(cbx.isChecked));
		PlayerPrefs.Save();
		settingTouchControl = Convert.ToBoolean(PlayerPrefs.GetInt("touchControl"));
	}
	
	/// <summary>
	/// Keeps the default of 0 when no total was saved, and refreshes the label either way.
	/// </summary>
	void LoadTotalDonutsGetted () {
		if (PlayerPrefs.HasKey("totalDonutsGetted")) {
			TOTAL_DONUTS_GETTED = PlayerPrefs.GetInt("totalDonutsGetted");
		}
		
		UpdateDonutsGettedLabel();
		
	}
	
	void SaveTotalDonutsGetted () {
		PlayerPrefs.SetInt("totalDonutsGetted", TOTAL_DONUTS_GETTED);
		UpdateDonutsGettedLabel();
	}
	
	/// <summary>
	/// Adds a round's count and saves at once, so the total survives even if the app closes before
	/// PlayerPrefs is flushed on its own.
	/// </summary>
	void AddToTotalDonutsGetted (int donuts) {
		TOTAL_DONUTS_GETTED += donuts;
		SaveTotalDonutsGetted();
	}
	
	void UpdateDonutsGettedLabel () {
		// The n0 format adds group separators with no decimals, so 12345 shows as 12,345 in
		// cultures that use commas.
		donutsGettedLabel.text = String.Format("{0:n0}",TOTAL_DONUTS_GETTED) + "  DONUTS GETTED!";
	}
	
	/// <summary>
	/// The user id is added only when a local user exists; the app and leaderboard ids are always
	/// sent.
	/// </summary>
	public void ScoreDisplayReady () {
		
		Hashtable param = new Hashtable();
 
		param.Add("app_id", greeAppId);
		
		if(localUser != null){
    		param.Add("user_id", localUser.id);
		}
		
		param.Add("leaderboard_id", greeLeaderboardId);
		param.Add("KeyMode", "2");
		Gree.Dashboard.Launch(param);
	}
	
	public void ScoreDisplayClosed () {
	}
	
	/// <summary>
	/// Without a logged-in id it starts a login and submits nothing; with one, the dashboard opens
	/// after the report whether or not it succeeded.
	/// </summary>
	public void SubmitScore () {
		// submits score, opens Gree dashboard to current leaderboard
		if (id != null) {
			Gree.Score score = new Gree.Score(greeLeaderboardId, donutCount);
			score.ReportScore( delegate(bool success) {
				ScoreDisplayReady();
			});
			GoogleAnalyticsHelper.LogPage("game/submitScore");
			GoogleAnalyticsHelper.LogEvent("donutget", "donutget", "donut", "submitScore", donutCount);
		} else {
			GreeLogin();
		}
	}

	/// <summary>
	/// Casts a ray 6 units along +z from each of the player's hit points. A donut counts only if it
	/// has not landed and the player is not falling, getting up or hurt; otherwise the same hit is
	/// checked for ungrounded debris.
	/// </summary>
	void DonutCheck () {
		RaycastHit hit;
		
		for (int i=0; i<playerScript.hitPoints.Length; i++) {

			if (Physics.Raycast(player.transform.position + playerScript.hitPoints[i], Vector3.forward, out hit, 6)) {
				Donut tempDonut = (Donut)hit.collider.gameObject.GetComponent(typeof(Donut));
				if (tempDonut && !(tempDonut.hitGround) && playerScript.playerState != PlayerStates.FALL
					&& playerScript.playerState != PlayerStates.GETUP
					&& playerScript.playerState != PlayerStates.HURT) { 
					// found donut
					tempDonut.Collect();

					soundScript.PlayDonutSound();
					playerScript.Eat();
					
					donutCount += 1;
					
				
					// Donut count display
					UnityEngine.Object donutCountObj = Resources.Load("DonutCountPrefab");
					Vector3 vecDonutCount = new Vector3(player.transform.position.x + 0.2f, player.transform.position.y + 0.3f, player.transform.position.z + 0.25f);
					GameObject donutCountInst = (GameObject)Instantiate(donutCountObj, vecDonutCount, Quaternion.identity);
					DonutCount donutCountScript = donutCountInst.GetComponent(typeof(DonutCount)) as DonutCount;
					donutCountScript.SetNumber(donutCount);
					
					// Two-slot popup queue: if slot 2 holds a popup and slot 1 was destroyed
					// (Unity compares destroyed objects equal to null), slot 2 moves up first.
					if (donutCountObject2 != null && donutCountObject1 == null) {
						donutCountObject1 = donutCountObject2;
						donutCountObject2 = null;
					}
					
					// First catch fills slot 1; second fades slot 1 and fills slot 2; third fades
					// slot 1, moves slot 2 into slot 1 and fades it, then puts the new popup in
					// slot 2.
					if (donutCountObject1 == null) {
						donutCountObject1 = donutCountInst;
					} else if (donutCountObject2 == null) {
						DonutCount dcs;
						dcs = (DonutCount)donutCountObject1.GetComponent(typeof(DonutCount));
						dcs.Fade();
						donutCountObject2 = donutCountInst;
					} else {
						DonutCount dcs;
						dcs = (DonutCount)donutCountObject1.GetComponent(typeof(DonutCount));
						dcs.Fade();
						donutCountObject1 = donutCountObject2;
						
						
						dcs = (DonutCount)donutCountObject1.GetComponent(typeof(DonutCount));
						dcs.Fade();
						donutCountObject2 = donutCountInst;
						
					}
					

					// donut collect flash
					UnityEngine.Object donutFlashObj = Resources.Load("DonutCollectPrefab");
					Vector3 vecDonutFlash = new Vector3(tempDonut.transform.position.x, tempDonut.transform.position.y, player.transform.position.z - 0.1f);
					GameObject donutFlashInst = (GameObject)Instantiate(donutFlashObj, vecDonutFlash, Quaternion.identity);

					// Dropping the caught donut from tracking lets GameCompleteWait reach an empty
					// list.
					RemoveItemFromList(hit.collider.gameObject);
				} else {
					Debris tempDebris = (Debris)hit.collider.gameObject.GetComponent(typeof(Debris));
					// Debris that reaches the player is untracked, killed, played as a sound and
					// reported to the player, and its flash is tinted by setting blue to 0.5 with
					// full red and green.
					if (tempDebris && !(tempDebris.hitGround)) {
						RemoveItemFromList(hit.collider.gameObject);
						tempDebris.Die();
						
						soundScript.PlaySound("debris", 0.6f);

						playerScript.HitByDebris();
						
						// debris collect flash
						UnityEngine.Object debrisFlashObj = Resources.Load("DonutCollectPrefab");
						Vector3 vecDebrisFlash = new Vector3(tempDebris.transform.position.x, tempDebris.transform.position.y, player.transform.position.z - 0.1f);
						GameObject debrisFlashInst = (GameObject)Instantiate(debrisFlashObj, vecDebrisFlash, Quaternion.identity);
						Color debrisFlashColor = debrisFlashInst.renderer.material.color;
						debrisFlashColor.r = 1.0f;debrisFlashColor.g = 1.0f;debrisFlashColor.b = 0.5f;
						debrisFlashInst.renderer.material.color = debrisFlashColor;
						
					} else {
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Grounded donuts are only untracked and stay in the scene; grounded debris is untracked and
	/// killed.
	/// </summary>
	void ItemCheckGround () {
		for (int i=0; i<itemList.Count; i++) {
			Donut tempDonut = (Donut)itemList[i].GetComponent(typeof(Donut));
			if (tempDonut) {
				if (tempDonut.hitGround) {
					RemoveItemFromList(itemList[i]);
				}
			} else {
				Debris tempDebris = (Debris)itemList[i].GetComponent(typeof(Debris));
				if (tempDebris) {
					if (tempDebris.hitGround) {
						RemoveItemFromList(itemList[i]);
						tempDebris.Die();
					}
				} else {
					
				}
			}
		}
	}
	
	/// <summary>
	/// Reads only the first touch. A drag moving more than 10 pixels up in one frame jumps and more
	/// than 10 down drops; a smaller move does neither.
	/// </summary>
	void TouchControl () {
		// swipe controls for jumping
		if (Input.touchCount > 0) {
		if (Input.GetTouch(0).phase == TouchPhase.Moved) {
			Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
			if (deltaPosition.y > 10) {
				playerScript.Jump();
				if (debugLabel) {

				}
			} else if (deltaPosition.y < -10) {
				playerScript.Drop();
			}
		}
		}
		
		//  touch lr controls
		if (Input.touchCount > 0)
		{
			// Touching the right half moves right and the left half moves left; on an 800 pixel
			// wide screen a touch at exactly x = 400 moves neither way.
			touchPercentage = Input.GetTouch(0).position.x / Screen.width;
			
			if (Input.GetTouch(0).position.x > Screen.width/2) {
				playerScript.keyHitRight = true;
				if (playerScript.playerState == PlayerStates.STAND || 
						playerScript.playerState == PlayerStates.WALK || 
						playerScript.playerState == PlayerStates.JUMP_UP || 
						playerScript.playerState == PlayerStates.JUMP_DOWN) {
					playerScript.MoveRight(1);
				}
			}
			if (Input.GetTouch(0).position.x < Screen.width/2) {
				playerScript.keyHitLeft = true;
				if (playerScript.playerState == PlayerStates.STAND || 
						playerScript.playerState == PlayerStates.WALK || 
						playerScript.playerState == PlayerStates.JUMP_UP || 
						playerScript.playerState == PlayerStates.JUMP_DOWN) {
					playerScript.MoveLeft(1);
				}
			}
			
			if (debugLabel) {
			}
			
		}
	}
	
	void AccelControl () {
		
		// tilt lr controls
		Vector3 dir = Vector3.zero;
		
		// Device y acceleration drives sideways movement: below -0.05 moves right, above 0.05
		// moves left, and the dead zone in between does nothing. A reading of -0.3 calls
		// MoveRight(0.6), since speed is twice the tilt.
		dir.x = Input.acceleration.y;
		
		// normalize acceleration vector to unit length
		if (dir.sqrMagnitude > 1) {
			dir.Normalize();
		}
		
		
		float playerAcceleration = 0;
		
		// get rotation (tilt) as vector from input accelerometer
		playerAcceleration = Input.acceleration.y;
		
		// if tilt angle encroaches on screen center use move player left or right
		if (playerAcceleration < -0.05f) {
			playerScript.keyHitRight = true;
			if (playerScript.playerState == PlayerStates.STAND || 
					playerScript.playerState == PlayerStates.WALK || 
					playerScript.playerState == PlayerStates.JUMP_UP || 
					playerScript.playerState == PlayerStates.JUMP_DOWN) {
				playerScript.MoveRight(-playerAcceleration * 2f);
			}
		} else if (playerAcceleration > 0.05f) {
			playerScript.keyHitLeft = true;
			if (playerScript.playerState == PlayerStates.STAND || 
					playerScript.playerState == PlayerStates.WALK || 
					playerScript.playerState == PlayerStates.JUMP_UP || 
					playerScript.playerState == PlayerStates.JUMP_DOWN) {
				playerScript.MoveLeft(playerAcceleration * 2f);
			}
		}
		
		// up/down/jump control
		Vector3 newAccel = Input.acceleration;

		// Low-pass the accelerometer value for remove noise (smoothing)
		lastAccel = Vector3.Lerp(lastAccel, newAccel, 1.0f / 60.0f);
		  
		deltaAccel = newAccel - lastAccel;
		  if (deltaAccel.sqrMagnitude >= jumpThreshold) {
			playerScript.Jump();
		}
		
		if (debugLabel) {
		}
	}
	
	void SetCameraRotation (Vector3 _val) {
		// Sets absolute angles, replacing any earlier rotation rather than adding to it.
		camera.transform.eulerAngles = _val;
	}

}
