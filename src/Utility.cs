/*
 * Holds a 0-255 colour helper, a constant SDK level getter and shared game enums.
 */
using UnityEngine;

public class Utility : MonoBehaviour
{

	public static Color getRGBA(float red, float green, float blue, float alpha)
	{
		// Each channel is divided by 255, so (255, 128, 0, 255) becomes about (1, 0.502, 0, 1).
		return new Color(red/255, green/255, blue/255, alpha/255);
	}
	
	public static int getSDKLevel()
	{
		return 6;
	}
}
public enum BowlingStyle
{
	OFF_SPIN = 2, LEG_SPIN = 1, FAST = 3
}

public enum CurrencyType
{
	COINS, GEMS
}

public enum GameCategory
{
	DOMESTIC_FIRST_CLASS, DOMESTIC_T20, NATIONAL_T20, NATIONAL_ODI, LEGEND, ARCADE
}

public enum HairColor
{
	BLACK = 1, BROWN = 2, BLONDE = 3, GREY = 4
}

public enum JerseyColor
{
	YELLOW=1, DARK_YELLOW=2, ORANGE=3, PINK=4, RED=5, DARK_RED=6, PURPLE=7, LIGHT_BLUE=8, BLUE=9,
	DARK_BLUE=10, LIGHT_GREEN=11, GREEN=12, DARK_GREEN=13, GREY=14, DARK_GREY=15,
	OFF_WHITE=16, DARK_OFF_WHITE=17, BLACK=18
}
