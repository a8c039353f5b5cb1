/*
 * Handles the home screen buttons. Showing the menu, opening the map and opening settings each
 * record a "Homescreen" analytics event with an Action. Opening the map and opening settings are
 * forwarded to MainMenu_M.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenu_C : MonoBehaviour
{
	MainMenu_M mainMenu_M;

	public void Init (MainMenu_M mainMenu_M)
	{
		this.mainMenu_M = mainMenu_M;
		ShowMainMenu ();
	}

	/// <summary>
	/// MainMenu_M.MainMenuDisplayStatus also calls this when the map closes, so "HomeScreen_Opened"
	/// is logged on each return as well as at scene start.
	/// </summary>
	public void ShowMainMenu ()
	{
		gameObject.SetActive (true);
		ScreenManager.instance.ChangeScene1Screen (ScreenManager.Scene1Screens.MAIN_MENU);

		event_Homescreen ("HomeScreen_Opened");
	}

	public void ShowCareerModeMap ()
	{
		mainMenu_M.ShowCareerModeMap (true);

		event_Homescreen ("Tap_Career_Mode");
	}

	/// <summary>
	/// Only deactivates this object, with no analytics event.
	/// </summary>
	public void HideMainMenuButtons ()
	{
		gameObject.SetActive (false);
	}

	public void OpenSettings ()
	{
		mainMenu_M.OpenSettings ();

		event_Homescreen ("Tap_Settings");
	}

	#region ANALYTICS

	public void event_Homescreen (string action)
	{
		Dictionary<string, string> attributeList = new Dictionary<string, string> ();
		attributeList.Add ("Action", action);
		AnalyticsManager.RecordEvent ("Homescreen", attributeList, true);
	}

	#endregion
}
