/*
 * Holds game-wide tuning values as static fields: starting balances, level page boundaries, fade
 * durations, camera and tutorial timings, and sprite indices.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class ObtariaConfig {
	
	public static int STARTING_COIN_BALANCE = 50000;
	public static int STARTING_ENERGY_BALANCE = 5;


	/// <summary>
	/// Each page starts five levels after the one before, so page 3 (index 2) begins at level 11,
	/// and the ten pages start at levels 1 through 46.
	/// </summary>
	public static int[] PAGE_START_LEVELS = new int[] {1,6,11,16,21,26,31,36,41,46};
	public static int STAR_COUNT_MULTIPLIER_FOR_LEADERBOARD = 5;

	public static float MENU_SCREEN_FADE_IN_DURATION = 0.3f;
	public static float MENU_SCREEN_FADE_OUT_DURATION = 0.5f;

	public static Vector2 MAP_UNLOCKED_TEXT_POS_ADJUSTMENT = new Vector2(0, -30);

	public static float GAME_START_CAM_TIME = 4f;

	public static int FLAMELOOPS = 3;

	public static int RUNRATE_FOR_SWITCH_TO_CROWD_MURMUR = 10;


	public static int LEVEL_NUMBER_TO_SWITCH_TO_FASTER_BOWLER = 10;

	public static float TUTORIAL_FIRST_INSTRUCTION_DELAY = 2.2f;

	public static int COIN_SPRITE_INDEX = 50;
	public static int ENERGY_SPRITE_INDEX = 48;


}
