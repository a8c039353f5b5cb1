using System;
using UnityEngine;
using TMPro;

/// <summary>
/// Energy: every match start spends one, and one comes back every secondsToRefillOneLife until the
/// count is full again. Count and refill time are kept in PlayerPrefs, so they carry across scenes
/// and runs, and the time the game was closed counts towards the refill.
/// </summary>
public class LivesManager : MonoBehaviour
{
	/// <summary>
	/// Raised with getCurrentLivesMsg whenever the energy count changes.
	/// </summary>
	public static event Action<string> onEnergyChanged;

	public int secondsToRefillOneLife = 600;

	[Header ("Top Bar")]
	public TextMeshProUGUI energyTimer;

	int lives;
	float timeLeft;

	const string LIVES_KEY = "Energy";
	const string NEXT_LIFE_KEY = "NextEnergyTime";

	void Awake ()
	{
		LoadLives ();
	}

	void Update ()
	{
		if (lives < ObtariaConfig.STARTING_ENERGY_BALANCE) {
			// Unscaled, so the refill goes on while the match is paused.
			timeLeft -= Time.unscaledDeltaTime;
			if (timeLeft <= 0f) {
				RefillFromTimer ();
				EnergyChanged ();
			}
		}
		UpdateTopBar ();
	}

	void OnDisable ()
	{
		SaveLives ();
	}

	void OnApplicationPause (bool pauseStatus)
	{
		if (pauseStatus) {
			SaveLives ();
		} else {
			// Back from the background: the time spent away counts towards the refill.
			int livesBefore = lives;
			LoadLives ();
			if (lives != livesBefore) {
				EnergyChanged ();
			}
		}
	}

	#region PUBLIC FUNCTIONS
	public bool canPlay ()
	{
		return lives > 0;
	}

	public void looseOneLife ()
	{
		if (lives <= 0) {
			return;
		}
		// The refill timer starts when the count drops below full.
		if (lives >= ObtariaConfig.STARTING_ENERGY_BALANCE) {
			timeLeft = secondsToRefillOneLife;
		}
		lives--;
		EnergyChanged ();
	}

	/// <summary>
	/// Adds energy, for example from a rewarded video, up to the full count. The refill timer keeps
	/// running if the count is still below full.
	/// </summary>
	public void refillMutipleLives (int count)
	{
		lives = Mathf.Clamp (lives + count, 0, ObtariaConfig.STARTING_ENERGY_BALANCE);
		StopTimerWhenFull ();
		EnergyChanged ();
	}

	public string getCurrentLivesMsg ()
	{
		return lives.ToString ();
	}

	/// <summary>
	/// Time until the next energy as minutes and seconds, for example "09:05".
	/// </summary>
	public string getTimeLeftMsg ()
	{
		int seconds = (int)Math.Ceiling (Math.Max (0f, timeLeft));
		return string.Format ("{0:00}:{1:00}", seconds / 60, seconds % 60);
	}
	#endregion

	#region PRIVATE FUNCTIONS
	void RefillFromTimer ()
	{
		// Several refills can be due at once after a long time away.
		while (lives < ObtariaConfig.STARTING_ENERGY_BALANCE && timeLeft <= 0f) {
			lives++;
			timeLeft += secondsToRefillOneLife;
		}
		StopTimerWhenFull ();
	}

	void StopTimerWhenFull ()
	{
		if (lives >= ObtariaConfig.STARTING_ENERGY_BALANCE) {
			timeLeft = 0f;
		}
	}

	void EnergyChanged ()
	{
		SaveLives ();
		UpdateTopBar ();
		if (onEnergyChanged != null) {
			onEnergyChanged (getCurrentLivesMsg ());
		}
	}

	void UpdateTopBar ()
	{
		if (energyTimer != null) {
			energyTimer.text = getTimeLeftMsg ();
		}
	}

	/// <summary>
	/// The refill time is stored as the clock time of the next energy, in whole seconds.
	/// </summary>
	void SaveLives ()
	{
		PlayerPrefs.SetInt (LIVES_KEY, lives);
		PlayerPrefs.SetInt (NEXT_LIFE_KEY, NowInSeconds () + (int)Math.Ceiling (timeLeft));
		PlayerPrefs.Save ();
	}

	void LoadLives ()
	{
		// The first run starts full.
		lives = PlayerPrefs.HasKey (LIVES_KEY) ? PlayerPrefs.GetInt (LIVES_KEY) : ObtariaConfig.STARTING_ENERGY_BALANCE;
		timeLeft = PlayerPrefs.HasKey (NEXT_LIFE_KEY) ? PlayerPrefs.GetInt (NEXT_LIFE_KEY) - NowInSeconds () : 0;
		RefillFromTimer ();
	}

	static int NowInSeconds ()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds ();
	}
	#endregion
}
