/*
 * Drives the opponent bowler's run-up and release. GetNextBowler picks a squad member whose
 * bowling style fits the requested slot, records which hand holds the ball, and stores four
 * animator trigger hashes: over and round the wicket, each in a normal and a mirrored,
 * opposite-arm form. invertBowlerMethod sets which of the two forms is used from the batsman's
 * handedness. startRunup then shows the held ball, sets the animator speed and fires one trigger.
 * Animation events later call playBowlerSound and ballReleaseMthd, which starts the delivery and
 * hides the held balls. The call order this needs is GetNextBowler, then invertBowlerMethod, then
 * startRunup.
 */
using UnityEngine;
using DG.Tweening;

public class BowlerController : MonoBehaviour
{
    //Player Variables
    public BatsmanController batsman1;
    public DeliveryController deliveries1;
    public string bowlingStyleDescription;

    /// <summary>
    /// Ball objects held in each hand; GetNextBowler makes the bowling hand's ball currentBall and
    /// the other hand's ball the mirror.
    /// </summary>
    public GameObject leftHandBall, rightHandBall;
    /// <summary>
    /// Unassigned until GetNextBowler runs, so startRunup and ballReleaseMthd need that call first.
    /// </summary>
    private GameObject currentBall, currentBall_Mirror;

    public Animator anim;
    /// <summary>
    /// True when the batsman is left-handed; selects the mirrored ball and mirrored triggers in
    /// startRunup.
    /// </summary>
    private bool invertBowler = false;
    /// <summary>
    /// Set on each startRunup and read later by playBowlerSound to choose the sound.
    /// </summary>
    private bool spinBowler;
    /// <summary>
    /// Trigger hashes are computed once per instance, so SetTrigger avoids a string lookup each
    /// time; each string must match a trigger name in the animator controller.
    /// </summary>
    private int hash1_RA_F_30_80_RTW = Animator.StringToHash("1_RA_F_30_80_RTW");
    private int hash2_RA_F_130_180_OTW = Animator.StringToHash("2_RA_F_130_180_OTW");
    private int hash3_RA_LS_230_280_OTW = Animator.StringToHash("3_RA_LS_230_280_OTW");
    private int hash4_RA_LS_330_380_RTW = Animator.StringToHash("4_RA_LS_330_380_RTW");
    private int hash5_RA_F_1030_1080_RTW = Animator.StringToHash("5_RA_F_1030_1080_RTW");
    private int hash6_RA_F_1130_1180_OTW = Animator.StringToHash("6_RA_F_1130_1180_OTW");
    private int hash7_RA_F_1230_1280_RTW = Animator.StringToHash("7_RA_F_1230_1280_RTW");
    private int hash8_RA_F_1330_1380_OTW = Animator.StringToHash("8_RA_F_1330_1380_OTW");
    private int hash9_RA_F_1430_1480_RTW = Animator.StringToHash("9_RA_F_1430_1480_RTW");
    private int hash10_RA_F_1530_1580_OTW = Animator.StringToHash("10_RA_F_1530_1580_OTW");
    private int hash11_RA_OS_1630_1680_RTW = Animator.StringToHash("11_RA_OS_1630_1680_RTW");
    private int hash12_RA_OS_1730_1780_OTW = Animator.StringToHash("12_RA_OS_1730_1780_OTW");
    private int hash13_RA_LS_OS_1830_1880_RTW = Animator.StringToHash("13_RA_LS_OS_1830_1880_RTW");
    private int hash14_RA_LS_OS_1930_1980_OTW = Animator.StringToHash("14_RA_LS_OS_1930_1980_OTW");
    private int hash15_LA_LS_2030_2080_RTW = Animator.StringToHash("15_LA_LS_2030_2080_RTW");
    private int hash16_LA_LS_2130_2180_OTW = Animator.StringToHash("16_LA_LS_2130_2180_OTW");
    private int hash17_LA_OS_2230_2280_RTW = Animator.StringToHash("17_LA_OS_2230_2280_RTW");
    private int hash18_LA_OS_2330_2380_OTW = Animator.StringToHash("18_LA_OS_2330_2380_OTW");
    private int hash19_LA_OS_2430_2480_RTW = Animator.StringToHash("19_LA_OS_2430_2480_RTW");
    private int hash20_LA_OS_2530_2580_OTW = Animator.StringToHash("20_LA_OS_2530_2580_OTW");
    private int hash21_LA_F_2630_2680_RTW = Animator.StringToHash("21_LA_F_2630_2680_RTW");
    private int hash22_LA_F_2730_2780_OTW = Animator.StringToHash("22_LA_F_2730_2780_OTW");
    private int hash23_LA_F_2830_2880_RTW = Animator.StringToHash("23_LA_F_2830_2880_RTW");
    private int hash24_LA_F_2930_2980_OTW = Animator.StringToHash("24_LA_F_2930_2980_OTW");
    private int hash25_LA_F_3030_3080_RTW = Animator.StringToHash("25_LA_F_3030_3080_RTW");
    private int hash26_LA_F_3130_3180_OTW = Animator.StringToHash("26_LA_F_3130_3180_OTW");
    private int hash27_LA_F_3230_3280_RTW = Animator.StringToHash("27_LA_F_3230_3280_RTW");
    private int hash28_LA_F_3330_3380_OTW = Animator.StringToHash("28_LA_F_3330_3380_OTW");
    private int hash29_LA_F_3430_3480_RTW = Animator.StringToHash("29_LA_F_3430_3480_RTW");
    private int hash30_LA_F_3530_3580_OTW = Animator.StringToHash("30_LA_F_3530_3580_OTW");
    private int hash31_LA_OS_3630_3680_RTW = Animator.StringToHash("31_LA_OS_3630_3680_RTW");
    private int hash32_LA_OS_3730_3780_OTW = Animator.StringToHash("32_LA_OS_3730_3780_OTW");
    private int hash33_LA_LS_OS_3830_3880_RTW = Animator.StringToHash("33_LA_LS_OS_3830_3880_RTW");
    private int hash34_LA_LS_OS_3930_3980_OTW = Animator.StringToHash("34_LA_LS_OS_3930_3980_OTW");
    private int hash35_RA_OS_4030_4080_RTW = Animator.StringToHash("35_RA_OS_4030_4080_RTW");
    private int hash36_RA_OS_4130_4180_OTW = Animator.StringToHash("36_RA_OS_4130_4180_OTW");
    private int hash37_RA_OS_4230_4280_RTW = Animator.StringToHash("37_RA_OS_4230_4280_RTW");
    private int hash38_RA_OS_4330_4380_OTW = Animator.StringToHash("38_RA_OS_4330_4380_OTW");
    private int hash39_RA_F_4430_4480_RTW = Animator.StringToHash("39_RA_F_4430_4480_RTW");
    private int hash40_RA_F_4530_4580_OTW = Animator.StringToHash("40_RA_F_4530_4580_OTW");

    /// <summary>
    /// Active run-up triggers chosen by GetNextBowler; the Mirror pair holds the opposite arm's
    /// clips for a left-handed batsman.
    /// </summary>
    private int hashOTW, hashRTW, hashOTW_Mirror, hashRTW_Mirror;

    /// <summary>
    /// Celebration and sad triggers are reached only through getHash, with x from 5 to 11.
    /// </summary>
    private int hashCelebration1 = Animator.StringToHash("Celebration1");
    private int hashCelebration2 = Animator.StringToHash("Celebration2");
    private int hashCelebration3 = Animator.StringToHash("Celebration3");

    private int hashsadOffSide1 = Animator.StringToHash("sadOffSide1");
    private int hashsadOnSide1 = Animator.StringToHash("sadOnSide1");
    private int hashsadOffSide2 = Animator.StringToHash("sadOffSide2");
    private int hashsadOnSide2 = Animator.StringToHash("sadOnSide2");
    public string bowlerName;
    public bool pauseBool = false;

    /// <summary>
    /// Slot last passed to GetNextBowler: 1 and 3 select pace, 4 one spin branch, and any other
    /// value the remaining spin branch.
    /// </summary>
    public int currentBowlerNumber;
    public bool rightArmBowler;
    private void Start()
    {
    }

    /// <summary>
    /// Uses spinBowler from the latest startRunup, so the sound matches the delivery type; it is
    /// played at the bowler's current position.
    /// </summary>
    public void playBowlerSound()
    {
            if (spinBowler)
            {
                SoundManager.PlaySFX(SFXType.BowlerSpin.ToString(), false, 0, 1, 1, this.transform.position);
            }
            else
            {
                SoundManager.PlaySFX(SFXType.BowlerFast.ToString(), false, 0, 1, 1, this.transform.position);
            }
    }

    //called by animation event
    public void ballReleaseMthd()
    {
        // The coroutine is owned by this component, so Unity stops it if this GameObject is
        // deactivated, as clipEnded does.
        StartCoroutine(deliveries1.startDelivery());
        batsman1.setFirstPress();
        // Both balls are hidden because startRunup shows only one of them, chosen by invertBowler,
        // and the delivery takes over from here.
        currentBall.SetActive(false);
        currentBall_Mirror.SetActive(false);
    }

    /// <summary>
    /// Hides the whole bowler; startRunup and bowlerCelebration reactivate it.
    /// </summary>
    public void clipEnded()
    {
        gameObject.SetActive(false);
    }

    public void bowlerCelebration(int x)
    {
        // The object is activated before the trigger so that its animator can run the clip.
        gameObject.SetActive(true);
        anim.SetTrigger(getHash(x));
    }

    /// <summary>
    /// Draws random squad indexes until a player's style matches; integer Random.Range excludes its
    /// upper bound, so indexes run from 0 to Count-1. The squad must contain at least one player of
    /// the required style, or the loop never ends.
    /// </summary>
    int GetBowlerSquadPosition(int requiredBowlerNumber)
    {
        int playerNumber = 0;
        BowlingStyle reqStyle = GetRequiredBowlingStyle(requiredBowlerNumber);

        do
        {
            playerNumber = UnityEngine.Random.Range(0, FullGameManager.instance.opponentTeam.teamPlayers.Count);
        } while (FullGameManager.instance.opponentTeam.teamPlayers[playerNumber].bowlingStyle != reqStyle);

        return playerNumber;
    }

    BowlingStyle GetRequiredBowlingStyle(int requiredBowlerNumber)
    {
        // Slots 1 and 3 need a FAST bowler, slot 2 OFF_SPIN, and every other slot LEG_SPIN.
        if (requiredBowlerNumber == 1 || requiredBowlerNumber == 3)
        {//for pace bowlers
            return BowlingStyle.FAST;
        }
        else if (requiredBowlerNumber == 2)
        {//for offspinners
            return BowlingStyle.OFF_SPIN;
        }
        else
        {//for legspinner
            return BowlingStyle.LEG_SPIN;
        }
    }

    public TeamPlayer GetNextBowler(int requiredBowlerNumber)
    {
        // Stored before the style switch below, which reads currentBowlerNumber to choose the clip
        // sets.
        currentBowlerNumber = requiredBowlerNumber;

        int playerNumber = GetBowlerSquadPosition(requiredBowlerNumber);

        // Handedness comes from the chosen squad player and decides both the ball used and the arm
        // of the clips.
        rightArmBowler = FullGameManager.instance.opponentTeam.teamPlayers[playerNumber].isBowlingRightHanded;

        if (rightArmBowler)
        {
            currentBall = rightHandBall;
            currentBall_Mirror = leftHandBall;
        }
        else
        {
            currentBall = leftHandBall;
            currentBall_Mirror = rightHandBall;
        }

        if (currentBowlerNumber == 1 || currentBowlerNumber == 3)
        {
            if (rightArmBowler)//Right Arm Fast
            {
                bowlingStyleDescription = "Right Arm Fast";
                // Integer Random.Range excludes its upper bound, so Range(1, 2) yields 1 and case
                // 1 is taken; the same holds for the other randomNumber picks below.
                int randomNumber = UnityEngine.Random.Range(1, 2);

                switch (randomNumber)
                {
                    case 1:
                        hashOTW = hash2_RA_F_130_180_OTW;
                        hashRTW = hash1_RA_F_30_80_RTW;
                        // The mirrored pair uses left-arm fast clips, so a left-handed batsman
                        // sees the same style from the other arm.
                        hashOTW_Mirror = hash28_LA_F_3330_3380_OTW;
                        hashRTW_Mirror = hash27_LA_F_3230_3280_RTW;
                        break;

                    case 2:
                        hashOTW = hash6_RA_F_1130_1180_OTW;
                        hashRTW = hash5_RA_F_1030_1080_RTW;
                        hashOTW_Mirror = hash22_LA_F_2730_2780_OTW;
                        hashRTW_Mirror = hash21_LA_F_2630_2680_RTW;
                        bowlerName = "Sam Carver";
                        break;

                    case 3:
                        hashOTW = hash8_RA_F_1330_1380_OTW;
                        hashRTW = hash7_RA_F_1230_1280_RTW;
                        hashOTW_Mirror = hash30_LA_F_3530_3580_OTW;
                        hashRTW_Mirror = hash29_LA_F_3430_3480_RTW;
                        break;

                    case 4:
                        hashOTW = hash10_RA_F_1530_1580_OTW;
                        hashRTW = hash9_RA_F_1430_1480_RTW;
                        hashOTW_Mirror = hash26_LA_F_3130_3180_OTW;
                        hashRTW_Mirror = hash25_LA_F_3030_3080_RTW;
                        break;

                    default:
                        hashOTW = hash10_RA_F_1530_1580_OTW;
                        hashRTW = hash9_RA_F_1430_1480_RTW;
                        hashOTW_Mirror = hash26_LA_F_3130_3180_OTW;
                        hashRTW_Mirror = hash25_LA_F_3030_3080_RTW;
                        break;
                }
            }
            else//Left Arm Fast
            {
                // Left-arm pace mirrors onto right-arm fast clips, the reverse of the branch
                // above.
                bowlingStyleDescription = "Left Arm Fast";
                int randomNumber = UnityEngine.Random.Range(1, 2);

                switch (randomNumber)
                {
                    case 1:
                        hashOTW = hash22_LA_F_2730_2780_OTW;
                        hashRTW = hash21_LA_F_2630_2680_RTW;
                        hashOTW_Mirror = hash6_RA_F_1130_1180_OTW;
                        hashRTW_Mirror = hash5_RA_F_1030_1080_RTW;
                        break;

                    case 2:
                        hashOTW = hash24_LA_F_2930_2980_OTW;
                        hashRTW = hash23_LA_F_2830_2880_RTW;
                        hashOTW_Mirror = hash40_RA_F_4530_4580_OTW;
                        hashRTW_Mirror = hash39_RA_F_4430_4480_RTW;
                        break;

                    case 3:
                    default:
                        hashOTW = hash26_LA_F_3130_3180_OTW;
                        hashRTW = hash25_LA_F_3030_3080_RTW;
                        hashOTW_Mirror = hash10_RA_F_1530_1580_OTW;
                        hashRTW_Mirror = hash9_RA_F_1430_1480_RTW;
                        break;
                }
            }
        }
        else if (currentBowlerNumber == 4)
        {
            // Slot 4 gives right-arm leg spin, or left-arm off spin for a left-arm bowler.
            if (rightArmBowler)//RA Leg Spin
            {
                bowlingStyleDescription = "Right Arm Leg Spin";
                int randomNumber = UnityEngine.Random.Range(1, 2);

                switch (randomNumber)
                {
                    case 1:
                        hashOTW = hash3_RA_LS_230_280_OTW;
                        hashRTW = hash4_RA_LS_330_380_RTW;
                        hashOTW_Mirror = hash16_LA_LS_2130_2180_OTW;
                        hashRTW_Mirror = hash15_LA_LS_2030_2080_RTW;
                        break;

                    case 2:
                    default:
                        hashOTW = hash14_RA_LS_OS_1930_1980_OTW;
                        hashRTW = hash13_RA_LS_OS_1830_1880_RTW;
                        hashOTW_Mirror = hash34_LA_LS_OS_3930_3980_OTW;
                        hashRTW_Mirror = hash33_LA_LS_OS_3830_3880_RTW;
                        break;
                }
            }
            else
            {//LA Off Spin
                bowlingStyleDescription = "Left Arm Off Spin";
                int randomNumber = UnityEngine.Random.Range(1, 2);

                switch (randomNumber)
                {
                    case 1:
                        hashOTW = hash18_LA_OS_2330_2380_OTW;
                        hashRTW = hash17_LA_OS_2230_2280_RTW;
                        hashOTW_Mirror = hash36_RA_OS_4130_4180_OTW;
                        hashRTW_Mirror = hash35_RA_OS_4030_4080_RTW;
                        break;

                    case 2:
                    default:
                        hashOTW = hash20_LA_OS_2530_2580_OTW;
                        hashRTW = hash19_LA_OS_2430_2480_RTW;
                        hashOTW_Mirror = hash38_RA_OS_4330_4380_OTW;
                        hashRTW_Mirror = hash37_RA_OS_4230_4280_RTW;
                        break;
                }
            }
        }
        else
        {
            // Slot 2 and any other value not yet handled land here: right-arm off spin, or
            // left-arm leg spin.
            if (rightArmBowler)//RA Off Spin
            {
                bowlingStyleDescription = "Right Arm Off Spin";

                int randomNumber = UnityEngine.Random.Range(1, 2);

                switch (randomNumber)
                {
                    case 1:
                        hashOTW = hash12_RA_OS_1730_1780_OTW;
                        hashRTW = hash11_RA_OS_1630_1680_RTW;
                        hashOTW_Mirror = hash32_LA_OS_3730_3780_OTW;
                        hashRTW_Mirror = hash31_LA_OS_3630_3680_RTW;
                        break;

                    case 2:
                    default:
                        hashOTW = hash14_RA_LS_OS_1930_1980_OTW;
                        hashRTW = hash13_RA_LS_OS_1830_1880_RTW;
                        hashOTW_Mirror = hash34_LA_LS_OS_3930_3980_OTW;
                        hashRTW_Mirror = hash33_LA_LS_OS_3830_3880_RTW;
                        break;
                }
            }
            else
            {//Leg Spin Left Arm
                bowlingStyleDescription = "Left Arm Leg Spin";
                // Left-arm leg spin has a single clip set, so it takes no random pick.
                hashOTW = hash16_LA_LS_2130_2180_OTW;
                hashRTW = hash15_LA_LS_2030_2080_RTW;
                hashOTW_Mirror = hash3_RA_LS_230_280_OTW;
                hashRTW_Mirror = hash4_RA_LS_330_380_RTW;
            }
        }

        // Overwrites any name set in the switch above with the chosen squad player's name.
        bowlerName = FullGameManager.instance.opponentTeam.teamPlayers[playerNumber].PlayerName;
        // Applies the chosen player's appearance before the player is returned to the caller.
        KitColor.instance.setBowlerFeatures(FullGameManager.instance.opponentTeam.teamPlayers[playerNumber]);
        return FullGameManager.instance.opponentTeam.teamPlayers[playerNumber];
    }

    /// <summary>
    /// Expects GetNextBowler and invertBowlerMethod to have run; deliveryNumber indexes
    /// FullGameManager.deliveryStruct.
    /// </summary>
    public void startRunup(int deliveryNumber, float deliverySpeed, bool spinBowler)
    {
        gameObject.SetActive(true);
        this.spinBowler = spinBowler;

        // Shows the ball in the hand that matches the clip about to play: the mirror ball for a
        // left-handed batsman.
        if (invertBowler)
        {
            currentBall_Mirror.SetActive(true);
        }
        else
        {
            currentBall.SetActive(true);
        }

        // Pace run-ups play at 0.8 speed in one-off games while oversCompleted is at most 3, and
        // in career levels below the config threshold; spin always plays at 1. For example,
        // oversCompleted 3 gives 0.8 and 4 gives 1.
        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.ONE_GAME && FullGameManager.instance.oversCompleted <= 3 && !spinBowler)
        {
            anim.speed = 0.8f;
        }
        else if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE && FullGameManager.instance.gameLevel.levelNumber < ObtariaConfig.LEVEL_NUMBER_TO_SWITCH_TO_FASTER_BOWLER && !spinBowler)
        {
            anim.speed = 0.8f;
        }
        else
        {
            anim.speed = 1f;
        }

        // The delivery's isOTW flag chooses over or round the wicket, and invertBowler then
        // chooses the normal or mirrored trigger.
        if (FullGameManager.instance.deliveryStruct[deliveryNumber].isOTW)
        {
            if (invertBowler)
            {
                anim.SetTrigger(hashOTW_Mirror);
            }
            else
            {
                anim.SetTrigger(hashOTW);
            }
        }
        else
        {
            if (invertBowler)
            {
                anim.SetTrigger(hashRTW_Mirror);
            }
            else
            {
                anim.SetTrigger(hashRTW);
            }
        }
    }

    /// <summary>
    /// Same as invertBowler = !isBatsmanRightHanded; a right-handed batsman gets the normal clips.
    /// </summary>
    public void invertBowlerMethod(bool isBatsmanRightHanded)
    {
        if (isBatsmanRightHanded)
        {
            invertBowler = false;
        }
        else
        {
            invertBowler = true;
        }
    }

    /// <summary>
    /// Maps 1 to 4 onto four run-up triggers, 5 to 7 onto celebrations and 8 to 11 onto sad
    /// reactions; any other value gives sadOnSide1.
    /// </summary>
    public int getHash(int x)
    {
        switch (x)
        {
            case 1:
                return hash1_RA_F_30_80_RTW;

            case 2:
                return hash2_RA_F_130_180_OTW;

            case 3:
                return hash3_RA_LS_230_280_OTW;

            case 4:
                return hash4_RA_LS_330_380_RTW;

            case 5:
                return hashCelebration1;

            case 6:
                return hashCelebration2;

            case 7:
                return hashCelebration3;

            case 8:
                return hashsadOffSide1;

            case 9:
                return hashsadOnSide1;

            case 10:
                return hashsadOffSide2;

            case 11:
                return hashsadOnSide2;

            default:
                return hashsadOnSide1;
        }
    }

    /// <summary>
    /// Speed saved by pause and put back by resume.
    /// </summary>
    public float animSpeed;
    public void pause()
    {
        pauseBool = true;
        // The guard keeps a second pause from overwriting the saved speed with 0: at 0.8, pause
        // saves 0.8, a second pause keeps 0.8, and resume restores 0.8.
        if (anim.speed != 0) animSpeed = anim.speed;
        anim.speed = 0;
    }
    public void resume()
    {
        pauseBool = false;
        // Restores the speed saved by the latest pause that found the animator running.
        anim.speed = animSpeed;
    }
}
