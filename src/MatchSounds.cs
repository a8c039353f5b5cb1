/*
 * Plays crowd audio for a match through one shared AudioSource. Awake registers the static
 * instance and starts a looping crowd bed chosen from the team's current run rate. It also
 * subscribes to the bat-hit event, so every hit picks the bed again from the latest run rate. The
 * crowdChatter coroutine can instead cycle random chatter clips on the same source until
 * StopAllSoundEffects clears playCrowdChatter. One-shot cheers and reactions go straight to the
 * sound manager by clip or group name.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MatchSounds : MonoBehaviour
{
    public static MatchSounds instance;
    public AudioClip[] crowdChatterClips;
    AudioSource[] crowdChatterSource;
    public AudioSource crowdAudioSource;
    public bool playCrowdChatter = true;

    private void Awake()
    {
        instance = this;
        PlayCrowdSoundWithLogic();
        // A static event holds this handler until OnDestroy removes it; without that removal, hits
        // would keep calling a destroyed component.
        BallColliderDetect.BallHitBatCallback += BallColliderDetect_BallHitBatCallback;
    }

    private void OnDestroy()
    {
        BallColliderDetect.BallHitBatCallback -= BallColliderDetect_BallHitBatCallback;
    }

    public IEnumerator PlayCrowdSound()
    {
        while(playCrowdChatter)
        {
            Debug.Log("While Looping....");
            int clipNumber = GetRandomCrowdChatterClip();
            // The integer overload of Random.Range excludes its maximum, so each clip plays 2 or 3
            // times before the next pick.
            int numberOfLoops = UnityEngine.Random.Range(2, 4);
            crowdAudioSource.loop = true;
            crowdAudioSource.clip = crowdChatterClips[clipNumber];
            crowdAudioSource.Play();
            Debug.Log(string.Format("Number of Loops - {0}, Wait Time - {1}", numberOfLoops, (numberOfLoops * crowdChatterClips[clipNumber].length)));
            // The wait spans all loops of the clip, for example a 5-second clip with 3 loops waits
            // 15 seconds before a new clip is chosen.
            yield return new WaitForSeconds(crowdChatterClips[clipNumber].length * numberOfLoops);
        }
        yield return null;
    }

    int GetRandomCrowdChatterClip()
    {
        int clipNumber;
        // Random.value lies in 0..1, so about 60% of picks return index 0 and the rest index 1;
        // crowdChatterClips needs at least two entries.
        if(UnityEngine.Random.value < 0.6f)
        {
            clipNumber = 0;
        }
        else
        {
            clipNumber = 1;
        }
        return clipNumber;
    }

    private void BallColliderDetect_BallHitBatCallback()
    {
        PlayCrowdSoundWithLogic();
    }

    public void PlayCrowdSoundWithLogic()
    {
        // The comparison is strictly greater, so a run rate equal to the threshold selects the
        // second bed.
        if (FullGameManager.instance.teamCurrentRunRate > ObtariaConfig.RUNRATE_FOR_SWITCH_TO_CROWD_MURMUR)
        {
            SoundManager.PlaySFXLoop( crowdAudioSource, "CrowdChatter2", true, float.MaxValue, float.MaxValue, 0f, null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
        }
        else
        {
            SoundManager.PlaySFXLoop(crowdAudioSource, "CrowdChatter3", true, float.MaxValue, float.MaxValue, 0f, null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
        }
    }

    public void StopAllSoundEffects()
    {
        if (crowdAudioSource != null)
        {
            crowdAudioSource.Stop();
        }
        // Clearing the flag ends the chatter loop only after its current wait finishes, since the
        // while condition is checked once per pass.
        playCrowdChatter = false;
    }

    public void howazzatSound()
    {
        SoundManager.PlaySFX(SoundManager.LoadFromGroup("Howzat"), false, 0, float.MaxValue, float.MaxValue, new Vector3(), null, SoundDuckingSetting.DoNotDuck, 0, 1);
    }

    public void crowdBoundaryCheer()
    {
        SoundManager.PlaySFX("CrowdBoundary2", false, 0, 1, 1, transform.position, null, SoundDuckingSetting.DoNotDuck, 0, 1);
    }

    public void crowdChatter()
    {
        StartCoroutine(PlayCrowdSound());
    }

    public void crowdOooh()
    {
        SoundManager.PlaySFX(SoundManager.LoadFromGroup("CrowdOh"), false, 0, float.MaxValue, float.MaxValue, new Vector3(), null, SoundDuckingSetting.DoNotDuck, 0, 1);
    }

    public void crowdClapping()
    {
        SoundManager.PlaySFX("CrowdCenturyApplause1", false, 0, 1, 1, transform.position, null, SoundDuckingSetting.DoNotDuck, 0, 1);
    }
}
