/*
 * Applies and saves the sound and music mute state. Init restores saved values from PlayerPrefs
 * and defaults to on when a key is missing. volumeToggle is the one path used both at startup and
 * by the settings toggles.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Settings_C))]
public class Settings_M : MonoBehaviour
{
    MainMenu_M mainMenu_M;
    Settings_C settings_C;

    public void Init(MainMenu_M mainMenu_M, Settings_C settings_C)
    {
        this.mainMenu_M = mainMenu_M;
        this.settings_C = settings_C;
        UpdateToCurrentSettings();


    }

    public void OpenSettings()
    {
        settings_C.OpenSettings(this);
    }

    public void CloseSettings()
    {

    }

    private void UpdateToCurrentSettings()
    {
        if (PlayerPrefs.HasKey("SoundStatus"))
        {
            // The value is stored as 1 for on and 0 for off; any other stored number reads as off.
            volumeToggle(((PlayerPrefs.GetInt("SoundStatus") == 1)), true, "SoundStatus");
        }
        else
        {
            volumeToggle(true, true, "SoundStatus");
        }
        if (PlayerPrefs.HasKey("MusicStatus"))
        {
            volumeToggle(((PlayerPrefs.GetInt("MusicStatus") == 1)), false, "MusicStatus");
        }
        else
        {
            volumeToggle(true, false, "MusicStatus");
        }
    }

    public void volumeToggle(bool isOn, bool isSFX, string PlayerPrefsString)
    {
        if (isSFX)
        {
            SoundManager.MuteSFX(!isOn);
        }
        else
        {
            SoundManager.MuteMusic(!isOn);
        }
        // For example, isOn false mutes the channel and stores 0 under the given key. Save writes
        // it at once, so the setting survives an abrupt quit.
        PlayerPrefs.SetInt(PlayerPrefsString, (!isOn) ? 0 : 1);
        PlayerPrefs.Save();
    }
}
