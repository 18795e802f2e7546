/*
 * Positions the object once, in Awake, at the anchor object's position plus offsetX and offsetY.
 */
using UnityEngine;

public class LockToAnchor : MonoBehaviour
{
	public GameObject anchorObject;
	
	public float offsetX;
	public float offsetY;
	
	public Camera uiCamera;
	
	void Awake()
	{
		Anchor();
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	void onEnable()
	{
		if ( uiCamera == null )
		{
			uiCamera = NGUITools.FindCameraForLayer( gameObject.layer );
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void Anchor()
	{
		Vector3 _tempAnchor = anchorObject.transform.position;
		
		
		_tempAnchor.x += offsetX;
		_tempAnchor.y += offsetY;
		
		if ( uiCamera )
		{
			// With a UI camera set, also adds the parent's offset from that camera, e.g. camera at
			// z -10 and parent at the origin add 10 to z.
			_tempAnchor += this.transform.parent.transform.position - uiCamera.transform.position;
		}
		
		transform.position = _tempAnchor;
	}
}
