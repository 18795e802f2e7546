/*
 * Plays a one-shot collect effect: the object turns to a random angle, starts its "DonutCollect"
 * sprite animation, and Update destroys it once that animation reports completion, so Update
 * relies on Start having set currentAnimation.
 */
using System;

using UnityEngine;

public class DonutCollect : MonoBehaviour
{
	string currentAnimationName;

	SpriteAnimation currentAnimation;
	void Start()
	{
		transform.eulerAngles = new Vector3( 0f, 0f, UnityEngine.Random.Range(0f, 360f) );
		PlayAnimation( "DonutCollect" );
	}
	
	void Update()
	{
		if ( currentAnimation.GetAnimationComplete() )
		{
			Die();
		}

		
	}

	public void PlayAnimation( string _name )
	{
		// Asking for the animation already playing does nothing, so it is not restarted.
		if ( _name != currentAnimationName )
		{
			SpriteAnimation[] anims = gameObject.GetComponents< SpriteAnimation >( );
		
			if ( currentAnimation )
			{
				currentAnimation.Stop();
			}
		
			foreach ( SpriteAnimation anim in anims )
			{
				if ( anim.name == _name )
				{
					currentAnimation = anim;
					break;
				}
			}
		
		
			currentAnimation.Play();
			
			currentAnimationName = _name;
		}		
	}
	
	public void Die()
	{
		Destroy( gameObject );
	}
}
