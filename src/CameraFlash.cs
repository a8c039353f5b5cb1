using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraFlash : MonoBehaviour
{

	public bool flashingOn;
	public float tMin;
	public float tMax;

	public GameObject[] cameraFlashHolders;

	void Start()
	{
		StartCoroutine(startCameraFlashing());
	}

	/// <summary>
	/// Hides every holder first so at most one is visible once the loop starts.
	/// </summary>
	IEnumerator startCameraFlashing()
	{
		foreach (GameObject go in cameraFlashHolders)
		{
			go.SetActive(false);
		}

		// flashingOn is checked only after a full pass through the holders; with no holders there
		// is nothing to flash, so the loop is not entered.
		while (flashingOn && cameraFlashHolders.Length > 0)
		{
			for (int i = 0; i < cameraFlashHolders.Length; i++)
			{
				yield return new WaitForSeconds(Random.Range(tMin, tMax));
				if (i == 0)
				{
					// Turns off the last holder of the previous pass, so the lit holder cycles in
					// a ring.
					cameraFlashHolders[cameraFlashHolders.Length - 1].SetActive(false);
					cameraFlashHolders[i].SetActive(true);
				}
				else
				{
					cameraFlashHolders[i - 1].SetActive(false);
					cameraFlashHolders[i].SetActive(true);
				}
			}
		}
	}
}
