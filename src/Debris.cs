using UnityEngine;

/// <summary>
/// Dropped debris: falls like a donut and lands on the ground with a sound.
/// </summary>
public class Debris : MonoBehaviour
{
	public bool hitGround;
	public MainDonutGet mainScript;
	
	bool m_active = true;
	float fallSpeed = 4.0F;
	float groundY = 0.0F;
	
	void Update()
	{
		if ( m_active && !hitGround )
		{
			Vector3 _position = transform.position;
			_position.y -= fallSpeed * Time.deltaTime;
			if ( _position.y <= groundY )
			{
				_position.y = groundY;
				hitGround = true;
				mainScript.GetSoundController().PlaySound( "land" );
			}
			transform.position = _position;
		}
	}
	
	public void Activate()
	{
		m_active = true;
	}
	
	public void Deactivate()
	{
		m_active = false;
	}
	
	// Its collider goes at once, so no other ray meets it before it is destroyed at the end of the frame.
	public void Die()
	{
		GetComponent<Collider>().enabled = false;
		Destroy( gameObject );
	}
}
