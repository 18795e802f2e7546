/// <summary>
/// What the player is doing; MainDonutGet lets it move only in the first four and catch in none of the last three.
/// </summary>
public enum PlayerStates
{
	STAND,
	WALK,
	JUMP_UP,
	JUMP_DOWN,
	FALL,
	GETUP,
	HURT
}
