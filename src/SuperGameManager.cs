/*
 * Becomes the static instance on Awake, forces a garbage collection, sets the mode to CAREER_MODE
 * and enables the full game manager and its UI. Hit reports from elsewhere are passed through
 * ballConnected to FullGameManager, and instanceEnd passes on the end of NPC animations.
 */
using UnityEngine;

public class SuperGameManager : MonoBehaviour
{
    public static SuperGameManager instance;

    public enum GameModes
    {
        REWARD_MODE,
        CAREER_MODE,
        RANDOM_MODE,
        GLOBAL_LEAGUE_MATCH,
        POWERPLAY_MODE,
        ONE_GAME,
        BARISAL_RIDERS,
        CHAMPIONS_TROPHY
    }


    public FullGameManager fullGameManager;
    public FullGameUI fullGameUI;

    public BatsmanController batsman;
    private LevelDef gameLevel;

    public GameModes currentGame;

    public void Awake()
    {
        // Unlike StadiumManager, each Awake overwrites the instance, so the newest object wins.
        instance = this;
        collectGarbage();

        currentGame = GameModes.CAREER_MODE;

        fullGameManager.enabled = true;
        fullGameUI.enabled = true;
    }

    void activateGameObjects()
    {

    }


    public void ballConnected(string s)
    {
        if (batsman.handleHitWicketException)
        {
            // The out type is set before forwarding, so it is already HITWICKET when
            // FullGameManager handles the "Stumps" hit. The string passed in is ignored in this
            // case.
            fullGameManager.currentOutType = OutType.HITWICKET;
            fullGameManager.ballConnected("Stumps");
        }
        else
        {
            fullGameManager.ballConnected(s);
        }
    }


    public void instanceEnd()
    {
        fullGameManager.endOf_NPC_Anims();
    }

    public void resumeFirstBallPause()
    {
    }

    void collectGarbage()
    {
        Debug.Log("Garbage Collect");
        System.GC.Collect();
    }
}
