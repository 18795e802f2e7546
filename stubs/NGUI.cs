// Stand-in for the UI kit the game uses (UILabel, UICheckbox, NGUITools): components that hold their values.
using System.Linq;

using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Material material = new Material();
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;

	public void Set( bool state )
	{
		isChecked = state;
	}
}

public static class NGUITools
{
	// The camera whose object is on that layer.
	public static Camera FindCameraForLayer( int layer )
	{
		return Engine.Live().Where( g => g.layer == layer ).Select( g => g.GetComponent<Camera>() ).FirstOrDefault( c => c != null );
	}
}
