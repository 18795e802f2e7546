/*
 * Runs the level's timed drop sequence from an XML resource named "LevelData". LoadLevel must run
 * first: it parses the file and counts the stages and the current stage's steps. StartLevel then
 * starts RunStep, a coroutine that for each step spawns one item per comma-separated code, may
 * change the wait between steps, and moves on when a stage's steps run out. NextStage changes
 * music, particle rates and overlay for stages 2 and 3, and GameComplete ends the loop after the
 * last stage.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class LevelData : MonoBehaviour
{
	MainDonutGet mainScript;
	
	public TextAsset LevelXMLFile;
	public XMLNode LevelXML;

	public int currentStage = 1;
	public int currentStep;
	int currentStepOffset;
	/// <summary>
	/// currentStepOffset cycles 0, 1, 2, shifting consecutive drop rows right by 0, 0.1 and 0.2
	/// units.
	/// </summary>
	int currentStepOffsetMax = 3;
	int currentStageLength;
	int currentStepLength;
	
	int startRunTime;
	
	bool levelRunning;
	bool gameIsComplete;

	// current item
	public string[] currentDrop;

	// Speed
	public static float superSlow = 3.0f;
	public static float slow = 1.5f;
	public static float medium = 1.0f;
	public static float fast = 0.5f;
	public static float superFast = 0.25f;

	/// <summary>
	/// runSpeed is the wait in seconds between steps: superSlow waits 3 s, superFast 0.25 s; a step
	/// may switch it by name.
	/// </summary>
	public float runSpeed = superSlow;
	
	public static float DROP_HEIGHT = 10.0f;
	public static float DROP_DEPTH = -1.1f;

	/// <summary>
	/// One emission rate per stage, indexed by stage minus one; stages 1 to 3 use these.
	/// </summary>
	List<float> particleSettingsRateFire = new List<float>(){5.0f, 7.0f, 12.0f};
	List<float> particleSettingsRateSmoke = new List<float>(){2.0f, 3.0f, 5.0f};

	// Starts a new level
	public void StartLevel()
	{
		levelRunning = true;
		gameIsComplete = false;
		mainScript = this.gameObject.GetComponent<MainDonutGet>();
		mainScript.GetParticleFire().emissionRate = particleSettingsRateFire[0];
		mainScript.GetParticleSmoke().emissionRate = particleSettingsRateSmoke[0];
		StartCoroutine( RunStep() );
	}
	
	public void StopLevel()
	{
		// Only clears the flag; RunStep finishes its current wait and then leaves its loop.
		levelRunning = false;
	}
	
	public void ResumeLevel()
	{
		levelRunning = true;
		// Ends the loop that may still be waiting out its step, so that only one runs.
		StopAllCoroutines();
		StartCoroutine( RunStep() );
	}
	
	public void RestartLevel()
	{
	}
	
	public void LoadLevel()
	{
		LevelXMLFile = (TextAsset)Resources.Load( "LevelData", typeof( TextAsset ) );
		
		XMLParser parser = new XMLParser();
 		
		LevelXML = parser.Parse( LevelXMLFile.text );
		
		currentStageLength = LevelXML.GetNodeList( "data>0>stage" ).Count;
		
		string stageKey = (currentStage - 1).ToString();
		currentStepLength = LevelXML.GetNodeList( "data>0>stage>" + stageKey + ">d" ).Count;
	}
	
	public IEnumerator RunStep()
	{
		while ( levelRunning )
		{
			int adjustedStage = currentStage-1;
			
			string _stage = adjustedStage.ToString();
			string _step = currentStep.ToString();
			
			// Reads the step's d text, e.g. "1, 0, 9" becomes three slots: a Donut1, nothing, and
			// a random debris piece.
			currentDrop = LevelXML.GetValue( "data>0>stage>" + _stage + ">d>" + _step + ">d>0>_text" ).Split(","[0]);
			DropStuff();
			
			string newSpeed = LevelXML.GetValue( "data>0>stage>" + _stage + ">d>" + _step + ">s>0>_text" );
			
			// A missing or unrecognised speed name keeps the previous runSpeed.
			if (newSpeed != null) {
				switch (newSpeed)
				{
				case "superSlow":
					runSpeed = superSlow;
					break;
				case "slow":
					runSpeed = slow;
					break;
				case "medium":
					runSpeed = medium;
					break;
				case "fast":
					runSpeed = fast;
					break;
				case "superFast":
					runSpeed = superFast;
					break;
				}
			}
					
			currentStep++;
			if ( ++currentStepOffset >= currentStepOffsetMax )
			{
				currentStepOffset = 0;
			}
			
			// Finishing a stage's steps advances the stage, which resets currentStep or, after the
			// last stage, ends the game.
			if ( currentStep >= currentStepLength )
			{
				StageComplete();
			}
			
			// After game completion the loop yields one frame and then exits because StopLevel
			// cleared levelRunning.
			if ( gameIsComplete == false )
			{
				yield return new WaitForSeconds( runSpeed );
			}
			else
			{
				yield return null;
			}
			
		}
	}
	
	public void DropStuff()
	{
		for ( int i=0; i<currentDrop.Length; i++ )
		{
			DropItem(currentDrop[ i ],i);
		}
	}
	
	public void DropItem( string _item, int _slot )
	{
		// look at object and read out which kind
		_item = _item.Trim();
		
		string _type = string.Empty;

		// Codes 0 and 10 spawn nothing; unknown codes are logged and also spawn nothing because
		// _type stays empty.
		switch( _item )
		{
			case "0":// no item
				return;
			case "1":// donut
				_type = "Donut1";
				break;
			case "2":
				_type = "Donut2";
				break;
			case "3":
				_type = "Donut3";
				break;
			case "4":
				_type = "Donut4";
				break;
			case "5":
				_type = "Donut5";
				break;
			case "9":// debris
				_type = "Debris";
				break;
			case "10":// coffee - de-activated!
				_type = "Coffee";
				return;
			default:
				Debug.Log( "DROP PATTERN PROBLEM! --" + _item );
				break;
			
		}
		
		// Spawn an object based on the _type data
		if ( _type != string.Empty )
		{
			UnityEngine.Object donutPrefab;
			
			if ( _type != "Debris" )
			{
				donutPrefab = Resources.Load( _type );
			}

			// Add some randoms choice of our debris objects.
			else if ( _type == "Debris" )
			{
				// Picks one of the numbered debris prefabs, e.g. Random.value 0.6 gives 1 + 2 = 3
				// and loads Debris3.
				var debrisValue = 1 + (int)(UnityEngine.Random.value * 4);
				donutPrefab = Resources.Load( _type + debrisValue);
			}

			else
			{
				donutPrefab = Resources.Load( _type );
			}
			
			// 0.65F%3 evaluates to 0.65, so slots sit 0.65 apart from x = -2; slot 2 with offset 1
			// lands at -2 + 1.3 + 0.1 = -0.6.
			float x = -2.00F + 0.65F%3 * _slot + ( currentStepOffset * 0.1F );
			float y = DROP_HEIGHT;
			float z = DROP_DEPTH;
			
			Vector3 _position = new Vector3( x, y, z );

			GameObject myThing = (GameObject)Instantiate( donutPrefab, _position, Quaternion.identity );
			
			myThing.name = "drop" + _type;

			// mainScript is set in StartLevel, so drops need StartLevel to have run.
			mainScript.GetItemList().Add( myThing );
			
			if ( _type == "Debris" )
			{
				Debris _debrisScript;
				_debrisScript = myThing.GetComponent<Debris>();
				_debrisScript.mainScript = mainScript;
			}
			else
			{
				Donut _donutScript;
				_donutScript = myThing.GetComponent<Donut>();
				if ( _donutScript )
				{
					_donutScript.SetSlot( _slot );
				}		
			}
		}
	}
	
	public void StageComplete()
	{
		NextStage();
	}
	
	public void NextStage()
	{
		currentStage++;
		// The stage count comes from the XML; stages beyond 3 load their steps but get no music,
		// particle or overlay change.
		if ( currentStage <= currentStageLength )
		{
			string adjustedStage = ( currentStage-1).ToString();
			currentStepLength = LevelXML.GetNodeList( "data>0>stage>" + adjustedStage + ">d" ).Count;
			currentStep = 0;
			
			MainDonutGet _mdg;
			_mdg = this.gameObject.GetComponent<MainDonutGet>();
			
				
			SoundController _sc;
			_sc = _mdg.soundObject.GetComponent<SoundController>();

				if ( currentStage == 2 )
				{
					_sc.PlayMusic( "stage2" );
					
					_mdg.FadeShopToStage( 2 );
					_mdg.GetParticleFire().emissionRate = particleSettingsRateFire[currentStage-1];
					_mdg.GetParticleSmoke().emissionRate = particleSettingsRateSmoke[currentStage-1];
					
					FadeOverlayTo( 0.4F );
				}
				else if ( currentStage == 3 )
				{
					_sc.PlayMusic( "stage3" );
					
					_mdg.FadeShopToStage( 3 );
					_mdg.GetParticleFire().emissionRate = particleSettingsRateFire[currentStage-1];
					_mdg.GetParticleSmoke().emissionRate = particleSettingsRateSmoke[currentStage-1];
					FadeOverlayTo( 0.7F );
				}
		}
		else
		{
			GameComplete();
		}
	}
	
	public void GameComplete()
	{
		gameIsComplete = true;
		StopLevel();
	}
	
	public void FadeOverlayTo( float val )
    {
		
		Color _col;
		_col = mainScript.fireOverlay.renderer.material.color;
		
        _col.a = val;
		// Keeps the overlay's colour and tweens only its alpha over two seconds.
		iTween.ColorTo( mainScript.fireOverlay, iTween.Hash( "color", _col, "time", 2.0f, "delay", 0f ) );
    }
	
	public bool GetGameIsComplete()
	{
		return gameIsComplete;
	}
}
