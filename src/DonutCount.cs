/*
 * Shows a floating number that rises, sways sideways and fades out before removing itself.
 * SetNumber sets the text and pops the object from a tiny scale to a size chosen by the number.
 * After half a second it starts an alpha tween whose per-frame callback copies the ring's alpha
 * onto a private copy of the label material. The object dies when that tween or Fade's quicker one
 * completes, or when Update's three-second lifetime runs out, whichever comes first.
 */
using UnityEngine;

public class DonutCount : MonoBehaviour
{
	float moveSpeed = 0.6F;
	
	bool m_active;
	/// <summary>
	/// Seconds left before Update destroys the object; it is also the phase of the sideways sway.
	/// </summary>
	float lifeTime = 3.0f;
	float fadeAtLife = 1.0f;
	
	float startX;

	Vector3 movement;
	
	public GameObject labelObject;
	public GameObject ringObject;
	
	UILabel uiLabelScript;
		
	Material myMaterial;

	void Awake()
	{
		m_active = true;
		
		uiLabelScript = labelObject.GetComponent<UILabel>();
	}
	
	void Start ()
	{
		startX = transform.position.x;
	}
	
	void Update()
	{
		if ( m_active )
		{
			moveY( moveSpeed );
			
			// wiggle side to side for fun
			float x = startX + ( Mathf.Sin( lifeTime*0.9F ) * 0.5F );
			// x swings at most 0.5 units either side of the starting x; at lifeTime 3 it sits at
			// startX + sin(2.7)*0.5, about startX + 0.21.
			float y = transform.position.y;
			float z = transform.position.z;
			
			transform.position = new Vector3( x, y, z );
			
			lifeTime -= Time.deltaTime;
			if ( lifeTime <= 0f )
			{
				
				Die();
			}
		}
	}
	
	void moveX(float _speed)
	{
		Vector3 _direction;
		_direction = new Vector3();
		_direction.x = _speed;
		
		transform.Translate( _direction * Time.deltaTime );
	}
	
	void moveY(float _speed)
	{
		Vector3 _direction;
		_direction = new Vector3();
		_direction.y = _speed;
		
		// Translate moves in local space, so the rise follows the object's own up axis at the
		// given units per second.
		transform.Translate( _direction * Time.deltaTime );
	}
	
	public void SetNumber( int _number )
	{
		UILabel text = labelObject.GetComponent<UILabel>();
		text.text = _number.ToString();
		
		// change size of text based on number.
		
		float _scale = 0.0F;
		
		// Larger numbers get larger text, e.g. 120 falls in the below-150 band and targets 0.40;
		// 400 and above use 0.60.
		if ( _number < 25 )
		{
			_scale = 0.32F;
		}
		else if ( _number < 100 )
		{
			_scale = 0.35F;
		}
		else if ( _number < 150 )
		{
			_scale = 0.40F;
		}
		else if ( _number < 200 )
		{
			_scale = 0.45F;
		}
		else if ( _number < 300 )
		{
			_scale = 0.50F;
		}
		else if ( _number < 400 )
		{
			_scale = 0.55F;
		}
		else
		{
			_scale = 0.60F;
		}
		
		transform.localScale = new Vector3( 0.1F,0.1F,0.1F);

		
		Vector3 _toScale = new Vector3( _scale,_scale,_scale );
		
		iTween.ScaleTo( gameObject, iTween.Hash(
				"scale", _toScale,
				"time", 0.4,
				"delay", 0,
				"easeType", iTween.EaseType.easeOutElastic
			));
			
		Color _col = new Color( 1, 1, 1, 0 );
		
		iTween.ColorTo( gameObject, iTween.Hash(
				"color", _col,
				"time", 0.5f,
				"delay", 0.5F,
				"onupdate", "OnFadeUpdate",
				"oncomplete", "OnFadeComplete"
			));
	}
	
	
	public void Fade()
	{
		// Starts from the ring's current alpha, capped at 0.5, so the label dims at once before
		// the 0.2 s fade to zero.
		Color _col = new Color( 1, 1, 1, ringObject.renderer.material.color.a );
		
		if ( _col.a > 0.5F )
		{
			_col.a = 0.5F;
		}
		
		if ( myMaterial == null )
		{
			myMaterial = new Material( uiLabelScript.material );
		}
		myMaterial.color = _col;
		
		uiLabelScript.material = myMaterial;
		
		
		_col = new Color( 1, 1, 1, 0 );
		
		iTween.ColorTo( gameObject, iTween.Hash(
				"color", _col,
				"time", 0.2f,
				"delay", 0F,
				"onupdate", "OnFadeUpdate",
				"oncomplete", "OnFadeComplete"
			));
	}
	
	public void OnFadeUpdate()
	{
		Color _col = new Color( 1, 1, 1, ringObject.renderer.material.color.a );
			
		// The first call copies the label's material, keeping the alpha change off the shared
		// material; later calls reuse that copy.
		if ( myMaterial == null )
		{
			myMaterial = new Material( uiLabelScript.material );
		}
		myMaterial.color = _col;
			
		uiLabelScript.material = myMaterial;
	}
	
	public void OnFadeComplete()
	{
		Die();
	}
	
	public void Die()
	{
		// Destroys the ring's instanced material and the label's copy alongside the object.
		DestroyImmediate(	ringObject.renderer.materials[ 0 ] );
		Destroy( myMaterial );
		Destroy( gameObject );
	}
}
