/*
 * Receives Unity's pause and resume callback but does nothing with it.
 */
using UnityEngine;

public class StockNotifications : MonoBehaviour {
    void OnApplicationPause(bool pauseStatus) {
    }
}
