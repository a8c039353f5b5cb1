/*
 * View side of the settings screen. It forwards toggle changes to Settings_M and tells
 * ScreenManager which scene-1 screen is current. OpenSettings must run first, since it stores the
 * Settings_M used by the toggles and by closing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_C : MonoBehaviour
{

    Settings_M settings_M;

    public void OpenSettings(Settings_M settings_M)
    {
        this.settings_M = settings_M;
        gameObject.SetActive(true);
        ScreenManager.instance.ChangeScene1Screen(ScreenManager.Scene1Screens.SETTINGS);
    }

    public void OnCloseSettings()
    {
        gameObject.SetActive(false);
        settings_M.CloseSettings();
        ScreenManager.instance.ChangeScene1Screen(ScreenManager.Scene1Screens.MAIN_MENU);
    }

    public void onToggleSound(bool isOn)
    {
        settings_M.volumeToggle(isOn, true, "SoundStatus");
    }

    public void onToggleMusic(bool isOn)
    {
        settings_M.volumeToggle(isOn, false, "MusicStatus");
    }
}
