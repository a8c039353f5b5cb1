// Stands in for the ShowToast plugin (Android toast messages): prints the toast and keeps the last one.
using UnityEngine;

public class ShowToast : MonoBehaviour
{
	public static ShowToast instance;
	public string lastToast;

	void Awake() { instance = this; }

	public void MyShowToastMethod(string message)
	{
		lastToast = message;
		Debug.Log("Toast: " + message);
	}
}
