/*
 * Keeps one BuildManager alive across scene loads and copies the publisher and marketplace chosen
 * in the inspector into static fields, so any code can read them without a reference.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class BuildManager : MonoBehaviour
{
	//singleton access
	public static BuildManager instance = null;

	public PublisherList _CurrentPublisher;
	public MarketplaceList _CurrentMarketPlace;

	public static PublisherList currentPublisher;
	public static MarketplaceList currentMarketPlace;

	void Awake ()
	{
		if (instance == null)
		{
			instance = this;

			DontDestroyOnLoad(this.gameObject);
		}
		else
		{
			// The duplicate returns here, before the copy, so its own inspector values never
			// overwrite the statics.
			DestroyImmediate(this.gameObject);
			return;
		}
		
		currentPublisher = _CurrentPublisher;
		currentMarketPlace = _CurrentMarketPlace;
	}

	void Start() {
		currentPublisher = _CurrentPublisher;
		currentMarketPlace = _CurrentMarketPlace;
	}
}
