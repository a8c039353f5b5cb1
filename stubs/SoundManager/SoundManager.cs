// Stands in for the SoundManager audio library: records the music connection, the sound effects that would play and the mute states; plays nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum SoundDuckingSetting { DoNotDuck }

public class SoundConnection
{
	public AudioClip[] clips;
}

public static class SoundManager
{
	public enum PlayMethod { ContinuousPlayThrough }

	public static bool MusicMuted { get; private set; }
	public static bool SFXMuted { get; private set; }
	/// <summary>The music connection playing (muted or not).</summary>
	public static SoundConnection CurrentConnection { get; private set; }
	/// <summary>Names of the sound effects played while sound effects were not muted, in order.</summary>
	public static readonly List<string> PlayedSFX = new List<string>();

	public static SoundConnection CreateSoundConnection(string level, PlayMethod method, params AudioClip[] audioList) =>
		new SoundConnection { clips = audioList };

	public static void SetCrossDuration(float duration) { }
	public static void PlayConnection(SoundConnection connection, bool forcePlay, int index) { CurrentConnection = connection; }
	public static void MuteMusic(bool toggle) { MusicMuted = toggle; }
	public static void MuteSFX(bool toggle) { SFXMuted = toggle; }

	/// <summary>One clip of the named group (a clip named after the group).</summary>
	public static AudioClip LoadFromGroup(string group) => AudioClip.Create(group, 44100, 1, 44100, false);

	public static void PlaySFX(string clipName, bool looping = false, float delay = 0f, float volume = 1f, float pitch = 1f, Vector3 location = default,
		Action runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{
		if (!SFXMuted) PlayedSFX.Add(clipName);
	}

	public static void PlaySFX(AudioClip clip, bool looping = false, float delay = 0f, float volume = 1f, float pitch = 1f, Vector3 location = default,
		Action runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f) =>
		PlaySFX(clip.name);

	/// <summary>Loops the named clip on the given source until it is stopped.</summary>
	public static void PlaySFXLoop(AudioSource source, string clipName, bool tillDestroy, float volume, float pitch, float maxDuration,
		Action runOnEndFunction, SoundDuckingSetting duckingSetting, float duckVolume, float duckPitch)
	{
		source.loop = true;
		source.Play();
		PlaySFX(clipName);
	}
}
