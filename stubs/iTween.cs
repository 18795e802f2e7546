// Stand-in for the iTween tweening library: a component on the tweened object that tweens its scale, the colour of
// its and its children's materials, or a plain number, on the engine stand-in's simulated time.
using System;
using System.Collections;
using System.Linq;

using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutElastic
	}

	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 fromScale;
	Renderer[] renderers;
	Color[] fromColors;

	// Keys in any letter case.
	public static Hashtable Hash( params object[] pairs )
	{
		Hashtable args = new Hashtable();
		for ( int i = 0; i + 1 < pairs.Length; i += 2 )
		{
			args[ pairs[ i ].ToString().ToLowerInvariant() ] = pairs[ i + 1 ];
		}
		return args;
	}

	public static void ScaleTo( GameObject target, Hashtable args )
	{
		Launch( target, "scale", args );
	}

	public static void ColorTo( GameObject target, Hashtable args )
	{
		Launch( target, "color", args );
	}

	public static void ValueTo( GameObject target, Hashtable args )
	{
		Launch( target, "value", args );
	}

	static void Launch( GameObject target, string kind, Hashtable args )
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number( string key, float otherwise = 0 )
	{
		return args.ContainsKey( key ) ? Convert.ToSingle( args[ key ] ) : otherwise;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number( "delay" ), time = Number( "time", 1 );
		if ( elapsed < delay )
		{
			return;
		}
		if ( !begun )
		{
			begun = true;
			fromScale = transform.localScale;
			renderers = gameObject.Tree().Select( g => g.renderer ).Where( r => r != null ).ToArray();
			fromColors = renderers.Select( r => r.material.color ).ToArray();
		}
		float t = time > 0 ? Mathf.Clamp( ( elapsed - delay ) / time, 0, 1 ) : 1;
		float e = Ease( t );
		object value = null;
		if ( kind == "scale" )
		{
			transform.localScale = fromScale + ( (Vector3)args[ "scale" ] - fromScale ) * e;
		}
		else if ( kind == "color" )
		{
			Color to = (Color)args[ "color" ];
			for ( int i = 0; i < renderers.Length; i++ )
			{
				Color from = fromColors[ i ];
				renderers[ i ].material.color = new Color( from.r + ( to.r - from.r ) * e, from.g + ( to.g - from.g ) * e, from.b + ( to.b - from.b ) * e, from.a + ( to.a - from.a ) * e );
			}
		}
		else
		{
			value = Number( "from" ) + ( Number( "to" ) - Number( "from" ) ) * e;
		}
		// Scale and colour tweens send null here; iTween would send the onupdateparams value,
		// which this stub never reads.
		Send( "onupdate", value );
		if ( t >= 1 )
		{
			Destroy( this );
			Send( "oncomplete", null );
		}
	}

	float Ease( float t )
	{
		// With no easetype key the tween is linear here, whereas iTween defaults to easeOutExpo;
		// only easeOutElastic bends the curve.
		if ( !EaseType.easeOutElastic.Equals( args[ "easetype" ] ) || t <= 0 || t >= 1 )
		{
			return t;
		}
		return (float)( Math.Pow( 2, -10 * t ) * Math.Sin( ( t - 0.075 ) * 2 * Math.PI / 0.3 ) + 1 );
	}

	// To the key's "...target" object, else to the tweened one.
	void Send( string key, object value )
	{
		if ( args.ContainsKey( key ) )
		{
			GameObject target = args[ key + "target" ] as GameObject ?? gameObject;
			target.SendMessage( (string)args[ key ], value );
		}
	}
}
