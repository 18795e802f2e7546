// Stand-in for the game engine's components and waits (UnityEngine: Camera, Collider, Physics, RaycastHit, Material,
// Renderer, ParticleSystem, Animation, AudioSource, AudioClip, WaitForSeconds, WaitForFixedUpdate, SocialPlatforms):
// nothing is drawn or heard; each keeps its state, and the speaker is a line on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
	}

	// A box of its own size around its object's position.
	public class Collider : Behaviour
	{
		public Vector3 size = new Vector3( 1, 1, 1 );
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest enabled collider that the ray enters within the distance.
		public static bool Raycast( Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance )
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach ( Collider collider in Engine.Live().SelectMany( g => g.GetComponents<Collider>() ).Where( c => c.enabled ) )
			{
				Vector3 centre = collider.transform.position;
				Vector3 half = collider.size * 0.5f;
				float enter = Enter( new[]{ origin.x, origin.y, origin.z }, new[]{ direction.x, direction.y, direction.z },
					new[]{ centre.x - half.x, centre.y - half.y, centre.z - half.z }, new[]{ centre.x + half.x, centre.y + half.y, centre.z + half.z } );
				// A ray that starts inside a box enters it at 0 and can hit it, unlike Unity,
				// which skips colliders containing the origin; boxes here also ignore rotation and
				// scale.
				if ( enter >= 0 && enter <= nearest )
				{
					nearest = enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		static float Enter( float[] origin, float[] direction, float[] low, float[] high )
		{
			float near = 0, far = float.MaxValue;
			for ( int i = 0; i < 3; i++ )
			{
				if ( direction[ i ] == 0 )
				{
					if ( origin[ i ] < low[ i ] || origin[ i ] > high[ i ] )
					{
						return -1;
					}
					continue;
				}
				float a = ( low[ i ] - origin[ i ] ) / direction[ i ], b = ( high[ i ] - origin[ i ] ) / direction[ i ];
				near = Math.Max( near, Math.Min( a, b ) );
				far = Math.Min( far, Math.Max( a, b ) );
			}
			return near <= far ? near : -1;
		}
	}

	public class Material : Object
	{
		public Color color = new Color( 1, 1, 1, 1 );

		public Material()
		{
		}

		public Material( Material source )
		{
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		public Material[] materials
		{
			get { return new[]{ material }; }
		}
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
		public bool isPaused;

		public void Pause()
		{
			isPaused = true;
		}

		public void Play()
		{
			isPaused = false;
		}
	}

	public enum PlayMode
	{
		StopSameLayer,
		StopAll
	}

	public class AnimationState
	{
		public float time;
	}

	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		// Host side: the clip last played, and when.
		public string lastPlayed;
		public float lastPlayedTime;

		public AnimationState this[ string name ]
		{
			get
			{
				if ( !states.ContainsKey( name ) )
				{
					states[ name ] = new AnimationState();
				}
				return states[ name ];
			}
		}

		public void Play( string name, PlayMode mode = PlayMode.StopSameLayer )
		{
			// Nothing plays and mode is ignored: only the name and time are kept, unlike Unity,
			// which starts the clip.
			lastPlayed = name;
			lastPlayedTime = Time.time;
		}

		public IEnumerator GetEnumerator()
		{
			return states.Values.GetEnumerator();
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void PlayOneShot( AudioClip clip, float volume = 1.0f )
		{
			Console.WriteLine( "sound " + clip.name );
		}

		public void Play()
		{
			// isPlaying stays true until Stop or Pause, even for a clip that doesn't loop, whereas
			// Unity clears it when the clip ends.
			isPlaying = true;
			Console.WriteLine( "sound " + clip.name );
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds( float seconds )
		{
			this.seconds = seconds;
		}
	}

	public class WaitForFixedUpdate : YieldInstruction
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
	}
}
