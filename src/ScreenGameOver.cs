using UnityEngine;


public class ScreenGameOver : MonoBehaviour
{
	int currentDonutCount;
	
	MainDonutGet mainScript;
	
	public UILabel scoreLabel;
	
	private static string TEXT_DONUTS = "  DONUTS!";
	
	void Start ()
	{
		currentDonutCount = 0;
		scoreLabel.text = currentDonutCount + TEXT_DONUTS;
		
	}
	
	void Update()
	{
		
	}
	
	public void SetMainScript( MonoBehaviour main )
	{
		mainScript = (MainDonutGet)main;
	}
	
	/// <summary>
	/// Counts the label up from zero to score linearly over three seconds, then tells the main
	/// script the count has finished.
	/// </summary>
	public void ShowScore( int score )
	{
		Debug.Log( "ShowScore" );
		currentDonutCount = 0;
		
		 // start numbers at zero
		scoreLabel.text = currentDonutCount+TEXT_DONUTS;
		
		iTween.ValueTo( gameObject, iTween.Hash(
				"from", currentDonutCount, //value to change start from
				"to", score, //value change to when completed
				"onupdatetarget", gameObject, //what GameObject will the "onupdate" method belong to
				"onupdate", "DonutCountUpdate", // what "method" should be called? our method in this file below
				"oncompletetarget", gameObject,
				"oncomplete", "DonutCountComplete",
				"time", 3, // duration of animation in seconds
				"easetype", iTween.EaseType.linear
			));
	}
	
	/// <summary>
	/// Called by iTween each frame with the interpolated value.
	/// </summary>
	public void DonutCountUpdate( int val )
	{
		currentDonutCount = val;
		scoreLabel.text = currentDonutCount+TEXT_DONUTS;
		
	}
	
	public void DonutCountComplete()
	{
		Debug.Log("DonutCountComplete!!!");
		
		mainScript.GameCompleteCount();
		
	}
}
