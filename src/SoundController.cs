/*
 * Plays effects, donut-pickup sounds and background music from inspector-assigned sources and
 * clips. Effects and pickup sounds each rotate over three sources, so overlapping one-shots are
 * spread across them. Pickup sounds climb through sixteen clips while pickups keep arriving, and a
 * coroutine drops back to the first clip once a second passes without one. Music uses one looping
 * source, switched by song name.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class SoundController : MonoBehaviour
{
	public AudioSource audioDonut1;
	public AudioSource audioDonut2;
	public AudioSource audioDonut3;
	
	public AudioSource audioSounds1;
	public AudioSource audioSounds2;
	public AudioSource audioSounds3;
	
	public AudioSource audioMusic;

	public AudioClip donut_get_a;
	public AudioClip donut_get_b;
	public AudioClip donut_get_c;
	public AudioClip donut_get_d;
	public AudioClip donut_get_e;
	public AudioClip donut_get_f;
	public AudioClip donut_get_g;
	public AudioClip donut_get_h;
	public AudioClip donut_get_i;
	public AudioClip donut_get_j;
	public AudioClip donut_get_k;
	public AudioClip donut_get_l;
	public AudioClip donut_get_m;
	public AudioClip donut_get_n;
	public AudioClip donut_get_o;
	public AudioClip donut_get_p;
	public AudioClip debris_1;
	public AudioClip debris_2;
	public AudioClip powerup;
	public AudioClip land;
	public AudioClip injury;



	public AudioClip music_title;
	public AudioClip music_stage1;
	public AudioClip music_stage2;
	public AudioClip music_stage3;
	
	/// <summary>
	/// Filled from donut_get_a to donut_get_p in Start, so PlayDonutSound needs Start to have run;
	/// unassigned clips stay null.
	/// </summary>
	AudioClip[] donutSounds = new AudioClip[16];
	int totalSounds = 16;
	
	int currentSound;
	string currentSong;
	
	/// <summary>
	/// Next source to use in each three-source rotation, cycling 1, 2, 3.
	/// </summary>
	int currentAudioNum = 1;
	int currentEffectAudioNum = 1;
	
	float soundComboTime = 1.0F;
	float soundComboStartTime;
	
	bool soundWaiting;
	
	void Start()
	{
		donutSounds[0] = donut_get_a;
		donutSounds[1] = donut_get_b;
		donutSounds[2] = donut_get_c;
		donutSounds[3] = donut_get_d;
		donutSounds[4] = donut_get_e;
		donutSounds[5] = donut_get_f;
		donutSounds[6] = donut_get_g;
		donutSounds[7] = donut_get_h;
		donutSounds[8] = donut_get_i;
		donutSounds[9] = donut_get_j;
		donutSounds[10] = donut_get_k;
		donutSounds[11] = donut_get_l;
		donutSounds[12] = donut_get_m;
		donutSounds[13] = donut_get_n;
		donutSounds[14] = donut_get_o;
		donutSounds[15] = donut_get_p;
		
		audioMusic.loop = true;
	}

	public void PlaySound( string soundName, float volume = 1.0f )
	{
		AudioSource selectedSource = audioSounds1;

		var selectedAudioClip = debris_1;

		// The rotation advances before the name is checked, so an unknown name still uses up a
		// source turn.
		if ( currentEffectAudioNum == 1 )
		{
			selectedSource = audioSounds1;
			currentEffectAudioNum = 2;	
		}
		else if ( currentEffectAudioNum == 2 )
		{
			selectedSource = audioSounds2;
			currentEffectAudioNum = 3;	
		}
		else if ( currentEffectAudioNum == 3 )
		{
			selectedSource = audioSounds3;
			currentEffectAudioNum = 1;	
		}

		switch (soundName)
		{
		case "debris":
			if(UnityEngine.Random.value < 0.5f)
			{
				selectedAudioClip = debris_1;
			}

			else
			{
				selectedAudioClip = debris_2;
			}

			break;

		case "land":
			selectedAudioClip = land;
			break;
		case "injury":
			selectedAudioClip = injury;
			break;
		case "powerup":
			selectedAudioClip = powerup;
			break;

		default:
			return;
		}
		selectedSource.PlayOneShot( selectedAudioClip, volume );
	}
	
	public void PlayDonutSound()
	{
		AudioSource selectedSource = audioDonut1;
		
		if ( currentAudioNum == 1 )
		{
			selectedSource = audioDonut1;
			currentAudioNum = 2;	
		}
		else if ( currentAudioNum == 2 )
		{
			selectedSource = audioDonut2;
			currentAudioNum = 3;	
		}
		else if ( currentAudioNum == 3 )
		{
			selectedSource = audioDonut3;
			currentAudioNum = 1;	
		}
		
		selectedSource.PlayOneShot( donutSounds[ currentSound ] );
		// The index stops at 15, so from the sixteenth quick pickup on the last clip repeats.
		if ( currentSound < ( totalSounds-1 ) )
		{
			currentSound ++;
		}
		
		// Every pickup pushes the reset deadline one second ahead; e.g. pickups at 0, 0.5 and 0.9
		// s play clips 0, 1, 2, and a pickup at 2.5 s starts over at clip 0.
		soundComboStartTime = Time.time + soundComboTime;
		// soundWaiting keeps a single waiting coroutine alive however many pickups arrive.
		if ( soundWaiting == false )
		{
			soundWaiting = true;
			StartCoroutine( DonutSoundResetWait() );
		}

	}
	
	IEnumerator DonutSoundResetWait()
	{
		while ( soundWaiting == true )
		{
			// Polls each frame until the deadline passes, then resets the index and clears the
			// flag, which ends the loop.
			if ( Time.time > soundComboStartTime )
			{
				ResetDonutSound();
				soundWaiting = false;
			}
			yield return null;
		}
	}
	
	public void ResetDonutSound()
	{
		currentSound = 0;
	}

	public void PlayMusic( string _song )
	{
		// Asking for the song already recorded as current returns without touching the source.
		if ( _song == currentSong )
		{
			return;
		}
		
		if ( audioMusic.isPlaying )
		{
			audioMusic.Stop();
		}
		switch ( _song )
		{
			case "title":
				audioMusic.clip = music_title;
				audioMusic.Play();
				currentSong = _song;
				break;
			
			case "stage1":
				audioMusic.clip = music_stage1;
				audioMusic.Play();
				currentSong = _song;
				break;
			
			case "stage2":
				audioMusic.clip = music_stage2;
				audioMusic.Play();
				currentSong = _song;
				break;
			
			case "stage3":
				audioMusic.clip = music_stage3;
				audioMusic.Play();
				currentSong = _song;
				break;
		}
	}
	
	public void PauseMusic()
	{
		if ( audioMusic && audioMusic.isPlaying )
		{
			audioMusic.Pause();
		}
	}
	public void ResumeMusic()
	{
		if ( audioMusic && audioMusic.isPlaying == false )
		{
			audioMusic.Play();
		}
	}
	
	public void StopMusic()
	{
		
		if ( audioMusic )
		{
			if ( audioMusic.isPlaying )
			{
				audioMusic.Stop();
			}
			else
			{
				audioMusic.Stop();
			}
			// Clearing currentSong lets the next PlayMusic call start any song, including the one
			// just stopped.
			currentSong = null;
		}
	}
}
