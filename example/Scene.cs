using System.Reflection;

using UnityEngine;

/// <summary>
/// What the engine would load from the scene files, which are not written: the game's objects and prefabs, with the
/// project's real components and blank placeholders where the engine would have art.
/// </summary>
public static class Scene
{
	// A fresh scene, awake and ready for its first frame; returns the object holding MainDonutGet.
	public static MainDonutGet Build()
	{
		Engine.Reset();
		
		GameObject camera = Make( "Camera", null, new Vector3( 0, 1, -10 ) );
		camera.AddComponent<Camera>();
		
		// the sound object: seven sources and a clip for every clip field, named after the field
		GameObject sound = Make( "SoundController", null, Vector3.zero );
		SoundController soundController = sound.AddComponent<SoundController>();
		foreach ( FieldInfo field in typeof( SoundController ).GetFields() )
		{
			if ( field.FieldType == typeof( AudioSource ) )
			{
				field.SetValue( soundController, sound.AddComponent<AudioSource>() );
			}
			else if ( field.FieldType == typeof( AudioClip ) )
			{
				field.SetValue( soundController, new AudioClip { name = field.Name } );
			}
		}
		
		// the UI, far below the stage so that no ray of the player's meets its buttons
		Vector3 ui = new Vector3( 0, -100, 0 );
		foreach ( string name in new[]{ "CheckboxTilt", "CheckboxTouch", "CheckboxTiltGame", "CheckboxTouchGame" } )
		{
			Make( name, null, ui ).AddComponent<UICheckbox>();
		}
		foreach ( string name in new[]{ "LabelLogin", "LabelLogout", "LabelLeaderboard", "LoginLabel" } )
		{
			Make( name, null, ui ).AddComponent<UILabel>();
		}
		foreach ( string name in new[]{ "ButtonLogin", "ButtonLogout", "ButtonLeaderboard" } )
		{
			Make( name, null, ui ).AddComponent<Collider>();
		}
		// the login label stands just below the login button
		LockToAnchor loginLock = GameObject.Find( "LoginLabel" ).AddComponent<LockToAnchor>();
		loginLock.anchorObject = GameObject.Find( "ButtonLogin" );
		loginLock.offsetY = -0.5F;
		Make( "IABAndroidManager", null, ui ).AddComponent<IABAndroidManager>();
		
		GameObject main = Make( "MainDonutGet", null, Vector3.zero );
		MainDonutGet mainScript = main.AddComponent<MainDonutGet>();
		mainScript.camera = camera;
		mainScript.soundObject = sound;
		mainScript.fadeOverlay = Overlay( "FadeOverlay", camera );
		mainScript.fireOverlay = Overlay( "FireOverlay", camera );
		mainScript.menuBGPanel = Menu( "MenuBGPanel" );
		mainScript.menuGameOver = Menu( "MenuGameOver" );
		mainScript.menuGameMenu = Menu( "MenuGameMenu" );
		mainScript.menuScreenBuy = Menu( "MenuScreenBuy" );
		mainScript.menuScreenThanks = Menu( "MenuScreenThanks" );
		// the game-over menu starts off to the right, where its MenuEnterFromRight brings it in from
		StartAtPosition startAtPosition = mainScript.menuGameOver.AddComponent<StartAtPosition>();
		startAtPosition.startX = 10;
		startAtPosition.startY = ui.y;
		ScreenGameOver screenGameOver = mainScript.menuGameOver.AddComponent<ScreenGameOver>();
		screenGameOver.scoreLabel = Make( "ScoreLabel", mainScript.menuGameOver, ui ).AddComponent<UILabel>();
		mainScript.donutsGettedLabel = Make( "DonutsGettedLabel", null, ui ).AddComponent<UILabel>();
		
		BuildPrefabs();
		Engine.Begin();
		return mainScript;
	}
	
	static void BuildPrefabs()
	{
		Prefab( "MainTitle" ).AddComponent<MainTitle>();
		
		// the stage set; the player stands nearer the camera than the drops fall (LevelData.DROP_DEPTH)
		GameObject stageSet = Prefab( "MainGameSet" );
		foreach ( string name in new[]{ "Shop", "Shop2", "Shop3" } )
		{
			Make( name, stageSet, new Vector3( 0, 2, 5 ) ).AddComponent<Renderer>();
		}
		Make( "ParticleFire", stageSet, new Vector3( 0, 3, 4 ) ).AddComponent<ParticleSystem>();
		Make( "ParticleSmoke", stageSet, new Vector3( 0, 4, 4 ) ).AddComponent<ParticleSystem>();
		Make( "PlayerMesh", stageSet, new Vector3( 0, 0, -3 ) ).AddComponent<Player>();
		
		for ( int i = 1; i <= 5; i++ )
		{
			Item( "Donut" + i ).AddComponent<Donut>();
		}
		for ( int i = 1; i <= 4; i++ )
		{
			Item( "Debris" + i ).AddComponent<Debris>();
		}
		
		GameObject count = Prefab( "DonutCountPrefab" );
		DonutCount donutCount = count.AddComponent<DonutCount>();
		donutCount.labelObject = Make( "Label", count, Vector3.zero );
		donutCount.labelObject.AddComponent<UILabel>();
		donutCount.ringObject = Make( "Ring", count, Vector3.zero );
		donutCount.ringObject.AddComponent<Renderer>();
		
		GameObject collect = Prefab( "DonutCollectPrefab" );
		collect.AddComponent<DonutCollect>();
		collect.AddComponent<SpriteAnimation>().name = "DonutCollect";
		
		foreach ( string name in new[]{ "MainTitle", "MainGameSet", "DonutCountPrefab", "DonutCollectPrefab", "Donut1", "Donut2", "Donut3", "Donut4", "Donut5", "Debris1", "Debris2", "Debris3", "Debris4" } )
		{
			Resources.Register( GameObject.Find( name ) );
		}
	}
	
	static GameObject Make( string name, GameObject parent, Vector3 position )
	{
		GameObject made = new GameObject( name );
		made.transform.parent = parent == null ? null : parent.transform;
		made.transform.position = position;
		return made;
	}
	
	// a prefab's root, with a blank placeholder for its art
	static GameObject Prefab( string name )
	{
		GameObject prefab = Make( name, null, Vector3.zero );
		prefab.AddComponent<Renderer>();
		return prefab;
	}
	
	// what falls: tagged "item", with a collider the player's rays can meet
	static GameObject Item( string name )
	{
		GameObject item = Prefab( name );
		item.tag = "item";
		item.AddComponent<Collider>().size = new Vector3( 0.5F, 0.5F, 0.5F );
		return item;
	}
	
	static GameObject Overlay( string name, GameObject camera )
	{
		GameObject overlay = Make( name, camera, new Vector3( 0, 1, -9 ) );
		overlay.AddComponent<Renderer>().material.color = new Color( 1, 1, 1, 0 );
		overlay.active = false;
		return overlay;
	}
	
	static GameObject Menu( string name )
	{
		GameObject menu = Make( name, null, new Vector3( 0, -100, 0 ) );
		menu.AddComponent<Animation>();
		return menu;
	}
}
