// Stands in for the CloudOnce plugin: initialization with sign-in, the game's leaderboard and achievements, their overlays.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CloudOnce
{
	public static class Cloud
	{
		public static void Initialize(bool cloudSaveEnabled = true, bool autoSignIn = true, bool autoCloudLoad = true)
		{
			if (autoSignIn) Social.localUser.Authenticate(null);
		}

		public static class Leaderboards
		{
			public static void ShowOverlay() { }
		}

		public static class Achievements
		{
			public static void ShowOverlay() { }
		}
	}

	public static class Leaderboards
	{
		public static readonly UnifiedLeaderboard leaderboard_top_scorer = new UnifiedLeaderboard();
	}

	public static class Achievements
	{
		public static readonly UnifiedAchievement achievement_level_1 = new(), achievement_level_2 = new(), achievement_level_3 = new(),
			achievement_level_4 = new(), achievement_level_5 = new();
	}

	public class UnifiedLeaderboard
	{
		/// <summary>Every score submitted, in order.</summary>
		public readonly List<long> SubmittedScores = new List<long>();
		public void SubmitScore(long score, Action<bool> onComplete = null) { SubmittedScores.Add(score); onComplete?.Invoke(true); }
	}

	public class UnifiedAchievement
	{
		public bool IsUnlocked { get; set; }
		public void Unlock() { IsUnlocked = true; }
	}
}
