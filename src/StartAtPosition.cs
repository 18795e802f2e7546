using UnityEngine;

/// <summary>
/// Places its object at (startX, startY) when it starts.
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
		transform.position = _position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
