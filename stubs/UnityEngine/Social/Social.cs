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
	}

	// The device's player account; signing in always succeeds.
	sealed class LocalUser : ILocalUser
	{
		public void Authenticate(Action<bool> callback) { callback?.Invoke(true); }
	}
}
