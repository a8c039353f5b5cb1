using UnityEngine;

/// <summary>
/// Asks before the game quits from the main menu.
/// </summary>
public class ExitConfirmation_C : MonoBehaviour
{
	public void ShowExitConfirmation ()
	{
		gameObject.SetActive (true);
		ScreenManager.instance.ChangeScene1Screen (ScreenManager.Scene1Screens.QUIT_CONFIRMATION);
	}

	public void OnClickGoBack ()
	{
		gameObject.SetActive (false);
		ScreenManager.instance.ChangeScene1Screen (ScreenManager.Scene1Screens.MAIN_MENU);
	}

	public void OnClickQuit ()
	{
		Application.Quit ();
	}
}
