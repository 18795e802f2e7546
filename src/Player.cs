using UnityEngine;

/// <summary>
/// The donut catcher: walks between the drop slots, jumps and drops, and is knocked down by debris (hurt, fall, get
/// up). Does nothing while inactive or paused.
/// </summary>
public class Player : MonoBehaviour
{
	// The drop slots span x -2.0 to 2.1.
	public static float MOVE_MIN = -2.0F;
	public static float MOVE_MAX = 2.1F;
	public static float CAM_MOVE_MIN = -1.0F;
	public static float CAM_MOVE_MAX = 1.0F;
	
	public bool active;
	public bool keyHitLeft;
	public bool keyHitRight;
	public PlayerStates playerState = PlayerStates.STAND;
	public MainDonutGet mainScript;
	
	// Where DonutCheck's rays start, as offsets from the player's position: the head and both hands.
	public Vector3[] hitPoints = new Vector3[]{ new Vector3( 0F, 1.0F, 0F ), new Vector3( -0.35F, 0.6F, 0F ), new Vector3( 0.35F, 0.6F, 0F ) };
	
	float walkSpeed = 3.0F;
	float jumpSpeed = 5.0F;
	float gravity = 15.0F;
	float hurtTime = 0.4F;
	float fallTime = 0.6F;
	float getUpTime = 0.5F;
	float eatTime = 0.3F;
	
	float groundY;
	float velocityY;
	float stateTime;
	float eatTimeLeft;
	bool paused;
	
	void Start ()
	{
		groundY = transform.position.y;
	}
	
	void Update ()
	{
		if ( !active || paused )
		{
			return;
		}
		
		Vector3 _position = transform.position;
		if ( playerState == PlayerStates.JUMP_UP || playerState == PlayerStates.JUMP_DOWN || _position.y > groundY )
		{
			velocityY -= gravity * Time.deltaTime;
			_position.y += velocityY * Time.deltaTime;
			if ( velocityY < 0 && playerState == PlayerStates.JUMP_UP )
			{
				playerState = PlayerStates.JUMP_DOWN;
			}
			if ( _position.y <= groundY )
			{
				_position.y = groundY;
				velocityY = 0;
				if ( playerState == PlayerStates.JUMP_DOWN )
				{
					SetState( PlayerStates.STAND );
				}
			}
			transform.position = _position;
		}
		
		// hurt, fall and get up take fixed times; walking stops with no move key this frame
		stateTime += Time.deltaTime;
		if ( playerState == PlayerStates.HURT && stateTime >= hurtTime )
		{
			SetState( PlayerStates.FALL );
		}
		else if ( playerState == PlayerStates.FALL && stateTime >= fallTime )
		{
			SetState( PlayerStates.GETUP );
		}
		else if ( playerState == PlayerStates.GETUP && stateTime >= getUpTime )
		{
			SetState( PlayerStates.STAND );
		}
		else if ( playerState == PlayerStates.WALK && !keyHitLeft && !keyHitRight )
		{
			SetState( PlayerStates.STAND );
		}
		
		if ( eatTimeLeft > 0 )
		{
			eatTimeLeft -= Time.deltaTime;
			if ( eatTimeLeft <= 0 )
			{
				transform.localScale = new Vector3( 1F, 1F, 1F );
			}
		}
	}
	
	void SetState( PlayerStates _state )
	{
		playerState = _state;
		stateTime = 0;
	}
	
	public void MoveLeft( float _amount )
	{
		Move( -_amount );
	}
	
	public void MoveRight( float _amount )
	{
		Move( _amount );
	}
	
	void Move( float _amount )
	{
		Vector3 _position = transform.position;
		_position.x = Mathf.Clamp( _position.x + walkSpeed * _amount * Time.deltaTime, MOVE_MIN, MOVE_MAX );
		transform.position = _position;
		
		if ( playerState == PlayerStates.STAND )
		{
			SetState( PlayerStates.WALK );
		}
	}
	
	public void Jump()
	{
		if ( playerState == PlayerStates.STAND || playerState == PlayerStates.WALK )
		{
			velocityY = jumpSpeed;
			SetState( PlayerStates.JUMP_UP );
		}
	}
	
	// Ends a jump's rise at once.
	public void Drop()
	{
		if ( playerState == PlayerStates.JUMP_UP )
		{
			velocityY = 0;
			SetState( PlayerStates.JUMP_DOWN );
		}
	}
	
	// Shows the catch for a moment: a gulp.
	public void Eat()
	{
		eatTimeLeft = eatTime;
		transform.localScale = new Vector3( 1.1F, 1.1F, 1.1F );
	}
	
	public void HitByDebris()
	{
		SetState( PlayerStates.HURT );
		mainScript.GetSoundController().PlaySound( "injury" );
	}
	
	public void Pause()
	{
		paused = true;
	}
	
	public void Resume()
	{
		paused = false;
	}
}
