/// <summary>
/// The store a build is made for, set on BuildManager in the inspector. GamesClub builds skip the
/// permission popup in the splash scene.
/// </summary>
public enum MarketplaceList
{
	ANDROID_GOOGLEPLAY, ANDROID_GAMESCLUB
}
