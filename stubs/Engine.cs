// Stand-in for the game engine's player loop: the host side that the example and the tests drive. It builds no
// scene of its own, draws nothing and reads no clock: each Frame is 1/30 s of simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static bool loading = true;
		static List<Routine> routines = new List<Routine>();
		static List<Action> answers = new List<Action>();
		static int frameCount;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float time;
		}

		// Starts a new scene: what is made from now on waits for Begin to wake.
		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			routines.Clear();
			answers.Clear();
			Resources.prefabs.Clear();
			frameCount = 0;
			Time.time = 0;
			loading = true;
			Input.Reset();
			Random.Reset();
			PlayerPrefs.Reset();
			Gree.Platform.Reset();
			IABAndroidManager.Reset();
		}

		// The scene is built: wake it.
		public static void Begin()
		{
			loading = false;
			foreach ( GameObject gameObject in scene.ToArray() )
			{
				Wake( gameObject );
			}
		}

		public static void Frame()
		{
			// what was destroyed between frames is gone before the next one
			Flush();
			frameCount++;
			Time.time = frameCount * Time.deltaTime;
			List<Action> due = answers;
			answers = new List<Action>();
			due.ForEach( answer => answer() );
			Component[] live = Live().SelectMany( g => g.components ).ToArray();
			foreach ( Component component in live.Where( c => !c.started && Enabled( c ) ) )
			{
				component.started = true;
				Call( component, "Start" );
			}
			foreach ( Component component in live.Where( Enabled ) )
			{
				Call( component, "Update" );
			}
			foreach ( Routine routine in routines.ToArray() )
			{
				if ( !routine.owner )
				{
					routines.Remove( routine );
				}
				// one stopped earlier in this frame is no longer in the list
				else if ( frameCount >= routine.frame && Time.time >= routine.time - 0.0001f && routines.Remove( routine ) )
				{
					Step( routine );
				}
			}
			Input.Move();
			Flush();
		}

		static void Flush()
		{
			doomed.ToList().ForEach( obj => obj.Dispose() );
			doomed.Clear();
		}

		// Saves the prefs, as quitting does.
		public static void Quit()
		{
			PlayerPrefs.Save();
		}

		internal static IEnumerable<GameObject> Live()
		{
			return scene.Where( g => g.activeInHierarchy ).ToArray();
		}

		// A service's answer comes on the next frame.
		internal static void Later( Action answer )
		{
			answers.Add( answer );
		}

		internal static void Wake( GameObject root )
		{
			foreach ( Component component in root.Tree().SelectMany( g => g.components ).ToArray() )
			{
				Wake( component );
			}
		}

		internal static void Wake( Component component )
		{
			if ( !component.awake )
			{
				component.awake = true;
				Call( component, "Awake" );
			}
		}

		internal static void Run( MonoBehaviour owner, IEnumerator body )
		{
			Step( new Routine { owner = owner, body = body } );
		}

		internal static void Stop( MonoBehaviour owner )
		{
			routines.RemoveAll( routine => routine.owner == owner );
		}

		static void Step( Routine routine )
		{
			if ( !routine.body.MoveNext() )
			{
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frameCount + 1;
			routine.time = Time.time + ( wait == null ? 0 : wait.seconds );
			routines.Add( routine );
		}

		static bool Enabled( Component component )
		{
			Behaviour behaviour = component as Behaviour;
			return !component.destroyed && component.gameObject.activeInHierarchy && ( behaviour == null || behaviour.enabled );
		}

		static void Call( Component component, string message )
		{
			MethodInfo method = component.GetType().GetMethod( message, ANY, Type.EmptyTypes );
			if ( method != null )
			{
				method.Invoke( component, BindingFlags.DoNotWrapExceptions, null, null, null );
			}
		}
	}
}
