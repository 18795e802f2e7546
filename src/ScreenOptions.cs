/*
 * Carries no behaviour; Start and Update are both empty.
 */
using UnityEngine;


public class ScreenOptions : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update()
	{
		
	}
}
