/*
 * Keeps one stadium object alive across scene loads and switches on one stadium model by a short
 * code. It also shows the righty or lefty banners and mirrors the stump shadow for the batsman's
 * hand. Init must receive the BatsmanController before the bat-hit callback fires, because that
 * callback reads the batsman's shot time. On a six, super shot or four it plays the crowd
 * animators. startFireworksShow triggers the flame animator after a one second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StadiumManager : MonoBehaviour
{
    public static StadiumManager instance;
    public GameObject[] stadiums;
    public GameObject[] adsRighty;
    public GameObject[] adsLefty;
    [Header("Scale Change Ads")]
    public MeshRenderer[] plakcAds;
    public Animator flameAnimator;
    public List<Animator> crowdAnimator;

    private BatsmanController batsmanController;
    public GameObject stumpShadow;


    private void Awake()
    {
        if (instance == null)
        {
            // The first instance becomes the shared one and survives scene changes. Any later copy
            // is destroyed at once.
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }


        // Starts with the right-handed layout for banners and stump shadow.
        invertBanners(true);
    }


    public void Init(BatsmanController batsmanController)
    {
        this.batsmanController = batsmanController;
        // All stadiums are switched off first, because setCorrectStadiumSwitch only ever turns one
        // on and never turns any off.
        deactivateAllStadiums();

        // "SRH" maps to index 4, so stadiums needs at least five entries.
        setCorrectStadiumSwitch("SRH");
    }

    public void rotateStadium()
    {
        transform.Rotate(0, 180f, 0);
    }


    private void deactivateAllStadiums()
    {
        for (int i = 0; i < stadiums.Length; i++)
        {
            stadiums[i].SetActive(false);
        }
    }

    private void setCorrectStadium()
    {
    }

    private void invertStumpShadow(bool isBatsmanRightHanded)
    {
        // For a left-hander the shadow moves from x -0.037 to x 0.042, and its x scale becomes
        // negative, which mirrors it.
        if (isBatsmanRightHanded)
        {
            stumpShadow.transform.position = new Vector3(-0.037f, 0, -2.076f);
            stumpShadow.transform.localScale = new Vector3(0.1217804f, 0.1558704f, 0.1217804f);
        }
        else
        {
            stumpShadow.transform.position = new Vector3(0.042f, 0, -2.076f);
            stumpShadow.transform.localScale = new Vector3(-0.1217804f, 0.1558704f, 0.1217804f);
        }
    }

    private void setCorrectStadiumSwitch(string shortName)
    {
        // Each code selects a fixed index from 0 to 11. An unknown code falls back to index 11,
        // the same stadium as "RR", so stadiums needs twelve entries for the fallback.
        switch (shortName)
        {
            case "DEL": stadiums[0].SetActive(true); break;
            case "PUN": stadiums[1].SetActive(true); break;
            case "KOL": stadiums[2].SetActive(true); break;
            case "MUM": stadiums[3].SetActive(true); break;
            case "SRH": stadiums[4].SetActive(true); break;
            case "PUNE": stadiums[5].SetActive(true); break;
            case "GUJ": stadiums[6].SetActive(true); break;
            case "KER": stadiums[7].SetActive(true); break;
            case "DC": stadiums[8].SetActive(true); break;
            case "PW": stadiums[9].SetActive(true); break;
            case "CSK": stadiums[10].SetActive(true); break;
            case "RR": stadiums[11].SetActive(true); break;
            default: stadiums[11].SetActive(true); break;   //default stadium
        }
    }


    public void invertBanners(bool isBatsmanRightHanded)
    {

        // Passing the negated flag means exactly one of the two banner sets is active.
        rightyAdStatus(isBatsmanRightHanded);
        leftyAdStatus(!isBatsmanRightHanded);
        invertStumpShadow(isBatsmanRightHanded);
    }

    void rightyAdStatus(bool status)
    {
        // A null array is skipped, but a null element inside it would still be accessed.
        if (adsRighty != null)
        {
            for (int i = 0; i < adsRighty.Length; i++)
            {
                adsRighty[i].SetActive(status);
            }
        }
    }

    void leftyAdStatus(bool status)
    {
        if (adsLefty != null)
        {
            for (int i = 0; i < adsLefty.Length; i++)
            {
                adsLefty[i].SetActive(status);
            }
        }
    }

    void adjustPlakcAds(bool status)
    {
        // A scale of (-1, 1) flips the texture horizontally; (1, 1) shows it normally. Reading
        // Renderer.material gives each renderer its own material instance.
        if (status)
        {
            for (int i = 0; i < plakcAds.Length; i++)
            {
                plakcAds[i].material.mainTextureScale = new Vector2(1, 1);
            }
        }
        else
        {
            for (int i = 0; i < plakcAds.Length; i++)
            {
                plakcAds[i].material.mainTextureScale = new Vector2(-1, 1);
            }
        }

    }




    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means the handler gets bat hits only
        // while this object is enabled.
        BallColliderDetect.BallHitBatCallback += BallColliderDetect_BallHitBatCallback;
    }

    private void OnDisable()
    {
        BallColliderDetect.BallHitBatCallback -= BallColliderDetect_BallHitBatCallback;
    }

    private void BallColliderDetect_BallHitBatCallback()
    {
        // A six, super shot and four all move the crowd. Any other shot time does nothing.
        if (batsmanController.myShotTime == ShotTime.SIX || batsmanController.myShotTime == ShotTime.SUPER_SHOT)
        {
            moveTheCrowd();
        }
        else if (batsmanController.myShotTime == ShotTime.FOUR)
        {
            moveTheCrowd();
        }
    }

    /// <summary>
    /// This is a coroutine, so it must be started with StartCoroutine. The one second wait uses
    /// scaled time.
    /// </summary>
    public IEnumerator startFireworksShow()
    {
        yield return new WaitForSeconds(1.0f);
        flameAnimator.SetTrigger("PlayFlame");
    }

    public void moveTheCrowd()
    {
        foreach (Animator anim in crowdAnimator)
        {
            anim.SetTrigger("CrowdAndFlags");
        }
    }

    /// <summary>
    /// Only logs a warning when the new scene is named "MainMenu" or "Arcade-V1".
    /// </summary>
    private void onNewSceneChanged(Scene origScene, Scene newScene)
    {
        if (newScene.name == "MainMenu")
        {
            Debug.LogWarning("MAIN MENU SCENE LOADED");
        }

        if (newScene.name == "Arcade-V1")
        {
            Debug.LogWarning("ARCADE SCENE LOADED");
        }
    }



    private void setStadiumColor()
    {

    }

    private void setPitch()
    {

    }

    private void setSkyBox()
    {

    }

    private void activateDeactivateComponents(GameObject g, bool status)
    {
        g.SetActive(status);
    }
}
