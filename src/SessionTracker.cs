using UnityEngine;
using UnityEngine.SceneManagement;

public class SessionTracker : MonoBehaviour {
    public static SessionTracker instance;

    public static int SessionNumber { get; set; }

    private void Awake() {
        Debug.LogWarning(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else {
            DestroyImmediate(gameObject);
            return;
        }
        // The counter advances only when the kept tracker wakes in build scene 0. A stored 4 makes
        // this launch 5, and later scenes reuse that value.
        if (SceneManager.GetActiveScene().buildIndex == 0) {
            if (PlayerPrefs.HasKey("SessionNumber")) {
                SessionNumber = PlayerPrefs.GetInt("SessionNumber") + 1;
                SaveSessionNumber();
            }
            else {
                SessionNumber = 1;
                SaveSessionNumber();
            }
        }
        Debug.Log("Current Session Number - " + SessionNumber);
    }

    private void SaveSessionNumber() {
        PlayerPrefs.SetInt("SessionNumber", SessionNumber);
        // Save writes to disk at once, so the count survives the process being killed.
        PlayerPrefs.Save();
    }
}
