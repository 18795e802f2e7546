using System.Collections.Generic;
using System.IO;
using System.Linq;

using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played through the example's scene.
/// </summary>
public class JobTests : Game
{
	[Fact]
	public void StartUpShowsTheTitleAndTheSavedState()
	{
		File.WriteAllLines( prefs, new[]{ "totalPlays=4", "totalDonutsGetted=1234", "tiltControl=0", "touchControl=1" } );
		Start( null );
		
		Assert.NotNull( GameObject.Find( "MainTitle" ) );
		Assert.Equal( "music_title", Music );
		// 1234 is shown with a thousands separator and two spaces before the words.
		Assert.Equal( "1,234  DONUTS GETTED!", main.donutsGettedLabel.text );
		Assert.False( Find<UICheckbox>( "CheckboxTilt" ).isChecked );
		Assert.False( Find<UICheckbox>( "CheckboxTiltGame" ).isChecked );
		Assert.True( Find<UICheckbox>( "CheckboxTouch" ).isChecked );
		Assert.True( Find<UICheckbox>( "CheckboxTouchGame" ).isChecked );
		// The label stays empty until one more frame has run. The name shown then is GREE_USER,
		// which Game sets to "Tester", in capitals.
		Assert.Equal( "", Find<UILabel>( "LoginLabel" ).text );
		Run( 1 );
		Assert.Equal( "LOGGED  IN  AS  TESTER", Find<UILabel>( "LoginLabel" ).text );
		// Quit is what writes the prefs file. The 4 read at start becomes 5, so this start counted
		// one play.
		Engine.Quit();
		Assert.Equal( "totalPlays=5", Saved( "totalPlays" ) );
	}
	
	[Fact]
	public void TheTitleTiltsWithTheAccelerometer()
	{
		// Each reading is checked after one frame. The expected angles are -0.25 × -4 = 1.00 for x
		// and 0.75 × 3 = 2.25 for y.
		Input.acceleration = new Vector3( -0.25F, 0.75F, 0 );
		Run( 1 );
		Assert.Equal( "1.00 2.25 0.00", Show( GameObject.Find( "MainTitle" ).transform.eulerAngles ) );
		
		// a reading longer than one is clamped to length one
		Input.acceleration = new Vector3( -3F, 0, 0 );
		Run( 1 );
		// Clamping (-3, 0, 0) to length one gives (-1, 0, 0), and -1 × -4 = 4.00.
		Assert.Equal( "4.00 0.00 0.00", Show( GameObject.Find( "MainTitle" ).transform.eulerAngles ) );
	}
	
	[Fact]
	public void PlayBuildsTheStageAndDropsAsTheScriptSays()
	{
		Play();
		Assert.Equal( MainDonutGet.STATE_GAME, main.currentGameState );
		Assert.Equal( "music_stage1", Music );
		
		List<string> drops = new List<string>();
		HashSet<GameObject> seen = new HashSet<GameObject>();
		// The loop is inclusive to reach frame 495. Each frame is sampled before it runs, so entry
		// 0 is the state straight after Play.
		for ( int frame = 0; frame <= 495; frame++ )
		{
			// HashSet.Add returns true only the first time, so each item is logged once, at the
			// first frame it is seen.
			foreach ( GameObject item in Items.Where( seen.Add ) )
			{
				drops.Add( frame + " " + item.name + " " + Show( item.transform.position ) );
			}
			Run( 1 );
		}
		
		// three seconds a step (superSlow), then one and a half (slow); code 10 drops nothing
		Assert.Equal( new[]{ "0 dropDonut1 -0.05 10.00 -1.10", "90 dropDonut1 -0.60 10.00 -1.10", "180 dropDonut2 0.80 10.00 -1.10",
			"270 dropDonut1 -1.35 10.00 -1.10", "360 dropDebris 0.05 10.00 -1.10", "405 dropDonut3 1.45 10.00 -1.10",
			"495 dropDonut2 -1.90 10.00 -1.10", "495 dropDonut1 2.00 10.00 -1.10" }, drops );
		Assert.Null( GameObject.Find( "MainTitle" ) );
	}
	
	[Fact]
	public void KeysTouchesAndTiltMoveThePlayerAndTheCameraFollows()
	{
		Play();
		Input.SetKey( "right", true );
		Run( 10 );
		// Ten frames of the right key give x = 1.0, so walking moves 0.1 a frame; precision 3
		// allows an error under 0.0005.
		Assert.Equal( 1.0F, player.transform.position.x, 3 );
		Assert.Equal( PlayerStates.WALK, player.playerState );
		Input.SetKey( "right", false );
		Run( 1 );
		Assert.Equal( PlayerStates.STAND, player.playerState );
		
		Input.SetKey( "up", true );
		Run( 1 );
		// The key is released before the assert, so a single frame of "up" is enough to start the
		// jump.
		Input.SetKey( "up", false );
		Assert.Equal( PlayerStates.JUMP_UP, player.playerState );
		Until( () => player.playerState == PlayerStates.STAND );
		
		// a finger on the left half, on the right half, then a swipe up
		Input.SetTouch( new Vector2( 100, 100 ), new Vector2( 0, 0 ) );
		// Screen width is 480, so x = 100 is on the left half. Five frames move from 1.0 to 0.5,
		// the same 0.1 a frame as the keys.
		Run( 5 );
		Assert.Equal( 0.5F, player.transform.position.x, 3 );
		Input.SetTouch( new Vector2( 400, 100 ), new Vector2( 0, 0 ) );
		Run( 10 );
		Assert.Equal( 1.5F, player.transform.position.x, 3 );
		Input.SetTouch( new Vector2( 240, 100 ), new Vector2( 0, 20 ) );
		Run( 1 );
		Assert.Equal( PlayerStates.JUMP_UP, player.playerState );
		Input.UntouchAll();
		Until( () => player.playerState == PlayerStates.STAND );
		
		Input.acceleration = new Vector3( 0, 0.5F, 0 );
		// Ten frames from 1.5 to 0.5: a positive y reading moves the player left at 0.1 a frame.
		Run( 10 );
		Assert.Equal( 0.5F, player.transform.position.x, 3 );
		Input.acceleration = new Vector3( 0, -0.5F, 0 );
		Run( 60 );
		// Sixty frames at 0.1 would pass the edge, and exact equality shows the position is
		// clamped to the constant. The camera is clamped to its own constant.
		Assert.Equal( Player.MOVE_MAX, player.transform.position.x );
		Assert.Equal( Player.CAM_MOVE_MAX, main.camera.transform.position.x );
	}
	
	[Fact]
	public void ACaughtDonutCountsWithItsComboSoundNumberAndFlash()
	{
		Play();
		Run( 10 );
		// The drop joins the one the script made at the first step, and the wait for two catches
		// covers both.
		level.DropItem( "1", 3 );
		Until( () => main.GetDonutCount() == 1 );
		Assert.Equal( "1", Find<UILabel>( "Label" ).text );
		Assert.NotNull( GameObject.Find( "DonutCollectPrefab(Clone)" ) );
		Until( () => main.GetDonutCount() == 2 );
		Assert.Empty( main.GetItemList() );
		// Two catches in a row give the "a" sound, then the "b" sound, and nothing else starting
		// with "sound donut".
		Assert.Equal( new[]{ "sound donut_get_a", "sound donut_get_b" }, Output.Split( '\n' ).Where( l => l.StartsWith( "sound donut" ) ) );
		
		Run( 45 );
		// After 45 more frames (1.5 s) both effect clones are gone.
		Assert.Null( GameObject.Find( "DonutCountPrefab(Clone)" ) );
		Assert.Null( GameObject.Find( "DonutCollectPrefab(Clone)" ) );
		
		// more than a second later the sequence starts again
		level.DropItem( "1", 3 );
		Until( () => main.GetDonutCount() == 3 );
		Assert.Equal( 2, Count( "sound donut_get_a" ) );
	}
	
	[Fact]
	public void DebrisHurtsThePlayerAndWhatLandsLeavesTheFallingList()
	{
		Play();
		Input.SetKey( "right", true );
		// 25 frames of walking bring the player to x = 2.5 before the drops.
		Run( 25 );
		Input.SetKey( "right", false );
		level.DropItem( "9", 6 );
		// Last() takes the item DropItem has just added, so new items go to the end of the list.
		GameObject debris = main.GetItemList().Last();
		Run( 20 );
		level.DropItem( "1", 6 );
		Donut donut = main.GetItemList().Last().GetComponent<Donut>();
		
		Until( () => player.playerState == PlayerStates.HURT );
		Assert.Equal( 1, Count( "sound injury" ) );
		Assert.Contains( "sound debris_", Output );
		// The hit takes the debris off the falling list at once, but the object itself is only
		// destroyed at the end of a frame.
		Assert.DoesNotContain( debris, main.GetItemList() );
		Run( 1 );
		Assert.True( debris == null );
		
		// no catch while hurt: the donut lands
		Until( () => donut.hitGround );
		Run( 1 );
		// The donut lands while the player is hurt, so it is not caught. The list drops it one
		// frame after hitGround.
		Assert.Equal( 0, main.GetDonutCount() );
		Assert.DoesNotContain( donut.gameObject, main.GetItemList() );
		
		level.DropItem( "9", 0 );
		debris = main.GetItemList().Last();
		Until( () => debris == null );
		// Debris that reaches the ground plays the land sound once and leaves the list as well.
		Assert.Equal( 1, Count( "sound land" ) );
		Assert.DoesNotContain( debris, main.GetItemList() );
	}
	
	[Fact]
	public void LaterStagesChangeMusicShopFireAndOverlayThenTheGameCompletes()
	{
		Play();
		Until( () => level.currentStage == 2 );
		// The asserts expect the stage change's music and fades to have finished after 61 frames,
		// just over two seconds.
		Run( 61 );
		Assert.Equal( "music_stage2", Music );
		// Only the current stage's shop is shown: alpha 1 for shop 2, 0 for the others.
		Assert.Equal( new[]{ 0F, 1F, 0F }, new[]{ 1, 2, 3 }.Select( i => main.GetShop( i ).renderer.material.color.a ) );
		Assert.Equal( 7F, main.GetParticleFire().emissionRate );
		Assert.Equal( 3F, main.GetParticleSmoke().emissionRate );
		// Fire, smoke and overlay grow with the stage: 7/3/0.4 at stage 2 and 12/5/0.7 at stage 3.
		Assert.Equal( 0.4F, main.fireOverlay.renderer.material.color.a, 3 );
		
		Until( () => level.currentStage == 3 );
		Run( 61 );
		Assert.Equal( "music_stage3", Music );
		Assert.Equal( new[]{ 0F, 0F, 1F }, new[]{ 1, 2, 3 }.Select( i => main.GetShop( i ).renderer.material.color.a ) );
		Assert.Equal( 12F, main.GetParticleFire().emissionRate );
		Assert.Equal( 5F, main.GetParticleSmoke().emissionRate );
		Assert.Equal( 0.7F, main.fireOverlay.renderer.material.color.a, 3 );
		
		Until( () => level.GetGameIsComplete() );
		Assert.NotEmpty( main.GetItemList() );
		// When the script ends, items are still falling and the state is still GAME. Game over
		// comes only after the list has emptied.
		Assert.Equal( MainDonutGet.STATE_GAME, main.currentGameState );
		Until( () => main.currentGameState == MainDonutGet.STATE_GAMEOVER );
		Assert.Empty( main.GetItemList() );
	}
	
	[Fact]
	public void UnpaidGameOverShowsTheBuyScreenThenCountsUpTheScore()
	{
		PlayToEnd();
		int donuts = main.GetDonutCount();
		// A whole game catches more than two donuts, so the count-up below has values strictly
		// between 1 and the total to pass through.
		Assert.True( donuts > 2 );
		Assert.Equal( MainDonutGet.STATE_GAMEOVER, main.currentGameState );
		Assert.Equal( "MenuEnterFromRight", main.menuScreenBuy.GetComponent<Animation>().lastPlayed );
		// An unpaid game over shows the buy screen first. The game-over menu has played no
		// animation yet.
		Assert.Null( main.menuGameOver.GetComponent<Animation>().lastPlayed );
		
		Press( "HideScreenBuy" );
		Assert.Equal( MainDonutGet.STATE_GAMEOVER_SCREEN, main.currentGameState );
		Assert.Equal( "MenuEnterFromRight", main.menuGameOver.GetComponent<Animation>().lastPlayed );
		UILabel score = main.menuGameOver.GetComponent<ScreenGameOver>().scoreLabel;
		Run( 46 );
		// After 46 frames the first word of the label is a number partway up the count; after 92
		// it shows the full total and the completion line.
		Assert.InRange( int.Parse( score.text.Split( ' ' )[ 0 ] ), 1, donuts - 1 );
		Run( 46 );
		Assert.Equal( donuts + "  DONUTS!", score.text );
		Assert.Contains( "DonutCountComplete!!!", Output );
	}
	
	[Fact]
	public void PauseStopsTheGameAndResumeGoesOn()
	{
		Play();
		Run( 30 );
		Press( "PauseGame" );
		// Thirty frames after Play only the first scripted item is falling. Its height and the
		// player's x are taken at the moment of the pause.
		float y = Items[ 0 ].transform.position.y, x = player.transform.position.x;
		Input.SetKey( "left", true );
		// The left key stays held through the pause and after it, yet nothing moves for 45 frames
		// and no new item appears.
		Run( 45 );
		Assert.Equal( y, Items[ 0 ].transform.position.y );
		Assert.Single( Items );
		Assert.Equal( x, player.transform.position.x );
		Assert.Null( Music );
		Assert.True( main.GetParticleFire().isPaused );
		
		Press( "ResumeGame" );
		Run( 1 );
		Assert.True( Items[ 0 ].transform.position.y < y );
		Assert.True( player.transform.position.x < x );
		// The first frame after the resume moves the item and the player and adds a second item.
		Assert.Equal( 2, Items.Count );
		Assert.Equal( "music_stage1", Music );
		Assert.False( main.GetParticleFire().isPaused );
		
		// a pause shorter than a step's wait: the next step still comes a whole wait after the resume
		Run( 88 );
		// Frames since the resume: 1 + 88 = 89 is still step 2. The 90th, a whole 3-second wait,
		// reaches step 3.
		Assert.Equal( 2, level.currentStep );
		Run( 1 );
		Assert.Equal( 3, level.currentStep );
	}
	
	[Fact]
	public void RestartAndQuitAddTheDonutsToTheSavedTotal()
	{
		Play();
		Until( () => main.GetDonutCount() == 1 );
		Press( "RestartGame" );
		Run( 2 );
		Assert.Equal( MainDonutGet.STATE_GAME, main.currentGameState );
		Assert.Equal( 0, main.GetDonutCount() );
		Assert.Equal( 1, level.currentStage );
		Assert.Equal( "music_stage1", Music );
		// The prefs file was new, so the total starts at 0. Restarting adds the game's 1 to it and
		// resets the count, stage and music.
		Assert.Equal( "1  DONUTS GETTED!", main.donutsGettedLabel.text );
		
		Until( () => main.GetDonutCount() == 1 );
		Press( "QuitFromGameOver" );
		Run( 1 );
		Assert.Equal( MainDonutGet.STATE_TITLE, main.currentGameState );
		Assert.NotNull( GameObject.Find( "MainTitle" ) );
		Assert.Null( GameObject.Find( "PlayerMesh" ) );
		Assert.Empty( Items );
		Assert.Equal( "music_title", Music );
		// Quitting to the title adds the second game's 1, making 2. Quit then writes it to the
		// file.
		Assert.Equal( "2  DONUTS GETTED!", main.donutsGettedLabel.text );
		Engine.Quit();
		Assert.Equal( "totalDonutsGetted=2", Saved( "totalDonutsGetted" ) );
	}
	
	[Fact]
	public void TiltAndTouchCannotBothBeOffAndTheChoiceIsSaved()
	{
		Press( "OptionsTiltControl", "false" );
		Assert.False( main.settingTiltControl );
		Assert.False( Find<UICheckbox>( "CheckboxTilt" ).isChecked );
		Assert.False( Find<UICheckbox>( "CheckboxTiltGame" ).isChecked );
		// Saved reads the file directly, so the option was written at the press, with no Quit.
		Assert.Equal( "tiltControl=0", Saved( "tiltControl" ) );
		
		Press( "OptionsTouchControl", "false" );
		// Turning touch off while tilt is off is refused: touch stays on and its in-game checkbox
		// stays checked.
		Assert.True( main.settingTouchControl );
		Assert.True( Find<UICheckbox>( "CheckboxTouchGame" ).isChecked );
		
		Press( "OptionsTiltControl", "true" );
		Press( "OptionsTouchControl", "false" );
		Assert.True( main.settingTiltControl );
		Assert.False( main.settingTouchControl );
		// Once tilt is on again, touch can be turned off, and that is saved too.
		Assert.False( Find<UICheckbox>( "CheckboxTouchGame" ).isChecked );
		Assert.Equal( "touchControl=0", Saved( "touchControl" ) );
	}
	
	[Fact]
	public void LoginLogoutAndScoresShowOnTheLabelsAndTheBoard()
	{
		Run( 1 );
		Assert.Equal( "LOGGED  IN  AS  TESTER", Find<UILabel>( "LoginLabel" ).text );
		// Alphas in the order login, logout, leaderboard: while signed in, only the login label is
		// hidden.
		Assert.Equal( new[]{ 0F, 1F, 1F }, Labels() );
		Assert.Equal( new[]{ false, true, true }, Buttons() );
		
		Press( "GreeLogout" );
		Assert.Equal( new[]{ 0F, 0F, 0F }, Labels() );
		// Logging out hides all three labels and disables all three buttons at once. Only on the
		// next frame does the login pair return.
		Assert.Equal( new[]{ false, false, false }, Buttons() );
		Run( 1 );
		Assert.Equal( new[]{ 1F, 0F, 0F }, Labels() );
		Assert.Equal( new[]{ true, false, false }, Buttons() );
		Assert.Equal( "", Find<UILabel>( "LoginLabel" ).text );
		
		// submitting while signed out signs in
		Press( "SubmitScore" );
		Run( 1 );
		Assert.Equal( "LOGGED  IN  AS  TESTER", Find<UILabel>( "LoginLabel" ).text );
		Assert.DoesNotContain( "leaderboard", Output );
		
		Play();
		Until( () => main.GetDonutCount() == 1 );
		Press( "SubmitScore" );
		Run( 1 );
		// The board lists the player's name and score, a single caught donut.
		Assert.Contains( "leaderboard 10001249\n  Tester 1\n", Output );
		Press( "ShowScores" );
		Run( 1 );
		// ShowScores prints the same board again, so the score line appears twice in the output.
		Assert.Equal( 2, Count( "  Tester 1" ) );
		Assert.Contains( "Dashboard:Closed.", Output );
	}
	
	float[] Labels()
	{
		// Label visibility is read from the alpha of each label material's colour.
		return new[]{ "LabelLogin", "LabelLogout", "LabelLeaderboard" }.Select( n => Find<UILabel>( n ).material.color.a ).ToArray();
	}
	
	bool[] Buttons()
	{
		// A button is usable when its Collider is enabled.
		return new[]{ "ButtonLogin", "ButtonLogout", "ButtonLeaderboard" }.Select( n => Find<Collider>( n ).enabled ).ToArray();
	}
	
	[Fact]
	public void AndroidPurchaseAnswersUnpaidUntilAVerifiedDeluxeOrderUnlocksIt()
	{
		// Start sets UNITY_PLATFORM before rebuilding, so the scene starts as Android.
		Start( "Android" );
		Press( "PurchaseAdRemove" );
		Run( 1 );
		Assert.Contains( "analytics page shop/purchaseDeluxe/failed", Output );
		
		PlayToEnd();
		IABAndroidManager store = Find<IABAndroidManager>( "IABAndroidManager" );
		// An order for another product saves nothing. Saved returns null when the file has no line
		// for the key.
		store.VerifiedPurchase( "{\"orders\":[{\"productId\":\"another_product\"}]}" );
		Engine.Quit();
		Assert.Null( Saved( "unlockDonutDeluxe" ) );
		
		store.VerifiedPurchase( "{\"orders\":[{\"productId\":\"donut_deluxe_upgrade\"}]}" );
		// Quit is called after each purchase to write the prefs, so the file shows what that
		// purchase changed.
		Engine.Quit();
		Assert.Equal( "unlockDonutDeluxe=1", Saved( "unlockDonutDeluxe" ) );
		Assert.Contains( "ad destroyBanner", Output );
		Assert.Equal( "MenuEnterFromRight", main.menuScreenThanks.GetComponent<Animation>().lastPlayed );
		
		Press( "HideScreenThanks" );
		Press( "RestartGame" );
		Run( 1 );
		Until( () => main.currentGameState != MainDonutGet.STATE_GAME );
		Assert.Equal( MainDonutGet.STATE_GAMEOVER_SCREEN, main.currentGameState );
		// The paid game goes straight to the game-over screen. The promo page was logged once, by
		// the unpaid game over before it.
		Assert.Equal( 1, Count( "analytics page game/buyPromo" ) );
	}
	
	[Fact]
	public void AndroidShowsABannerWhileUnpaid()
	{
		Start( "Android" );
		Assert.Equal( 1, Count( "ad createBanner MobclixAndroidAdAtTop BottomCentered" ) );
		File.WriteAllLines( prefs, new[]{ "unlockDonutDeluxe=1" } );
		Start( "Android" );
		// Output builds up across starts, so a count still at 1 means the paid start created no
		// banner.
		Assert.Equal( 1, Count( "ad createBanner MobclixAndroidAdAtTop BottomCentered" ) );
	}
	
	[Fact]
	public void EachLinkButtonOpensItsAddress()
	{
		string[] buttons = { "ShowMenuMore", "ClickIxvobexLogo", "ClickFacebook", "ClickTwitter", "ClickLinkLorvovik", "ClickLinkDorleto",
			"ClickLinkCryptic", "ClickLinkMatt", "ClickLinkOblenia", "ClickLinkEricG", "ClickLinkTelnevel", "ClickLinkEricD" };
		foreach ( string button in buttons )
		{
			Press( button );
		}
		// Twelve presses give twelve distinct addresses, so no two buttons open the same one.
		Assert.Equal( 12, Output.Split( '\n' ).Where( l => l.StartsWith( "OpenURL http" ) ).Distinct().Count() );
		Assert.Equal( 1, Count( "OpenURL http://www.twitter.com/exampledev" ) );
	}
	
	[Fact]
	public void TheScenesAnchorAndStartPositionPlaceTheirObjects()
	{
		// the scene's login label, just below the login button; the game-over menu, off to the right
		Vector3 button = GameObject.Find( "ButtonLogin" ).transform.position;
		// The login label sits 0.5 below the login button; Show rounds both to two decimals before
		// comparing.
		Assert.Equal( Show( button + new Vector3( 0, -0.5F, 0 ) ), Show( GameObject.Find( "LoginLabel" ).transform.position ) );
		Assert.Equal( "10.00 -100.00 0.00", Show( main.menuGameOver.transform.position ) );
		
		// with a UI camera, also shifted by its parent's offset from that camera
		Engine.Reset();
		GameObject anchor = new GameObject( "Anchor" );
		anchor.transform.position = new Vector3( 1, 2, 0 );
		GameObject panel = new GameObject( "Panel" );
		panel.transform.position = new Vector3( 0, 0, 5 );
		GameObject uiCamera = new GameObject( "UICamera" );
		uiCamera.transform.position = new Vector3( 0, 0, -5 );
		GameObject locked = new GameObject( "Locked" );
		locked.transform.parent = panel.transform;
		LockToAnchor lockToAnchor = locked.AddComponent<LockToAnchor>();
		lockToAnchor.anchorObject = anchor;
		lockToAnchor.offsetX = 0.5F;
		lockToAnchor.offsetY = -1F;
		lockToAnchor.uiCamera = uiCamera.AddComponent<Camera>();
		Engine.Begin();
		// The parent panel's offset from the camera is (0, 0, 5) - (0, 0, -5) = (0, 0, 10). Adding
		// it to the anchor (1, 2, 0) and the offset (0.5, -1) gives (1.5, 1, 10).
		Assert.Equal( "1.50 1.00 10.00", Show( locked.transform.position ) );
	}
	
	[Fact]
	public void MusicDoesNotRestartTheSongPlayingAndPausesResumesAndStops()
	{
		sound.PlayMusic( "title" );
		// The constructor's start already wrote this line, so asking for the song already playing
		// writes no second one.
		Assert.Equal( 1, Count( "sound music_title" ) );
		sound.PauseMusic();
		Assert.Null( Music );
		sound.ResumeMusic();
		Assert.Equal( "music_title", Music );
		sound.StopMusic();
		Assert.Null( Music );
		sound.PlayMusic( "title" );
		Assert.Equal( "music_title", Music );
		// After a stop the song plays again. The calls between the two counts add two more lines.
		Assert.Equal( 3, Count( "sound music_title" ) );
	}
}
