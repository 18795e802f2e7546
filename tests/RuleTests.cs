/*
 * Tests of gameplay rules run through the Game base harness. Each test drives the scene with Play,
 * Run, Until and simulated Input keys, then checks object state or the captured Output text.
 * NewDonutCount builds a donut-count label from a prefab for the first test.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, where a fault would slip past the job tests.
/// </summary>
public class RuleTests : Game
{
	DonutCount NewDonutCount( int number )
	{
		GameObject made = (GameObject)Object.Instantiate( Resources.Load( "DonutCountPrefab" ), Vector3.zero, Quaternion.identity );
		DonutCount donutCount = made.GetComponent<DonutCount>();
		donutCount.SetNumber( number );
		return donutCount;
	}
	
	[Fact]
	public void DonutCountPopsInBySizeOfItsNumberThenFadesAndDies()
	{
		// Neighbouring keys such as 24 and 25, 99 and 100, or 399 and 400 sit on either side of a
		// size step, so a threshold that is off by one changes the asserted scale.
		Dictionary<int, float> sizes = new Dictionary<int, float>{ { 24, 0.32F }, { 25, 0.35F }, { 99, 0.35F }, { 100, 0.40F }, { 150, 0.45F },
			{ 200, 0.50F }, { 300, 0.55F }, { 399, 0.55F }, { 400, 0.60F } };
		foreach ( KeyValuePair<int, float> size in sizes )
		{
			DonutCount donutCount = NewDonutCount( size.Key );
			Run( 13 );
			Assert.Equal( size.Value, donutCount.transform.localScale.x, 3 );
		}
		
		// the fade starts after half a second; the label follows the ring's alpha
		DonutCount fading = NewDonutCount( 1 );
		Run( 22 );
		float ring = fading.ringObject.renderer.material.color.a;
		Assert.InRange( ring, 0.1F, 0.9F );
		Assert.Equal( ring, fading.labelObject.GetComponent<UILabel>().material.color.a );
		Run( 10 );
		// Unity's overloaded == is true against null once an object is destroyed, so this checks
		// that the label has died.
		Assert.True( fading == null );
		
		// Fade caps the label at half and ends within a fifth of a second
		DonutCount faded = NewDonutCount( 2 );
		faded.Fade();
		// Fade drops the label's alpha to half at once, before any further Run.
		Assert.Equal( 0.5F, faded.labelObject.GetComponent<UILabel>().material.color.a );
		Run( 8 );
		Assert.True( faded == null );
	}
	
	[Fact]
	public void PlayerStaysInBoundsJumpsDropsAndRecoversFromAHit()
	{
		Play();
		Input.SetKey( "left", true );
		Run( 60 );
		Assert.Equal( Player.MOVE_MIN, player.transform.position.x );
		Input.SetKey( "left", false );
		Input.SetKey( "right", true );
		Run( 90 );
		Assert.Equal( Player.MOVE_MAX, player.transform.position.x );
		Input.SetKey( "right", false );
		
		// a jump rises, falls and lands; no second jump in the air
		Input.SetKey( "space", true );
		Run( 1 );
		float rise = player.transform.position.y;
		Run( 5 );
		Assert.Equal( PlayerStates.JUMP_UP, player.playerState );
		Assert.True( player.transform.position.y > rise );
		Input.SetKey( "space", false );
		Run( 10 );
		Assert.Equal( PlayerStates.JUMP_DOWN, player.playerState );
		Until( () => player.playerState == PlayerStates.STAND, 30 );
		Assert.Equal( 0F, player.transform.position.y );
		
		// drop ends the rise at once
		Input.SetKey( "up", true );
		Run( 2 );
		Input.SetKey( "up", false );
		Input.SetKey( "down", true );
		Run( 1 );
		Input.SetKey( "down", false );
		Assert.Equal( PlayerStates.JUMP_DOWN, player.playerState );
		Until( () => player.playerState == PlayerStates.STAND, 30 );
		
		// hurt, fall, get up, stand; no move meanwhile
		player.HitByDebris();
		float x = player.transform.position.x;
		Input.SetKey( "left", true );
		List<PlayerStates> states = new List<PlayerStates>();
		// The loop ends at WALK because the held left key starts a walk once the player stands.
		// The 60-step limit stops it if that never happens.
		for ( int i = 0; i < 60 && player.playerState != PlayerStates.WALK; i++ )
		{
			// A state is recorded only when it changes. The Count check is needed because
			// LastOrDefault on an empty list gives default(PlayerStates), which could equal the
			// first state and hide it.
			if ( states.LastOrDefault() != player.playerState || states.Count == 0 )
			{
				states.Add( player.playerState );
			}
			Assert.True( player.playerState == PlayerStates.STAND || player.transform.position.x == x );
			Run( 1 );
		}
		Assert.Equal( new[]{ PlayerStates.HURT, PlayerStates.FALL, PlayerStates.GETUP, PlayerStates.STAND }, states );
		// The walk after recovery must actually move the player left.
		Assert.True( player.transform.position.x < x );
	}
	
	[Fact]
	public void AnUnknownDropCodeIsLoggedAndDropsNothing()
	{
		Play();
		level.DropItem( "7", 0 );
		Assert.Contains( "DROP PATTERN PROBLEM! --7", Output );
		// Exactly one item is expected after the failed drop.
		Assert.Single( main.GetItemList() );
	}
	
	[Fact]
	public void TheComboRisesWithinASecondStopsAtTheLastClipAndResetsAfter()
	{
		sound.PlayDonutSound();
		Run( 15 );
		sound.PlayDonutSound();
		Run( 29 );
		sound.PlayDonutSound();
		Run( 31 );
		sound.PlayDonutSound();
		for ( int i = 0; i < 16; i++ )
		{
			sound.PlayDonutSound();
		}
		// Substring(16) cuts off "sound donut_get_" and leaves the clip's letter.
		string[] clips = Output.Split( '\n' ).Where( l => l.StartsWith( "sound donut_get_" ) ).Select( l => l.Substring( 16 ) ).ToArray();
		// Gaps of 15 and 29 steps keep the combo going, but a gap of 31 restarts it at a. The
		// remaining 16 calls climb from b to p, and the last one repeats p.
		Assert.Equal( "abcabcdefghijklmnopp", string.Concat( clips ) );
	}
}
