// Stand-in for the game engine's runtime services (UnityEngine: Time, Input, Touch, Screen, Random, Debug, Resources,
// TextAsset, PlayerPrefs, Application, RuntimePlatform): simulated time, input the host feeds, prefs in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime
		{
			get { return 1f / 30f; }
		}

		public static float time { get; internal set; }
	}

	public static class Input
	{
		static HashSet<string> keys = new HashSet<string>();
		static List<Touch> touches = new List<Touch>();

		// Host side sets it: the accelerometer's reading.
		public static Vector3 acceleration { get; set; }

		public static bool GetKey( string name )
		{
			return keys.Contains( name );
		}

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch( int index )
		{
			return touches[ index ];
		}

		// Host side: hold or let go of a key.
		public static void SetKey( string name, bool held )
		{
			if ( held )
			{
				keys.Add( name );
			}
			else
			{
				keys.Remove( name );
			}
		}

		// Host side: one finger at position, moving by delta each frame; UntouchAll lifts it.
		public static void SetTouch( Vector2 position, Vector2 delta )
		{
			touches.Clear();
			touches.Add( new Touch { position = position, deltaPosition = delta, phase = delta.x == 0 && delta.y == 0 ? TouchPhase.Stationary : TouchPhase.Moved } );
		}

		public static void UntouchAll()
		{
			touches.Clear();
		}

		internal static void Move()
		{
			for ( int i = 0; i < touches.Count; i++ )
			{
				Touch touch = touches[ i ];
				touch.position = new Vector2( touch.position.x + touch.deltaPosition.x, touch.position.y + touch.deltaPosition.y );
				touches[ i ] = touch;
			}
		}

		internal static void Reset()
		{
			keys.Clear();
			touches.Clear();
			acceleration = Vector3.zero;
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public enum TouchPhase
	{
		Moved,
		Stationary
	}

	public static class Screen
	{
		public static int width
		{
			get { return 480; }
		}
	}

	// Seeded the same at each scene, so a run is the same every time.
	public static class Random
	{
		static System.Random source;

		public static float value
		{
			get { return (float)source.NextDouble(); }
		}

		public static float Range( float min, float max )
		{
			return min + value * ( max - min );
		}

		internal static void Reset()
		{
			source = new System.Random( 1 );
		}
	}

	public static class Debug
	{
		public static void Log( object message )
		{
			Console.WriteLine( message );
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		// A file Resources/<name>.* beside the program, else the prefab registered under that name.
		public static Object Load( string path, Type type = null )
		{
			string folder = Path.Combine( AppContext.BaseDirectory, "Resources" );
			string file = Directory.Exists( folder ) ? Directory.GetFiles( folder, path + ".*" ).FirstOrDefault() : null;
			if ( file != null )
			{
				return new TextAsset { name = path, text = File.ReadAllText( file ) };
			}
			GameObject prefab;
			return prefabs.TryGetValue( path, out prefab ) ? prefab : null;
		}

		public static void UnloadUnusedAssets()
		{
		}

		// Host side: the object and its children leave the scene and become the prefab of that name.
		public static void Register( GameObject prefab )
		{
			foreach ( GameObject part in prefab.Tree() )
			{
				Engine.scene.Remove( part );
			}
			prefabs[ prefab.name ] = prefab;
		}
	}

	// Kept in the file PLAYERPREFS_FILE names (default PlayerPrefs.txt), a key=value line each.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string file;

		static Dictionary<string, int> Values
		{
			get
			{
				if ( values == null )
				{
					file = Environment.GetEnvironmentVariable( "PLAYERPREFS_FILE" ) ?? "PlayerPrefs.txt";
					values = File.Exists( file ) ? File.ReadAllLines( file ).Select( l => l.Split( '=' ) ).ToDictionary( p => p[ 0 ], p => int.Parse( p[ 1 ] ) ) : new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static bool HasKey( string key )
		{
			return Values.ContainsKey( key );
		}

		public static int GetInt( string key )
		{
			int value;
			return Values.TryGetValue( key, out value ) ? value : 0;
		}

		public static void SetInt( string key, int value )
		{
			Values[ key ] = value;
		}

		public static void Save()
		{
			Dictionary<string, int> all = Values;
			File.WriteAllLines( file, all.Select( p => p.Key + "=" + p.Value ) );
		}

		internal static void Reset()
		{
			values = null;
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer,
		Android,
		FlashPlayer,
		OSXPlayer,
		WindowsPlayer,
		OSXWebPlayer,
		WindowsWebPlayer
	}

	public static class Application
	{
		public static bool isEditor
		{
			get { return false; }
		}

		// The platform UNITY_PLATFORM names; by default one the game names none of.
		public static RuntimePlatform platform
		{
			get
			{
				RuntimePlatform platform;
				return Enum.TryParse( Environment.GetEnvironmentVariable( "UNITY_PLATFORM" ), out platform ) ? platform : RuntimePlatform.LinuxPlayer;
			}
		}

		public static void OpenURL( string url )
		{
			Console.WriteLine( "OpenURL " + url );
		}
	}
}
