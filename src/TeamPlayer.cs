using UnityEngine;

/// <summary>
/// A squad player: name, batting and bowling traits, looks for KitColor, form and the stats of the
/// current match.
/// </summary>
[System.Serializable]
public class TeamPlayer
{
	public string firstName;
	public string lastName;
	public string country;
	public string countryShortName;

	// Batting
	public int battingAbility;
	// Form never rises above maxForm. startingForm is the current form, which changes ball by
	// ball; at or below 0.2 the batsman is in low form and a body hit is given out LBW.
	public float maxForm;
	public float startingForm;
	public bool isBattingRightHanded;

	// Looks
	public int hairColor;
	public int hairStyleNumber;
	public int skinColor;
	public bool hasBeard;
	public bool hasMoustache;

	// Bowling
	public bool isBowler;
	public int bowlingAbility;
	public bool isBowlingRightHanded;
	public BowlingStyle bowlingStyle;

	// Stats of the current match
	public bool isBatting;
	public bool isOut;
	public OutType outType;
	public int game_Runs;
	public int game_BallsFaced;

	public TeamPlayer (string firstName, string lastName, string country, string countryShortName,
		int battingAbility, float maxForm, float startingForm, bool isBattingRightHanded,
		int bowlingAbility, int hairColor, int hairStyleNumber, int skinColor, bool hasBeard, bool hasMoustache,
		bool isBowler, bool isBowlingRightHanded, BowlingStyle bowlingStyle)
	{
		this.firstName = firstName;
		this.lastName = lastName;
		this.country = country;
		this.countryShortName = countryShortName;
		this.battingAbility = battingAbility;
		this.maxForm = maxForm;
		this.startingForm = startingForm;
		this.isBattingRightHanded = isBattingRightHanded;
		this.bowlingAbility = bowlingAbility;
		this.hairColor = hairColor;
		this.hairStyleNumber = hairStyleNumber;
		this.skinColor = skinColor;
		this.hasBeard = hasBeard;
		this.hasMoustache = hasMoustache;
		this.isBowler = isBowler;
		this.isBowlingRightHanded = isBowlingRightHanded;
		this.bowlingStyle = bowlingStyle;
	}

	public string FirstName {
		get { return firstName; }
	}

	public string PlayerName {
		get { return GetFullName (); }
	}

	public float Game_StrikeRate {
		get { return (game_BallsFaced == 0) ? 0f : game_Runs * 100f / game_BallsFaced; }
	}

	public string GetFullName ()
	{
		return firstName + " " + lastName;
	}

	public void IntializeGameStatsToZero ()
	{
		isBatting = false;
		isOut = false;
		game_Runs = 0;
		game_BallsFaced = 0;
	}

	/// <summary>
	/// Sets the form, kept between 0 and maxForm, so a revived batsman given 1 is back in his best
	/// form. The ball-by-ball changes are FormControl's.
	/// </summary>
	public void updateForm (float form)
	{
		startingForm = Mathf.Clamp (form, 0f, maxForm);
	}
}
