using UnityEngine;

/// <summary>
/// Small helpers shared by every script: logging and colours.
/// </summary>
public class ObtariaUtils
{
	public static void Log (string message)
	{
		Debug.Log (message);
	}

	public static void LogWarning (string message)
	{
		Debug.LogWarning (message);
	}

	/// <summary>
	/// Channels are given as 0-255, alpha is full.
	/// </summary>
	public static Color ColorRGB (float red, float green, float blue)
	{
		return new Color (red / 255f, green / 255f, blue / 255f);
	}

	/// <summary>
	/// Rounds half up to the nearest ten, so 55 gives 60 and 54 gives 50.
	/// </summary>
	public static int RoundToNearestTen (int value)
	{
		return ((value + 5) / 10) * 10;
	}
}
