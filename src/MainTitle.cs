/*
 * Tilts the title object by device tilt every frame while accelerometerControl is true.
 */
using UnityEngine;

using System;

public class MainTitle : MonoBehaviour
{
	public Boolean accelerometerControl = true;

	void Start ()
	{
	}
	
	void Update()
	{
		if ( accelerometerControl )
		{
			AccelControl();
		}	
	}
	
    private void AccelControl()
    {
        Vector3 accel = Vector3.zero;

        accel.x = -Input.acceleration.x;
        accel.y = Input.acceleration.y;

        if (accel.sqrMagnitude > 1)
            accel.Normalize ();

        // Maps each axis from -1..1 to -4..4 and -3..3 degrees, e.g. accel.x 0.5 gives -4 + 1.5*4
        // = 2.
        var _x = -4f + ((accel.x + 1f) * 4f); // from, to
        var _y = -3f + ((accel.y + 1f) * 3f);
        
        var tiltAngles = new Vector3(_x, _y, 0);
       transform.eulerAngles = tiltAngles;
    }
}
