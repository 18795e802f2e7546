using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// A fresh example scene with its own prefs file, driven as a player and the UI buttons do; what the game writes is
/// kept in Output.
/// </summary>
public abstract class Game : IDisposable
{
	protected MainDonutGet main;
	protected StringWriter output = new StringWriter();
	TextWriter console = Console.Out;
	protected string prefs = Path.GetTempFileName();
	
	protected Game()
	{
		File.Delete( prefs );
		Environment.SetEnvironmentVariable( "PLAYERPREFS_FILE", prefs );
		Environment.SetEnvironmentVariable( "GREE_USER", "Tester" );
		Console.SetOut( output );
		Start( null );
	}
	
	// A start of the game (again), on that platform, with the prefs saved so far.
	protected void Start( string platform )
	{
		Environment.SetEnvironmentVariable( "UNITY_PLATFORM", platform );
		main = Scene.Build();
		Run( 1 );
	}
	
	public void Dispose()
	{
		Console.SetOut( console );
		File.Delete( prefs );
		Environment.SetEnvironmentVariable( "UNITY_PLATFORM", null );
	}
	
	protected string Output
	{
		get { return output.ToString(); }
	}
	
	protected int Count( string line )
	{
		return Output.Split( '\n' ).Count( l => l.TrimEnd() == line );
	}
	
	protected void Run( int frames )
	{
		for ( int i = 0; i < frames; i++ )
		{
			Engine.Frame();
		}
	}
	
	// Runs frames until it holds, a game's length at most.
	protected void Until( Func<bool> condition, int frames = 3000 )
	{
		for ( int i = 0; i < frames && !condition(); i++ )
		{
			Engine.Frame();
		}
		Assert.True( condition() );
	}
	
	protected void Press( string message, string argument = null )
	{
		Program.Press( main, message, argument );
	}
	
	protected void Play()
	{
		Press( "ClickPlay" );
		Run( 20 );
		Press( "StartGame" );
	}
	
	protected void PlayToEnd()
	{
		Play();
		Until( () => main.currentGameState != MainDonutGet.STATE_GAME );
	}
	
	protected Player player
	{
		get { return main.player.GetComponent<Player>(); }
	}
	
	protected SoundController sound
	{
		get { return main.GetSoundController(); }
	}
	
	protected LevelData level
	{
		get { return main.GetComponent<LevelData>(); }
	}
	
	protected T Find<T>( string name ) where T : Component
	{
		return GameObject.Find( name ).GetComponent<T>();
	}
	
	protected string Music
	{
		get { return sound.audioMusic.isPlaying ? sound.audioMusic.clip.name : null; }
	}
	
	protected string Saved( string key )
	{
		return File.ReadAllLines( prefs ).FirstOrDefault( l => l.StartsWith( key + "=" ) );
	}
	
	protected static string Show( Vector3 v )
	{
		return string.Format( CultureInfo.InvariantCulture, "{0:0.00} {1:0.00} {2:0.00}", v.x, v.y, v.z );
	}
	
	protected List<GameObject> Items
	{
		get { return GameObject.FindGameObjectsWithTag( "item" ).ToList(); }
	}
}
