using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The striker's form bar. UpdatePlayerForm moves the player's form after each ball; FullGameManager
/// reads that form to decide low form.
/// </summary>
public class FormControl : MonoBehaviour
{
	public Image formBar;
	public Image maxFormBar;
	public float formAnimTime = 0.5f;

	[Tooltip("Form change after a dot ball, 1, 2, 3, 4 and 6")]
	public float[] formChanges = { -0.1f, 0.02f, 0.04f, 0.06f, 0.1f, 0.15f };

	public void updateFormValue(float startingForm, float maxForm, bool animate)
	{
		StopAllCoroutines();
		maxFormBar.fillAmount = maxForm;
		if (animate && gameObject.activeInHierarchy)
		{
			StartCoroutine(animateForm(startingForm));
		}
		else
		{
			formBar.fillAmount = startingForm;
		}
	}

	public float formChange(float form)
	{
		StopAllCoroutines();
		formBar.fillAmount = form;
		return formBar.fillAmount;
	}

	/// <summary>
	/// formChangeIndex is 0 for a dot ball, 1 to 4 for those runs and 5 for a six.
	/// </summary>
	public void UpdatePlayerForm(int formChangeIndex, TeamPlayer player)
	{
		player.updateForm(player.startingForm + formChanges[formChangeIndex]);
		updateFormValue(player.startingForm, player.maxForm, true);
	}

	IEnumerator animateForm(float form)
	{
		float startForm = formBar.fillAmount;
		float t = 0f;
		while (t < 1f)
		{
			t += Time.deltaTime / formAnimTime;
			formBar.fillAmount = Mathf.Lerp(startForm, form, t);
			yield return null;
		}
	}
}
