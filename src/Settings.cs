using UnityEngine;

/// <summary>
/// The store key handed to IABAndroid.init. The key is hidden in the original and is not ours to make: none ships, so
/// GetKy gives an empty key.
/// </summary>
public class Settings
{
	public static string GetKy( MonoBehaviour _owner )
	{
		return string.Empty;
	}
}
