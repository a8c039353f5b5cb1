using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NazaraUnityWrapper;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class InitSceneManager : MonoBehaviour
{

	public BuildManager buildManager;

	public GameObject permissionPopup;

	public NSDK nsdk;

	public AndroidJavaObject context;

	//so that the button press doesnt trigger twice
	bool pressedOnce;

	/// <summary>
	/// Waits two seconds, then starts the load. ANDROID_GAMESCLUB activates the scene on its own.
	/// Others hold activation until the permission flow calls FinishAsyncActivation.
	/// </summary>
	private IEnumerator Start ()
	{
		//cloud once testing
		CloudOnce.Cloud.Initialize (false, true, false);


		yield return new WaitForSeconds (2f);
		if (buildManager._CurrentMarketPlace == MarketplaceList.ANDROID_GAMESCLUB) {
			SceneLoader.instance.LoadNextScene (true);
		} else {
			SceneLoader.instance.LoadNextScene (false);
			CheckForPermissions ();
		}
		
		//analytics event
		event_Firstlaunch_Splash_Screen_Open ();
	}

	void OnEnable ()
	{
		// Reset on every enable, so the understood button acts once per enable.
		pressedOnce = false;
	}

	private void CheckForPermissions ()
	{

		// If any one of the four permissions is missing, the explanation popup is shown first.
		if (!NAZARASDK.Util.hasPermissionGranted ("android.permission.READ_EXTERNAL_STORAGE") ||
			!NAZARASDK.Util.hasPermissionGranted ("android.permission.WRITE_EXTERNAL_STORAGE") ||
			!NAZARASDK.Util.hasPermissionGranted ("android.permission.RECORD_AUDIO") ||
			!NAZARASDK.Util.hasPermissionGranted ("android.permission.ACCESS_COARSE_LOCATION")) {
			ShowPermissionExplanation ();
		} else {
			PermissionsAlreadyGranted ();
		}

	}
	
	private void PermissionsAlreadyGranted ()
	{
		// Tells the SDK the permissions are granted before the scene is activated.
		nsdk.onAskPermission (true);
		PermissionsShown ();
	}

	private void ShowPermissionExplanation ()
	{
		permissionPopup.SetActive (true);
	}

	public void OnClickUnderstoodPermissions ()
	{
		if (!pressedOnce) {
			pressedOnce = true;
			ShowNativePermissions ();
		}
	}
	
	public void ShowNativePermissions ()
	{
		// Finishes the splash one scaled second after the request, without waiting for the user's
		// answer in the native dialog.
		Invoke ("PermissionsShown", 1f);
		nsdk.AskPermissionWrapper ();
	}

	public void PermissionsShown ()
	{
		permissionPopup.SetActive (false);
		SceneLoader.instance.FinishAsyncActivation ();
	}



	
	private bool IsAndroidOverMarshmallow () {
		// get the Android version
		if (GetSDKLevel () >= 23) // always seems to work
			return true; // 23 is the API level for Marshmallow
		return false;
	}
	
	private int GetSDKLevel () {
		// Android has an official API to get this value,
		// which is the android.os.Build.VERSION.SDK_INT value.
		// However here it is retrived programmatically
		// since the platform version runnig on the android
		// can be lower than the platform version the app was built with
		// (e.g when the app runs on older devices)
		IntPtr versionClass = AndroidJNI.FindClass ("android.os.Build$VERSION");
		IntPtr sdkIntFieldID = AndroidJNI.GetStaticFieldID (versionClass, "SDK_INT", "I");
		int sdkInt = AndroidJNI.GetStaticIntField (versionClass, sdkIntFieldID);
		return sdkInt;
	}

	
	public void event_Firstlaunch_Splash_Screen_Open ()
	{        
		var paramList = new Dictionary<string,string> ();

		AnalyticsManager.RecordEventOnlyFirst ("Firstlaunch_Splash_Screen_Open", paramList);
	}
	
}
