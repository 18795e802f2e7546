using UnityEngine;

/// <summary>
/// A named sprite-sheet animation: frameCount frames at frameRate; complete once a play has shown its last frame.
/// </summary>
public class SpriteAnimation : MonoBehaviour
{
	public new string name;
	public int frameCount = 8;
	public float frameRate = 24.0F;
	
	int currentFrame;
	float playTime;
	bool playing;
	bool animationComplete;
	
	void Update()
	{
		if ( playing )
		{
			playTime += Time.deltaTime;
			currentFrame = (int)( playTime * frameRate );
			if ( currentFrame >= frameCount - 1 )
			{
				currentFrame = frameCount - 1;
				playing = false;
				animationComplete = true;
			}
		}
	}
	
	public void Play()
	{
		currentFrame = 0;
		playTime = 0;
		playing = true;
		animationComplete = false;
	}
	
	public void Stop()
	{
		playing = false;
	}
	
	public bool GetAnimationComplete()
	{
		return animationComplete;
	}
}
