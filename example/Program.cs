using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

using UnityEngine;

/// <summary>
/// The example host: plays the engine's part for the game. It builds the scene, then reads one command a line from
/// standard input, runs it and prints a status line; at the end of its input it saves the prefs and exits.
/// </summary>
public static class Program
{
	public static int Main()
	{
		MainDonutGet mainScript = Scene.Build();
		string line;
		while ( ( line = Console.ReadLine() ) != null )
		{
			string[] words = line.Split( new[]{ ' ' }, StringSplitOptions.RemoveEmptyEntries );
			if ( words.Length == 0 )
			{
				continue;
			}
			try
			{
				Run( mainScript, words );
			}
			catch ( Exception e )
			{
				Console.WriteLine( "error: " + e.Message );
			}
			Console.WriteLine( Status( mainScript ) );
		}
		Engine.Quit();
		return 0;
	}
	
	static void Run( MainDonutGet mainScript, string[] words )
	{
		int frames;
		Func<int, float> number = i => float.Parse( words[ i ], CultureInfo.InvariantCulture );
		if ( int.TryParse( words[ 0 ], out frames ) )
		{
			for ( int i = 0; i < frames; i++ )
			{
				Engine.Frame();
			}
		}
		else if ( words[ 0 ] == "press" || words[ 0 ] == "release" )
		{
			Input.SetKey( words[ 1 ], words[ 0 ] == "press" );
		}
		else if ( words[ 0 ] == "tilt" )
		{
			Input.acceleration = new Vector3( number( 1 ), number( 2 ), number( 3 ) );
		}
		else if ( words[ 0 ] == "touch" )
		{
			Input.SetTouch( new Vector2( number( 1 ), number( 2 ) ), new Vector2( number( 3 ), number( 4 ) ) );
		}
		else if ( words[ 0 ] == "untouch" )
		{
			Input.UntouchAll();
		}
		else
		{
			Press( mainScript, words[ 0 ], words.Length > 1 ? words[ 1 ] : null );
		}
	}
	
	// A UI button's message: only the public methods that a button may name. A purchase is completed by the store's
	// answer alone, never by a button.
	public static void Press( MainDonutGet mainScript, string message, string argument = null )
	{
		if ( typeof( MainDonutGet ).GetMethod( message, BindingFlags.Public | BindingFlags.Instance ) == null || message == "PurchaseAdRemoveComplete" )
		{
			throw new ArgumentException( "no button sends " + message );
		}
		bool flag;
		object value = argument == null ? null : bool.TryParse( argument, out flag ) ? flag : (object)float.Parse( argument, CultureInfo.InvariantCulture );
		mainScript.gameObject.SendMessage( message, value );
	}
	
	public static string Status( MainDonutGet mainScript )
	{
		LevelData levelData = mainScript.GetComponent<LevelData>();
		Player player = mainScript.player ? mainScript.player.GetComponent<Player>() : null;
		AudioSource music = mainScript.soundObject.GetComponent<SoundController>().audioMusic;
		Animation menu = new[]{ mainScript.menuGameOver, mainScript.menuScreenBuy, mainScript.menuScreenThanks }
			.Select( m => m.GetComponent<Animation>() ).Where( a => a.lastPlayed == "MenuEnterFromRight" ).OrderBy( a => a.lastPlayedTime ).LastOrDefault();
		return string.Format( CultureInfo.InvariantCulture, "[{0} stage={1} donuts={2} x={3} player={4} falling={5} music={6} menu={7} score=\"{8}\" total=\"{9}\" login=\"{10}\"]",
			mainScript.currentGameState, levelData ? levelData.currentStage.ToString() : "-", mainScript.GetDonutCount(),
			player ? player.transform.position.x.ToString( "0.00", CultureInfo.InvariantCulture ) : "-", player ? player.playerState.ToString() : "-",
			mainScript.GetItemList() == null ? 0 : mainScript.GetItemList().Count, music.isPlaying ? music.clip.name : "-",
			menu ? menu.name : "-", mainScript.menuGameOver.GetComponent<ScreenGameOver>().scoreLabel.text,
			mainScript.donutsGettedLabel.text, GameObject.Find( "LoginLabel" ).GetComponent<UILabel>().text );
	}
}
