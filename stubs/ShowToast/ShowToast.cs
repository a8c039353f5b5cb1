// Stands in for the ShowToast plugin (Android toast messages): prints the toast.
using UnityEngine;

public class ShowToast : MonoBehaviour
{
	public static ShowToast instance;

	void Awake() { instance = this; }

	public void MyShowToastMethod(string message)
	{
		Debug.Log("Toast: " + message);
	}
}
