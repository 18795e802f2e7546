using UnityEngine;

/// <summary>
/// A dropped donut: falls from where it was dropped while active and stays where it reaches the ground.
/// </summary>
public class Donut : MonoBehaviour
{
	public bool hitGround;
	
	bool m_active = true;
	int slot;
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
	
	public void SetSlot( int _slot )
	{
		slot = _slot;
	}
	
	// Caught: it is gone.
	public void Collect()
	{
		Die();
	}
	
	// Its collider goes at once, so no other ray meets it before it is destroyed at the end of the frame.
	public void Die()
	{
		GetComponent<Collider>().enabled = false;
		Destroy( gameObject );
	}
}
