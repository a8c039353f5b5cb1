// Stands in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): the local user's sign-in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ILocalUser localUser { get; } = new SocialPlatforms.LocalUser();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
	}

	// The device's player account; signing in always succeeds.
	sealed class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }
		public string userName => authenticated ? "Player" : "";
		public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
	}
}
