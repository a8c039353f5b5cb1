// Build index 0, the splash: what its scene file holds, and the manager prefabs ObtariaPrefabLoader clones.
using System;
using System.Collections.Generic;
using NazaraUnityWrapper;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the splash scene and the manager prefabs the other scenes clone. Setup calls
/// MakeManagerPrefabs once before the first scene loads; it fills Managers, which every scene's
/// Build later hands to its ObtariaPrefabLoader. Calling Build before it would hand the loader
/// whatever list Managers held then. Market copies Marketplace into the prefab's BuildManager and
/// into the splash scene's own BuildManager. Main parses --market before Setup runs, so both get
/// the chosen store.
/// </summary>
static class Scene0
{
	// The store this build is made for (BuildManager's inspector value).
	public static MarketplaceList Marketplace = MarketplaceList.ANDROID_GOOGLEPLAY;
	/// <summary>
	/// MakeManagerPrefabs replaces this with a new list, so a loader given the earlier list keeps
	/// that earlier list.
	/// </summary>
	public static List<GameObject> Managers = new List<GameObject>();

	// The kept managers, as prefabs; each scene's ObtariaPrefabLoader clones the ones not yet there.
	public static void MakeManagerPrefabs()
	{
		Wire.Begin();
		Managers = new List<GameObject>();
		Prefab("PlayerDataManager", typeof(PlayerDataManager)).tag = "PlayerDataManager";
		Prefab("ScreenManager", typeof(ScreenManager));
		Market(Prefab("BuildManager", typeof(BuildManager)).GetComponent<BuildManager>());
		Prefab("SessionTracker", typeof(SessionTracker));
		Prefab("GenericAdManager", typeof(GenericAdManager));
		GameObject tracker = Prefab("GameTracker", typeof(GameTracker));
		// The mask is created as an inactive child of the tracker prefab and stored on
		// GameTracker, so it goes wherever that prefab goes.
		tracker.GetComponent<GameTracker>().blackMask = Wire.Add<Image>("BlackMask", tracker, active: false).gameObject;
		Prefab("SocialManager", typeof(SocialManager));
		Prefab("StoreManager", typeof(StoreManager));
		Wire.Fill();
	}

	/// <summary>
	/// Appends to Managers in call order, so the list follows the order of the calls above.
	/// </summary>
	static GameObject Prefab(string name, Type script)
	{
		GameObject go = Wire.Track(Engine.CreatePrefab(name));
		go.AddComponent(script);
		Managers.Add(go);
		return go;
	}

	static void Market(BuildManager b)
	{
		b._CurrentPublisher = PublisherList.NAZARA;
		b._CurrentMarketPlace = Marketplace;
	}

	public static void Build()
	{
		Wire.Begin();
		Wire.Add<Camera>("Main Camera", tag: "MainCamera");
		Market(Wire.Add<BuildManager>("BuildManager"));
		NSDK nsdk = Wire.Add<NSDK>("NSDK");
		// Leads to build index 1, registered in Setup as MainMenu.
		Wire.Add<SceneLoader>("SceneLoader").nextSceneNumber = 1;
		Wire.Add<ObtariaPrefabLoader>("ObtariaPrefabLoader").managerPrefabs = Managers;
		InitSceneManager init = Wire.Add<InitSceneManager>("InitSceneManager");
		init.nsdk = nsdk;

		GameObject canvas = Wire.Canvas("SplashCanvas");
		Wire.Add<Image>("SplashImage", canvas);
		// The popup starts hidden, so UnderstoodButton can be tapped only once InitSceneManager
		// activates permissionPopup.
		GameObject popup = init.permissionPopup = Wire.Obj("PermissionPopup", canvas, active: false);
		Wire.Label("PermissionText", popup, "The game needs storage, microphone and location permissions.");
		Wire.Button("UnderstoodButton", popup, "UNDERSTOOD", init.OnClickUnderstoodPermissions);
		Wire.Fill();
	}
}
