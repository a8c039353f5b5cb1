// Stands in for Google Play Games' PlayGamesPlatform: activation only; sign-in goes through UnityEngine.Social.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled { get; set; }
		public static void Activate() { }
	}
}
