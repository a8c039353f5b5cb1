using UnityEngine;

/// <summary>
/// Helpers for colours, player looks, names and reward rounding.
/// </summary>
public class CommonMethods
{
	/// <summary>
	/// Channels are given as 0-255, alpha is full.
	/// </summary>
	public static Color colorRGB (int red, int green, int blue)
	{
		return new Color (red / 255f, green / 255f, blue / 255f);
	}

	public static Color colorRGBA (int red, int green, int blue, int alpha)
	{
		return new Color (red / 255f, green / 255f, blue / 255f, alpha / 255f);
	}

	/// <summary>
	/// Numbers follow HairColor: 1 black, 2 brown, 3 blonde, 4 grey. Any other number is black.
	/// </summary>
	public static Color hairColors (int hairColor)
	{
		switch ((HairColor)hairColor) {
		case HairColor.BROWN:
			return colorRGB (86, 52, 28);
		case HairColor.BLONDE:
			return colorRGB (214, 180, 110);
		case HairColor.GREY:
			return colorRGB (150, 150, 150);
		}

		return colorRGB (20, 20, 20);
	}

	/// <summary>
	/// 1 is the darkest skin and 4 the lightest. Any other number gets the darkest.
	/// </summary>
	public static Color skinColors (int skinColor)
	{
		switch (skinColor) {
		case 2:
			return colorRGB (141, 94, 60);
		case 3:
			return colorRGB (189, 137, 97);
		case 4:
			return colorRGB (232, 190, 154);
		}

		return colorRGB (92, 58, 36);
	}

	/// <summary>
	/// A name longer than maxLength keeps only the initial of the first name, so "Mashrafe Mortaza"
	/// becomes "M. Mortaza"; what is still too long is cut at maxLength.
	/// </summary>
	public static string playerNameShorten (string playerName, int maxLength)
	{
		playerName = playerName.Trim ();
		if (playerName.Length <= maxLength) {
			return playerName;
		}

		int lastSpace = playerName.LastIndexOf (' ');
		if (lastSpace > 0) {
			playerName = playerName [0] + ". " + playerName.Substring (lastSpace + 1);
		}

		return (playerName.Length <= maxLength) ? playerName : playerName.Substring (0, maxLength);
	}

	/// <summary>
	/// Rounds up to the next hundred, so 350 gives 400 and 400 stays 400.
	/// </summary>
	public static int roundToUpwardsHundered (int value)
	{
		return ((value + 99) / 100) * 100;
	}
}
