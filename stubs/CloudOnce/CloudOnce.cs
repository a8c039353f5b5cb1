// Stands in for the CloudOnce plugin: initialization with sign-in, the game's leaderboard and achievements, their overlays.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CloudOnce
{
	public static class Cloud
	{
		/// <summary>
		/// Only signs in: cloudSaveEnabled and autoCloudLoad are ignored here, whereas CloudOnce
		/// also sets up and loads cloud saves.
		/// </summary>
		public static void Initialize(bool cloudSaveEnabled = true, bool autoSignIn = true, bool autoCloudLoad = true)
		{
			if (autoSignIn) Social.localUser.Authenticate(null);
		}

		public static class Leaderboards
		{
			/// <summary>
			/// Only logs, where CloudOnce opens the platform's leaderboard view.
			/// </summary>
			public static void ShowOverlay() { Debug.Log("CloudOnce leaderboards overlay opened"); }
		}

		public static class Achievements
		{
			public static void ShowOverlay() { Debug.Log("CloudOnce achievements overlay opened"); }
		}
	}

	public static class Leaderboards
	{
		public static readonly UnifiedLeaderboard leaderboard_top_scorer = new UnifiedLeaderboard("top_scorer");
	}

	public static class Achievements
	{
		public static readonly UnifiedAchievement achievement_level_1 = new("level_1"), achievement_level_2 = new("level_2"),
			achievement_level_3 = new("level_3"), achievement_level_4 = new("level_4"), achievement_level_5 = new("level_5");
	}

	public class UnifiedLeaderboard
	{
		readonly string id;
		public UnifiedLeaderboard(string id) { this.id = id; }

		/// <summary>Every score submitted, in order.</summary>
		public readonly List<long> SubmittedScores = new List<long>();
		public void SubmitScore(long score, Action<bool> onComplete = null)
		{
			SubmittedScores.Add(score);
			Debug.Log("CloudOnce leaderboard " + id + " score submitted " + score);
			onComplete?.Invoke(true);
		}
	}

	public class UnifiedAchievement
	{
		readonly string id;
		public UnifiedAchievement(string id) { this.id = id; }

		public bool IsUnlocked { get; set; }
		public void Unlock() { IsUnlocked = true; Debug.Log("CloudOnce achievement " + id + " unlocked"); }
	}
}
