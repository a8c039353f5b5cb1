using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pops a big word or number (runs, OUT, Early, Late) over the match, then hides it.
/// </summary>
public class FlashText : MonoBehaviour
{
	public Text flashText;
	public float flashTime = 1.5f;

	public void flashTextAndGo(string s)
	{
		// A new flash replaces the one still showing.
		StopAllCoroutines();
		StartCoroutine(flashAndGo(s));
	}

	IEnumerator flashAndGo(string s)
	{
		flashText.text = s;
		flashText.transform.localScale = Vector3.zero;
		flashText.gameObject.SetActive(true);
		flashText.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack);
		yield return new WaitForSeconds(flashTime);
		flashText.gameObject.SetActive(false);
	}
}
