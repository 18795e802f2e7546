using UnityEngine;

/// <summary>
/// Stores a start position; Start builds the vector but never applies it.
/// </summary>
public class StartAtPosition : MonoBehaviour
{
	public float startX;
	public float startY;
	
	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
		Vector3 _position = new Vector3( startX, startY, 0 );
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
