/*
 * Drives the batsman's animation and hit logic for one delivery at a time. startIdle resets
 * per-delivery state, builds the timing bands from the bowler type and player level, and fills the
 * shot clip slots from the shot allocation table or from the test arrays. The first tap after
 * setFirstPress goes through UIOff or UIOn into commonButtonPressCode, which reads the elapsed
 * delivery time, chooses a ShotTime band, changes it for form and side, sets animation speed and
 * colliders, and picks the clip trigger that the tap handler then fires. Update watches one
 * animator state so it can trigger a hit wicket, and the remaining methods manage pause,
 * celebrations, super-shot UI and sounds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BatsmanController : MonoBehaviour
{
    /// <summary>
    /// Created fresh in Init; it supplies the shot allocation table, the elapsed-time calculation
    /// and the animation speed curve.
    /// </summary>
    public BatsmanCore batsmanCore;

    /// <summary>
    /// Name of the child transform that Init looks up and gives a BatsmanAnimEvent; it must match a
    /// direct child path, or Init throws when it reads .gameObject from the null result.
    /// </summary>
    public string batsmanObjectName;
    private BatsmanAnimEvent batsmanAnimEvet;

    [Tooltip("0=Virat Controller, 1=Generic Controller")]
    public RuntimeAnimatorController[] animControllers;

    /// <summary>
    /// Its animator state (stateDelivery) is what elapsedTime reads to measure how far the current
    /// delivery has progressed at the moment of the tap.
    /// </summary>
    public DeliveryController delivery1;

    /// <summary>
    /// Animator hashes are computed once when the object is created, so later SetTrigger and state
    /// comparisons pass ints instead of hashing strings on every call. Each string must match an
    /// animator trigger or state name exactly, or the trigger does nothing and the Update
    /// comparison never matches.
    /// </summary>
    private int hash1_2_75_110_Off = Animator.StringToHash("1_2_(75-110)Off");
    private int hash2_1_115_150_Off = Animator.StringToHash("2_1_(115-150)Off");
    private int hash3_3_155_190_On = Animator.StringToHash("3_3_(155-190)On");
    private int hash4_4_200_235_On = Animator.StringToHash("4_4_(200-235)On");
    private int hash5_7_240_275_On = Animator.StringToHash("5_7_(240-275)On");
    private int hash6_6_300_335_Off = Animator.StringToHash("6_6_(300-335)Off");
    private int hash7_9_350_385_Off = Animator.StringToHash("7_9_(350-385)Off");
    private int hash8_5_400_435_Off = Animator.StringToHash("8_5_(400-435)Off");
    private int hash9_8_450_485_On = Animator.StringToHash("9_8_(450-485)On");
    private int hash10_12_500_535_On = Animator.StringToHash("10_12_(500-535)On");
    private int hash11_11_550_585_Off = Animator.StringToHash("11_11_(550-585)Off");
    private int hash12_2_600_635_Off = Animator.StringToHash("12_2_(600-635)Off");
    private int hash13_2_650_685_Off = Animator.StringToHash("13_2_(650-685)Off");
    private int hash14_1_700_735_On = Animator.StringToHash("14_1_(700-735)On");
    private int hash15_3_750_785_On = Animator.StringToHash("15_3_(750-785)On");
    private int hash16_4_800_835_On = Animator.StringToHash("16_4_(800-835)On");
    private int hash17_8_850_885_Off = Animator.StringToHash("17_8_(850-885)Off");
    private int hash18_6_900_935_Off = Animator.StringToHash("18_6_(900-935)Off");
    private int hash19_5_950_985_Off = Animator.StringToHash("19_5_(950-985)Off");
    private int hash20_9_1000_1035_On = Animator.StringToHash("20_9_(1000-1035)On");
    private int hash21_7_1050_1085_On = Animator.StringToHash("21_7_(1050-1085)On");
    private int hash22_12_1100_1135_Off = Animator.StringToHash("22_12_(1100-1135)Off");
    private int hash23_11_1150_1185_On = Animator.StringToHash("23_11_(1150-1185)On");
    private int hash24_6_1200_1235_On = Animator.StringToHash("24_6_(1200-1235)On");
    private int hash25_5_1250_1285_Off = Animator.StringToHash("25_5_(1250-1285)Off");
    private int hash26_3_1300_1335_Off = Animator.StringToHash("26_3_(1300-1335)Off"); 
    private int hash27_5_1350_1385_Off = Animator.StringToHash("27_5_(1350-1385)Off");
    private int hash28_7_1400_1435_On = Animator.StringToHash("28_7_(1400-1435)On");
    private int hash29_2_1450_1485_On = Animator.StringToHash("29_2_(1450-1485)On");
    private int hash30_2_1500_1535_On = Animator.StringToHash("30_2_(1500-1535)On");
    private int hash31_2_1550_1585_On = Animator.StringToHash("31_2_(1550-1585)On");
    private int hash32_3_1600_1635_On = Animator.StringToHash("32_3_(1600-1635)On");
    private int hash33_11_1650_1685_Off= Animator.StringToHash("33_11_(1650-1685)Off");
    private int hash34_12_1700_1735_Off = Animator.StringToHash("34_12_(1700-1735)Off");
    private int hash35_1_1750_1785_Off = Animator.StringToHash("35_1_(1750-1785)Off");
    private int hash36_7_1800_1835_Off = Animator.StringToHash("36_7_(1800-1835)Off");
    private int hash37_11_1850_1885_On = Animator.StringToHash("37_11_(1850-1885)On");
    private int hash38_3_1900_1935_On = Animator.StringToHash("38_3_(1900-1935)On");
    private int hash39_7_1950_1985_On = Animator.StringToHash("39_7_(1950-1985)On");
    private int hash40_6_2000_2035_Off = Animator.StringToHash("40_6_(2000-2035)Off");
    private int hash41_4_2050_2085_On = Animator.StringToHash("41_4_(2050-2085)On");
    private int hash42_4_2100_2135_On = Animator.StringToHash("42_4_(2100-2135)On");
    private int hash43_4_2150_2185_Off = Animator.StringToHash("43_4_(2150-2185)Off");
    private int hash44_4_2200_2235_On = Animator.StringToHash("44_4_(2200-2235)On");
    private int hash45_2_2250_2285_Off = Animator.StringToHash("45_2_(2250-2285)Off");
    private int hash46_1_2300_2335_Off = Animator.StringToHash("46_1_(2300-2335)Off");
    private int hash47_2_2350_2385_On = Animator.StringToHash("47_2_(2350-2385)On");
    private int hash48_2_2450_2485_Off = Animator.StringToHash("48_2_(2450-2485)Off");
    private int hash49_1_2400_2435_Off = Animator.StringToHash("49_1_(2400-2435)Off");
    private int hash50_5_2500_2535_Off = Animator.StringToHash("50_5_(2500-2535)Off");
    private int hash51_10_2550_2585_Off = Animator.StringToHash("51_10_(2550-2585)Off");
    private int hash52_2_2600_2635_Off = Animator.StringToHash("52_2_(2600-2635)Off");
    private int hash53_10_2650_2685_Off = Animator.StringToHash("53_10_(2650-2685)Off");
    private int hash54_2_2700_2735_On = Animator.StringToHash("54_2_(2700-2735)On");
    private int hash55_6_2750_2785_On = Animator.StringToHash("55_6_(2750-2785)On");
    private int hash56_1_2835_2835_On = Animator.StringToHash("56_1_(2800-2835)On");
    private int hash57_10_2850_2885_On = Animator.StringToHash("57_10_(2850-2885)On");
    private int hash58_11_2900_2935_Off = Animator.StringToHash("58_11_(2900-2935)Off");
    private int hash59_2_3050_3085_On = Animator.StringToHash("59_2_(3050-3085)On");
    private int hash60_7_3100_3135_On = Animator.StringToHash("60_7_(3100-3135)On");
    private int hash61_6_3150_3185_On = Animator.StringToHash("61_6_(3150-3185)On");
    private int hash62_9_3200_3235_On = Animator.StringToHash("62_9_(3200-3235)On");
    private int hash63_3_3250_3285_On = Animator.StringToHash("63_3_(3250-3285)On");
    private int hash64_2_3300_3335_On = Animator.StringToHash("64_2_(3300-3335)On");
    private int hash65_1_3350_3385_On = Animator.StringToHash("65_1_(3350-3385)On");
    private int hash66_3_3400_3435_On = Animator.StringToHash("66_3_(3400-3435)On");
    private int hash67_8_3450_3485_Off = Animator.StringToHash("67_8_(3450-3485)Off");
    private int hash68_7_3500_3535_Off = Animator.StringToHash("68_7_(3500-3535)Off");
    private int hash69_4_3550_3585_Off = Animator.StringToHash("69_4_(3550-3585)Off");
    private int hash70_12_3600_3635_Off = Animator.StringToHash("70_12_(3600-3635)Off");
    private int hash71_6_3650_3685_On = Animator.StringToHash("71_6_(3650-3685)On");
    private int hash72_5_3700_3735_On = Animator.StringToHash("72_5_(3700-3735)On");
    private int hash73_3_3750_3785_Off = Animator.StringToHash("73_3_(3750-3785)Off");
    private int hash74_7_3800_3835_Off = Animator.StringToHash("74_7_(3800-3835)Off");
    private int hash75_6_3850_3885_Off = Animator.StringToHash("75_6_(3850-3885)Off");
    private int hash76_6_3900_3935_Off = Animator.StringToHash("76_6_(3900-3935)Off");
    private int hash77_11_3950_3985_On = Animator.StringToHash("77_11_(3950-3985)On");
    private int hash78_3_4000_4035_On = Animator.StringToHash("78_3_(4000-4035)On");
    private int hash79_5_4050_4085_On = Animator.StringToHash("79_5_(4050-4085)On");
    private int hash80_1_5250_5285_On = Animator.StringToHash("80_1_(5250-5285)On");

    /// <summary>
    /// A second group of hashes whose ids are not contiguous with the first group; getHash maps ids
    /// 85 to 90 and 93 to 97 to them.
    /// </summary>
    private int hash85_5510_5590 = Animator.StringToHash("85__(5510-5590)");
    private int hash86_5600_5620 = Animator.StringToHash("86__(5600-5620)");
    private int hash87_5700_5740 = Animator.StringToHash("87__(5700-5740)");
    private int hash88_5800_5840 = Animator.StringToHash("88__(5800-5840)");
    private int hash89_5900_5930 = Animator.StringToHash("89__(5900-5930)");
    private int hash90_5950_5990 = Animator.StringToHash("90__(5950-5990)");
    private int hash93_4450_4485 = Animator.StringToHash("93_1_(4450-4485)");
    private int hash94_5000_5035 = Animator.StringToHash("94_9_(4800-4800)");
    private int hash95_1_5000_5035 = Animator.StringToHash("95_1_(5000-5035)");
    private int hash96_1_5295_5330 = Animator.StringToHash("96_1_(5295-5330)");
    private int hash97_10_5515_5550 = Animator.StringToHash("97_10_(5515-5550)");
    private int hashViratKiss = Animator.StringToHash("ViratKiss");
    /// <summary>
    /// Maps a numeric shot id, as stored in the allocation table or the test array, to its
    /// precomputed animator hash. Ids 81 to 84, 92, zero, negatives and anything else not listed
    /// fall through to the default and get the same hash as id 45, so a bad id plays a valid clip
    /// instead of failing. Id 91 maps to a state outside the numbered series.
    /// </summary>
    public int getHash(int x)
    {
        switch (x) {
            case 1: return hash1_2_75_110_Off;
            case 2: return hash2_1_115_150_Off;
            case 3: return hash3_3_155_190_On;
            case 4: return hash4_4_200_235_On;
            case 5: return hash5_7_240_275_On;
            case 6: return hash6_6_300_335_Off;
            case 7: return hash7_9_350_385_Off;
            case 8: return hash8_5_400_435_Off;
            case 9: return hash9_8_450_485_On;
            case 10: return hash10_12_500_535_On;
            case 11: return hash11_11_550_585_Off;
            case 12: return hash12_2_600_635_Off;
            case 13: return hash13_2_650_685_Off;
            case 14: return hash14_1_700_735_On;
            case 15: return hash15_3_750_785_On;
            case 16: return hash16_4_800_835_On;
            case 17: return hash17_8_850_885_Off;
            case 18: return hash18_6_900_935_Off;
            case 19: return hash19_5_950_985_Off;
            case 20: return hash20_9_1000_1035_On;
            case 21: return hash21_7_1050_1085_On;
            case 22: return hash22_12_1100_1135_Off;
            case 23: return hash23_11_1150_1185_On;
            case 24: return hash24_6_1200_1235_On;
            case 25: return hash25_5_1250_1285_Off;
            case 26: return hash26_3_1300_1335_Off;
            case 27: return hash27_5_1350_1385_Off;
            case 28: return hash28_7_1400_1435_On;
            case 29: return hash29_2_1450_1485_On;
            case 30: return hash30_2_1500_1535_On;
            case 31: return hash31_2_1550_1585_On;
            case 32: return hash32_3_1600_1635_On;
            case 33: return hash33_11_1650_1685_Off;
            case 34: return hash34_12_1700_1735_Off;
            case 35: return hash35_1_1750_1785_Off;
            case 36: return hash36_7_1800_1835_Off;
            case 37: return hash37_11_1850_1885_On;
            case 38: return hash38_3_1900_1935_On;
            case 39: return hash39_7_1950_1985_On;
            case 40: return hash40_6_2000_2035_Off;
            case 41: return hash41_4_2050_2085_On;
            case 42: return hash42_4_2100_2135_On;
            case 43: return hash43_4_2150_2185_Off;
            case 44: return hash44_4_2200_2235_On;
            case 45: return hash45_2_2250_2285_Off;
            case 46: return hash46_1_2300_2335_Off;
            case 47: return hash47_2_2350_2385_On;
            case 48: return hash48_2_2450_2485_Off;
            case 49: return hash49_1_2400_2435_Off;
            case 50: return hash50_5_2500_2535_Off;
            case 51: return hash51_10_2550_2585_Off;
            case 52: return hash52_2_2600_2635_Off;
            case 53: return hash53_10_2650_2685_Off;
            case 54: return hash54_2_2700_2735_On;
            case 55: return hash55_6_2750_2785_On;
            case 56: return hash56_1_2835_2835_On;
            case 57: return hash57_10_2850_2885_On;
            case 58: return hash58_11_2900_2935_Off;
            case 59: return hash59_2_3050_3085_On;
            case 60: return hash60_7_3100_3135_On;
            case 61: return hash61_6_3150_3185_On;
            case 62: return hash62_9_3200_3235_On;
            case 63: return hash63_3_3250_3285_On ;
            case 64: return hash64_2_3300_3335_On;
            case 65: return hash65_1_3350_3385_On;
            case 66: return hash66_3_3400_3435_On;
            case 67: return hash67_8_3450_3485_Off;
            case 68: return hash68_7_3500_3535_Off;
            case 69: return hash69_4_3550_3585_Off;
            case 70: return hash70_12_3600_3635_Off;
            case 71: return hash71_6_3650_3685_On;
            case 72: return hash72_5_3700_3735_On;
            case 73: return hash73_3_3750_3785_Off;
            case 74: return hash74_7_3800_3835_Off;
            case 75: return hash75_6_3850_3885_Off;
            case 76: return hash76_6_3900_3935_Off;
            case 77: return hash77_11_3950_3985_On;
            case 78: return hash78_3_4000_4035_On;
            case 79: return hash79_5_4050_4085_On;
            case 80: return hash80_1_5250_5285_On;
            case 85: return hash85_5510_5590;
            case 86: return hash86_5600_5620;
            case 87: return hash87_5700_5740;
            case 88: return hash88_5800_5840;
            case 89: return hash89_5900_5930;
            case 90: return hash90_5950_5990;
            case 93: return hash93_4450_4485;
            case 94: return hash94_5000_5035;
            case 95: return hash95_1_5000_5035;
            case 96: return hash96_1_5295_5330;
            case 97: return hash97_10_5515_5550;
            case 91: return hashViratKiss;
            default: return hash45_2_2250_2285_Off;
        }
    }

    /// <summary>
    /// Trigger fired at the start of every delivery in startIdle to send the animator back to its
    /// ready pose.
    /// </summary>
    private int hashTriggerTap = Animator.StringToHash("triggerTap");

    public Fielders3Controller fielders3Controller;
    public WicketkeeperController wicketkeeper1;

    public bool isBatsmanRightHanded;

    public PowerupManager_UI powerupManager_UI;

    public Image shotSuccessIndicator;

    /// <summary>
    /// Per-band adjustments for fast bowling, multiplied by the gap between playerMaxLevel and the
    /// batsman's level and added to fastPowerupTiming in setTimingWindows. Index 0 is negative, so
    /// lower levels narrow that edge, while the positive entries raise the other band edges.
    /// </summary>
    public float[] fast_TimingDecrementer = { -0.028f, +0.038f, +0.063f, +0.048f, +0.035f, +0.015f, +0.0f };

    /// <summary>
    /// Same role as the fast array but applied to spinPowerupTiming; all seven entries are needed
    /// because setTimingWindows always reads indices 0 to 6.
    /// </summary>
    public float[] spin_TimingDecrementer = {-0.001f, +0.025f, +0.063f, +0.048f, +0.035f, +0.015f, +0.000f};

    public bool spinBowler = true;
    /// <summary>
    /// Read every frame in Update and driven by every shot, pause and celebration call; its speed
    /// field is the shared value that pause, resume and the shot code overwrite.
    /// </summary>
    public Animator anim;
    AnimatorStateInfo stateBat;

    public float[] fastTiming;
    public float[] fastPowerupTiming;
    public float[] spinTiming;
    public float[] spinPowerupTiming;

    /// <summary>
    /// Seven band edges filled by setTimingWindows and read by setShotTiming. The array must
    /// already hold at least seven elements because it is written by index, never resized.
    /// </summary>
    public float[] currentTiming;
    public int playerMaxLevel = 10;
    public int strikePlayerLevel = 1;
    /// <summary>
    /// Loop index shared by all four loops in setTimingWindows; each loop resets it to 0 before
    /// use.
    /// </summary>
    private int timingCounter = 7;

    /// <summary>
    /// Holds "off" or "on" for the current delivery, copied from the allocation table or
    /// testCorrectSide; UIOff, UIOn and CountCorrectSideShots compare against these exact lowercase
    /// strings.
    /// </summary>
    private string correctSide;
    /// <summary>
    /// Gate for the tap handlers: set by setFirstPress and cleared by the first UIOff, UIOn or
    /// UISuperShot that uses it, so only one shot per delivery is played.
    /// </summary>
    public bool firstPress = false;
    public bool early = false;
    /// <summary>
    /// When true, setTimingWindows swaps the tables, so a spin delivery uses the fast bands and a
    /// fast delivery the spin bands.
    /// </summary>
    public bool inverseTiming = false;
    /// <summary>
    /// Set true only when the tapped side equals correctSide or a super shot is played;
    /// setEffectiveShotTiming can flip it back to false for a miss or out, and startIdle clears it.
    /// </summary>
    public bool correctSidePressed = false;
    public bool lowForm = false;
    /// <summary>
    /// isSuperShotActivated means the player armed the super shot for this delivery;
    /// superShotActivated is the short-lived flag that tells commonButtonPressCode to take its
    /// super-shot branch, and that branch clears it.
    /// </summary>
    public bool isSuperShotActivated = false;
    public bool superShotActivated = false;
    public bool shotAssist = true;
    public int superShotLimitPerOver = 3;
    /// <summary>
    /// Timing choices for FIXED_DELIVERY_TESTING with timingTesting on; setShotTiming turns MISS,
    /// SUPER_SHOT and VERY_LATE into ShotTime.VERY_LATE.
    /// </summary>
    public enum TestingShotTime{
        VERY_LATE, LATE_OUT, VERY_EARLY, SIX, FOUR, THREE, TWO, ONE, MISS, SUPER_SHOT
    };

    public BatsmanController.TestingShotTime myTestingShotTime;
    /// <summary>
    /// The shot result for the current delivery: set to NOT_ATTEMPTED by startIdle, then set by
    /// setShotTiming and possibly changed by setEffectiveShotTiming or the super-shot methods
    /// before setFinalShotClip reads it.
    /// </summary>
    public ShotTime myShotTime;

    [Tooltip("0=WideFace, 1=O-Face")]
    public GameObject[] faces;
    /// <summary>
    /// These three colliders are switched together by setOutColliders to decide whether the ball
    /// meets the body, the stumps or the bat.
    /// </summary>
    public GameObject bodyColliderObject;
    public GameObject ballBatCollideObject;
    public GameObject stumpColliderObject;

    [Header("Hitwicket Handling")]
    public Stump1 stump;
    /// <summary>
    /// Ensures stump.triggerHitWicket runs at most once per delivery; startIdle clears both
    /// hit-wicket flags.
    /// </summary>
    public bool hasHitWicketBeenTriggered = false;
    public bool handleHitWicketException = false;

    //Clips
    private int offShot, onShot, shot7, shot8, shot9;
    private int offThree,onThree;
    private int offTwo,onTwo;
    private int offOne,onOne; 
    private int offZero,onZero;
    private int onSix,offSix;
    private int onFour,offFour;
    /// <summary>
    /// Unlike the clip fields these hold raw collider codes for setOutColliders, copied without
    /// going through getHash.
    /// </summary>
    private int case10_Out, case9_Out, case8_Out;
    private int off6,off4, off3, off2, off1, on6, on4, on3, on2, on1;


    private int formZeroExp;
    private int formZeroDef;

    private int superShot;

    [Header("Sound Effects")]
    [Header("Testing")]
    public bool shotTesting = false;
    public bool timingTesting = false;
    public int[] testShots;
    public string testCorrectSide;

    public int deliveryNumber;
    public float deliverySpeed;
    public float speedError;

    public float collisionTime;
    /// <summary>
    /// Elapsed delivery time measured at the tap; startIdle sets it to 100 so it holds a value
    /// before the first measurement.
    /// </summary>
    private float timeLeft;

    /// <summary>
    /// Keyed by the delivery number as a decimal string, as allocateShots reads it.
    /// </summary>
    public Dictionary<string, BattingShotsStruct> shotAllocationDict = new Dictionary<string, BattingShotsStruct>();

    /// <summary>
    /// Must run before any delivery. It builds the core helper and shot table, shows the first face
    /// and attaches the animation-event component that calls back into this controller. The
    /// analytics flag is set only for level 1 when the level has not been played before.
    /// </summary>
    public void Init()
    {
        batsmanCore = new BatsmanCore();
        shotAllocationDict = batsmanCore.GetShotAllocationDictionary();
        ChangeFace(0);
        GameObject batsmanObject = transform.Find(batsmanObjectName).gameObject;
        batsmanObject.AddComponent<BatsmanAnimEvent>().Init(this);

        if (FullGameManager.instance.gameLevel.levelNumber == 1 && FullGameManager.instance.gameLevel.hasPlayedLevelBefore == false) {
            sendTapRightLeftAnalytics = true;
        }
    }

    /// <summary>
    /// An argument of 1 shows faces[1]; any other value, including 0 and negatives, shows faces[0].
    /// Both array entries must be assigned.
    /// </summary>
    public void ChangeFace(int x)
    {
        if (x == 1) {
            faces[0].SetActive(false);
            faces[1].SetActive(true);
        } else {
            faces[0].SetActive(true);
            faces[1].SetActive(false);
        }
    }

    /// <summary>
    /// Resets speed to 1 because a shot may have left the animator fast or paused, then fires the
    /// trigger for shot id x; an unknown id plays the default hash from getHash.
    /// </summary>
    public void batsmanCelebration(int x)
    {
        anim.speed = 1;
        gameObject.SetActive(true);
        anim.SetTrigger(getHash(x));
    }

    public void batsmanSnapTo(Vector3 finalPos, Vector3 finalRotation){
        transform.position = finalPos;
        transform.eulerAngles = finalRotation;
    }

    /// <summary>
    /// Polls animator layer 0 each frame. While the state with hash34's short name plays after a
    /// wrong-side shot, it first sets handleHitWicketException, then once the clip reaches 80
    /// percent of its normalized time (0.8) it triggers the hit wicket exactly once. A shot result
    /// other than the two wrong-side values never triggers it, even in that state.
    /// </summary>
    void Update()
    {
        stateBat = anim.GetCurrentAnimatorStateInfo(0);

        if (stateBat.shortNameHash == hash34_12_1700_1735_Off) {
            if (hasHitWicketBeenTriggered == false) {
                if(myShotTime == ShotTime.OFFENSIVE_WRONG_SIDE
                    || myShotTime == ShotTime.DEFENSIVE_WRONG_SIDE)
                {
                    handleHitWicketException = true;
                    if (stateBat.normalizedTime >= 0.8f) {
                        hasHitWicketBeenTriggered = true;
                        stump.triggerHitWicket();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Raises the animation speed to at least 3 without ever lowering it; a speed of 4 stays 4, a
    /// speed of 1.2 becomes 3.
    /// </summary>
    void halfClipPlayed()
    {
        if (anim.speed < 3) {
            anim.speed = 3;
        }
    }

    void celebrationCompleted()
    {
    }

    public float animPauseSpeed;
    /// <summary>
    /// Stores the speed only when it is nonzero, so a second pause while already paused does not
    /// overwrite the saved value with 0.
    /// </summary>
    public void pause()
    {
        if(anim.speed != 0){
            animPauseSpeed = anim.speed;    
        }

        anim.speed = 0;
    }

    /// <summary>
    /// Restores the speed saved by the last pause; if pause has never run, animPauseSpeed still
    /// holds its inspector or default value.
    /// </summary>
    public void resume()
    {
        anim.speed = animPauseSpeed;
    }

    #region Button Handling and Animation Triggers
    //Buttons

    public void setFirstPress()
    {
        // Opens the single-tap window for this delivery and notifies the powerup UI. When timing
        // is active, each delivery also reduces timingUpgradeLevel by one.
        firstPress = true;
        powerupManager_UI.bowlerBallReleased();
        if (timingActivated) {
            timingUpgradeLevel--;
        }
    }
    /// <summary>
    /// For a right-handed batsman the right button plays the on side, for a left-handed batsman the
    /// off side. The static event and the correct-side count run on every tap, even when firstPress
    /// is already cleared and no shot is played.
    /// </summary>
    public void UI_Right()
    {
        if (isBatsmanRightHanded) {
            UIOn();
        } else {
            UIOff();
        }

        if (right_UI_Tapped != null) {
            right_UI_Tapped();
        }

        CountCorrectSideShots("Tap_Right");
    }

    /// <summary>
    /// Mirror of UI_Right: left is the off side for a right-handed batsman and the on side for a
    /// left-handed one.
    /// </summary>
    public void UI_Left()
    {
        if (isBatsmanRightHanded) {
            UIOff();
        } else {
            UIOn();
        }

        if (left_UI_Tapped != null) {
            left_UI_Tapped();
        }

        CountCorrectSideShots("Tap_Left");
    }

    /// <summary>
    /// Turned on in Init for a first play of level 1.
    /// </summary>
    public bool sendTapRightLeftAnalytics = false;

    /// <summary>
    /// Arms the super shot once per delivery, because startIdle clears isSuperShotActivated. It
    /// shows notification 0 and switches the button to its active sprites; the shot itself is
    /// played by the next UIOff or UIOn.
    /// </summary>
    public void UI_ActivateSuperShot()
    {
        if (isSuperShotActivated == false) {
            isSuperShotActivated = true;
            FullGameUI.instance.showPowerupActivatedNotification(0);
            consumeSuperShot();
        }
    }

    //Screen Tap should call these methods

    public void UIOff()
    {
        // Only the first tap after setFirstPress counts. An armed super shot goes to one of the
        // super-shot paths. Otherwise commonButtonPressCode must run before SetTrigger, because it
        // is what copies the chosen clip hash into offShot.
        if (firstPress) {
            firstPress = false;

            if (correctSide == "off") {
                correctSidePressed = true;
            }
            if (isSuperShotActivated) {
                if (correctSidePressed) {
                    UISuperShot2_CorrectSide("off");
                } else {
                    UISuperShot2();
                }
            } else {
                commonButtonPressCode();
                anim.SetTrigger(offShot);
            }
        }
    }

    /// <summary>
    /// Same flow as UIOff for the on side: correctSide must equal "on" for the tap to count as
    /// correct, and onShot is set by commonButtonPressCode before the trigger fires.
    /// </summary>
    public void UIOn()
    {
        if (firstPress) {
            firstPress = false;

            if (correctSide == "on") {
                correctSidePressed = true;
            }
            if (isSuperShotActivated) {
                if (correctSidePressed) {
                    UISuperShot2_CorrectSide("on");
                } else {
                    UISuperShot2();
                }
            } else {
                commonButtonPressCode();
                anim.SetTrigger(onShot);
            }
        }
    }

    /// <summary>
    /// Super shot on the wrong side: it forces the bat collider on and body collider off and marks
    /// the result SUPER_SHOT. commonButtonPressCode then copies shot7 into onShot and measures
    /// timeLeft. The speed is set afterwards with a 0.1 factor so it overrides nothing stale and
    /// uses the fresh timeLeft.
    /// </summary>
    public void UISuperShot2()
    {
        ballBatCollideObject.SetActive(true);
        bodyColliderObject.SetActive(false);
        superShotActivated = true;
        correctSidePressed = true;
        myShotTime = ShotTime.SUPER_SHOT;
        commonButtonPressCode();
        anim.speed = batsmanCore.GetAnimationClipSpeed(timeLeft, 0.1f, 4);
        anim.SetTrigger(onShot);
    }

    /// <summary>
    /// Super shot on the correct side: the result is recorded as SIX and the six clip for the
    /// tapped side plays. Speed is again computed after commonButtonPressCode so it uses the
    /// timeLeft measured there.
    /// </summary>
    public void UISuperShot2_CorrectSide(string buttonPressSide)
    {
        ballBatCollideObject.SetActive(true);
        bodyColliderObject.SetActive(false);
        superShotActivated = true;
        correctSidePressed = true;
        myShotTime = ShotTime.SIX;
        commonButtonPressCode();
        anim.speed = batsmanCore.GetAnimationClipSpeed(timeLeft, 0.1f, 4);
        if (buttonPressSide == "off") {
            anim.SetTrigger(off6);
        } else {
            anim.SetTrigger(on6);
        }
    }

    /// <summary>
    /// Needs both an open tap window and superShotAvailable. It follows the same steps as
    /// UISuperShot2 but leaves myShotTime as it was, and fires onShot after commonButtonPressCode
    /// has replaced it with shot7.
    /// </summary>
    public void UISuperShot()
    {
        if (firstPress && superShotAvailable) {
            firstPress = false;
            ballBatCollideObject.SetActive(true);
            bodyColliderObject.SetActive(false);
            superShotActivated = true;
            correctSidePressed = true;
            commonButtonPressCode();
            anim.speed = batsmanCore.GetAnimationClipSpeed(timeLeft, 0.1f, 4);
            anim.SetTrigger(onShot);
        }
    }

    /// <summary>
    /// Shared shot pipeline. In the super-shot branch it only measures time and selects shot7. In
    /// the normal branch the order matters: timeLeft must be measured before the band is chosen,
    /// the band must be adjusted for form and side before the speed factor (0.3 for outs and
    /// wrong-side shots, 0.8 otherwise) is picked, and the clip is chosen last from the final
    /// result. Fielders, keeper and effects are updated in both branches.
    /// </summary>
    void commonButtonPressCode()
    {
        if (superShotActivated) {
            ballBatCollideObject.SetActive(true);
            onShot = shot7;
            superShotActivated = false;
            elapsedTime();
        } else {
            elapsedTime();
            setShotTiming();
            setEffectiveShotTiming();
            if (myShotTime == ShotTime.LATE_OUT_RIGHT_SIDE
                || myShotTime == ShotTime.DEFENSIVE_WRONG_SIDE
                || myShotTime == ShotTime.OFFENSIVE_WRONG_SIDE) {
                anim.speed = batsmanCore.GetAnimationClipSpeed(timeLeft, 0.3f, 4);
            } else{
                anim.speed = batsmanCore.GetAnimationClipSpeed(timeLeft, 0.8f, 4);
            }

            setFinalShotClip();
        }
        fielders3Controller.setFielders();
        wicketkeeper1.buttonPressSide(correctSidePressed);
        checkForSuperShotEffect();
    }

    /// <summary>
    /// Turns the indicator green for any part name; nothing shown here resets the colour.
    /// </summary>
    public void ballCollided(string part)
    {
        shotSuccessIndicator.color = Color.green;
    }

    /// <summary>
    /// Converts the delivery animator's normalized progress and clip length into the elapsed time
    /// used for the bands, computed differently by the core helper depending on spinBowler.
    /// </summary>
    void elapsedTime()
    {
        timeLeft = batsmanCore.GetElapsedTime(spinBowler, delivery1.stateDelivery.normalizedTime, delivery1.stateDelivery.length);
    }

    /// <summary>
    /// Chooses the timing band. CALMELIX_MODE always gives FOUR, and fixed-delivery timing tests
    /// take the inspector choice. Otherwise timeLeft is compared from the lowest edge,
    /// currentTiming[6], up to currentTiming[0], so the edges must rise from index 6 to index 0 for
    /// every band to be reachable.
    /// </summary>
    void setShotTiming()
    {
        if (FullGameManager.instance.gameTestingMode == FullGameManager.GameTestingMode.CALMELIX_MODE) {
            myShotTime = ShotTime.FOUR;
        } else if (FullGameManager.instance.gameTestingMode == FullGameManager.GameTestingMode.FIXED_DELIVERY_TESTING && timingTesting) {
            switch (myTestingShotTime) {
                case BatsmanController.TestingShotTime.VERY_EARLY: {
                        myShotTime = ShotTime.VERY_EARLY_MISS;
                    }
                    break;
                case BatsmanController.TestingShotTime.SIX: {
                        myShotTime = ShotTime.SIX;
                    }
                    break;
                case BatsmanController.TestingShotTime.FOUR: {
                        myShotTime = ShotTime.FOUR;
                    }
                    break;
                case BatsmanController.TestingShotTime.THREE: {
                        myShotTime = ShotTime.THREE;
                    }
                    break;
                case BatsmanController.TestingShotTime.TWO: {
                        myShotTime = ShotTime.TWO;
                    }
                    break;
                case BatsmanController.TestingShotTime.ONE: {
                        myShotTime = ShotTime.ONE;
                    }
                    break;
                case BatsmanController.TestingShotTime.LATE_OUT: {
                        myShotTime = ShotTime.LATE_OUT;
                    }
                    break;
                default: {
                        myShotTime = ShotTime.VERY_LATE;
                    }
                    break;
            }
        } else {
            //Very Early
            if (timeLeft <= -1.0f) {
                myShotTime = ShotTime.VERY_EARLY_MISS;
            }
            //Very_late
            else if (timeLeft <= currentTiming[6]) {
                myShotTime = ShotTime.VERY_LATE;
            }
            //Late_Out
            else if (timeLeft <= currentTiming[5]) {
                myShotTime = ShotTime.LATE_OUT;
            }
            //One
            else if (timeLeft <= currentTiming[4]) {
                myShotTime = ShotTime.ONE;
            }
            //Two
            else if (timeLeft <= currentTiming[3]) {
                myShotTime = ShotTime.TWO;
            }
            //Three
            else if (timeLeft <= currentTiming[2]) {
                myShotTime = ShotTime.THREE;
            }
            //Four
            else if (timeLeft <= currentTiming[1]) {
                myShotTime = ShotTime.FOUR;
            }
            //Six
            else if (timeLeft <= currentTiming[0]) {
                myShotTime = ShotTime.SIX;
            } else {
                myShotTime = ShotTime.VERY_EARLY_MISS;
            }
        }
    }

    /// <summary>
    /// Codes: 1 is body only, 2 is stumps only, 3 is bat only, 4 is body and stumps. Any other
    /// code, including a case*_Out value outside 1 to 4, leaves the colliders as they were.
    /// </summary>
    void setOutColliders(int colliderCode){
        switch(colliderCode){
            case 1: {
                bodyColliderObject.SetActive(true);
                stumpColliderObject.SetActive(false);
                ballBatCollideObject.SetActive(false);
            }
            break;
            case 2:{
                bodyColliderObject.SetActive(false);
                stumpColliderObject.SetActive(true);
                ballBatCollideObject.SetActive(false);
            }
            break;
            case 3:{
                bodyColliderObject.SetActive(false);
                stumpColliderObject.SetActive(false);
                ballBatCollideObject.SetActive(true);
            }
            break;
            case 4:{
                bodyColliderObject.SetActive(true);
                stumpColliderObject.SetActive(true);
                ballBatCollideObject.SetActive(false);
            }
            break;
        }
    }

    /// <summary>
    /// Turns the timing band into a hit or miss, using form and side. On the correct side, a miss
    /// or out band turns correctSidePressed off and enables only the body or out colliders, while a
    /// scoring band enables the bat. In low form, wrong-side taps become OFFENSIVE or
    /// DEFENSIVE_WRONG_SIDE using the per-delivery collider codes, and a correct-side LATE_OUT
    /// becomes LATE_OUT_RIGHT_SIDE. In normal form, a wrong-side tap only enables the body collider
    /// and keeps its band.
    /// </summary>
    void setEffectiveShotTiming(){
        if (lowForm) {
            if (correctSidePressed) {
                switch (myShotTime) {
                    case ShotTime.VERY_EARLY_MISS: {
                            setOutColliders(1);
                            correctSidePressed = !correctSidePressed;
                        }
                        break;
                    case ShotTime.LATE_OUT: {
                            setOutColliders(case10_Out);
                            correctSidePressed = !correctSidePressed;
                            myShotTime = ShotTime.LATE_OUT_RIGHT_SIDE;
                        }
                        break;
                    case ShotTime.VERY_LATE: {
                            setOutColliders(1); correctSidePressed = !correctSidePressed;
                        }
                        break;
                    default: {
                            setOutColliders(3);
                        }
                        break;
                }
            } else {
                // Early and boundary bands map to the offensive wrong-side result and case9_Out;
                // ONE to LATE_OUT map to the defensive result and case8_Out; VERY_LATE keeps its
                // value. Any other value leaves the colliders and result unchanged.
                switch (myShotTime) {
                    case ShotTime.VERY_EARLY_MISS: {
                            setOutColliders(case9_Out);
                            myShotTime = ShotTime.OFFENSIVE_WRONG_SIDE;
                        }
                        break;
                    case ShotTime.SIX: {
                            setOutColliders(case9_Out);
                            myShotTime = ShotTime.OFFENSIVE_WRONG_SIDE;
                        }
                        break;
                    case ShotTime.FOUR: {
                            setOutColliders(case9_Out);
                            myShotTime = ShotTime.OFFENSIVE_WRONG_SIDE;
                        }
                        break;
                    case ShotTime.THREE: {
                            setOutColliders(case8_Out);
                            myShotTime = ShotTime.DEFENSIVE_WRONG_SIDE;
                        }
                        break;
                    case ShotTime.TWO: {
                            setOutColliders(case8_Out);
                            myShotTime = ShotTime.DEFENSIVE_WRONG_SIDE;
                        }
                        break;
                    case ShotTime.ONE: {
                            setOutColliders(case8_Out);
                            myShotTime = ShotTime.DEFENSIVE_WRONG_SIDE;
                        }
                        break;
                    case ShotTime.LATE_OUT: {
                            setOutColliders(case8_Out);
                            myShotTime = ShotTime.DEFENSIVE_WRONG_SIDE;
                        }
                        break;
                    case ShotTime.VERY_LATE: {
                            setOutColliders(1);
                        }
                        break;
                }
            }
        } else {
            if (correctSidePressed) {
                switch (myShotTime) {
                    case ShotTime.VERY_EARLY_MISS: {
                            setOutColliders(1);
                            correctSidePressed = !correctSidePressed;
                        }
                        break;
                    case ShotTime.LATE_OUT: {
                            setOutColliders(1);
                            correctSidePressed = !correctSidePressed;
                        }
                        break;
                    case ShotTime.VERY_LATE: {
                            setOutColliders(1);
                            correctSidePressed = !correctSidePressed;
                        }
                        break;
                    default: {
                            setOutColliders(3);
                        }
                        break;
                }
            } else {
                setOutColliders(1);
            }
        }
    }

    /// <summary>
    /// SUPER_SHOT uses shot7 for both sides and clears the super-shot flag. NOT_ATTEMPTED reuses
    /// the six clips. Any value not listed falls back to the one-run clips.
    /// </summary>
    public void setFinalShotClip()
    {
        switch (myShotTime) {
            case ShotTime.SUPER_SHOT: {
                    offShot = shot7;
                    onShot = shot7;
                    superShotActivated = false;
                }
                break;
            case ShotTime.SIX: {
                    offShot = off6;
                    onShot = on6;
                }
                break;
            case ShotTime.FOUR: {
                    offShot = off4;
                    onShot = on4;
                }
                break;
            case ShotTime.THREE: {
                    offShot = off3;
                    onShot = on3;
                }
                break;
            case ShotTime.TWO: {
                    offShot = off2;
                    onShot = on2;
                }
                break;
            case ShotTime.ONE: {
                    offShot = off1;
                    onShot = on1;
                }
                break;
            case ShotTime.DEFENSIVE_WRONG_SIDE: {
                    offShot = shot8;
                    onShot = shot8;
                }
                break;
            case ShotTime.OFFENSIVE_WRONG_SIDE: {
                    offShot = shot9;
                    onShot = shot9;
                }
                break;
            case ShotTime.NOT_ATTEMPTED: {
                    offShot = off6;
                    onShot = on6;
                }
                break;
            default: {
                    offShot = off1;
                    onShot = on1;
                }
                break;
        }
    }

    #endregion

    /// <summary>
    /// Resets all per-delivery state and must run before each ball, because the tap handlers depend
    /// on firstPress, correctSidePressed and the clip slots it sets. timingActivated is assigned
    /// before setTimingWindows because that method reads it. The starting colliders are body and
    /// stumps in low form, body only otherwise.
    /// </summary>
    public void startIdle(
        int deliveryNumber,
        float deliverySpeed,
        bool spinBowler,
        bool inverseTiming,
        bool lowForm,
        bool timingActivated)
    {
        this.spinBowler = spinBowler;
        this.lowForm = lowForm;
        this.inverseTiming = inverseTiming;
        this.timingActivated = timingActivated;

        anim.speed = 1;
        correctSidePressed = false;
        isSuperShotActivated = false;
        firstPress = false;
        hasHitWicketBeenTriggered = false;
        handleHitWicketException = false;
        resetSuperShotButton();
        powerupManager_UI.startIdle();
        showSupershotEffects(false);

        setTimingWindows();

        if (FullGameManager.instance.isPlayer_1_OnStrike) {
            if (FullGameManager.instance.player1.firstName.Equals("Virat")
                || FullGameManager.instance.player1.firstName.Equals("Mashrafe")) {
                anim.runtimeAnimatorController = animControllers[1];
            } else {
                anim.runtimeAnimatorController = animControllers[1];
            }
        } else {
            if (FullGameManager.instance.player2.firstName.Equals("Virat")
                || FullGameManager.instance.player2.firstName.Equals("Mashrafe")) {
                anim.runtimeAnimatorController = animControllers[1];
            } else {
                anim.runtimeAnimatorController = animControllers[1];
            }
        }


        // The tap trigger fires before the delivery number is stored, but it does not depend on
        // that number; allocateShots, below, does read the new deliveryNumber.
        anim.SetTrigger(hashTriggerTap);

        this.deliveryNumber = deliveryNumber;
        this.deliverySpeed = deliverySpeed;
        timeLeft = 100.0f;
        

        if(lowForm){
            setOutColliders(4);
        }else{
            setOutColliders(1);
        }
        myShotTime = ShotTime.NOT_ATTEMPTED;
        // Test shots replace the shot table only in FIXED_DELIVERY_TESTING mode with shotTesting
        // on.
        if (FullGameManager.instance.gameTestingMode == FullGameManager.GameTestingMode.FIXED_DELIVERY_TESTING && shotTesting) {
            setupTestShots();
        } else {
            allocateShots();
        }
    }

    public void onTestingToggleChange(bool status)
    {
        shotTesting = status;
    }

    /// <summary>
    /// Requires testShots to hold at least 16 ids. Indices 0 to 12 go through getHash as clip
    /// triggers; 13 to 15 are copied raw as collider codes for setOutColliders.
    /// </summary>
    void setupTestShots()
    {
        off6 = getHash(testShots[0]);
        off4 = getHash(testShots[1]);
        off3 = getHash(testShots[2]);
        off2 = getHash(testShots[3]);
        off1 = getHash(testShots[4]);
        on6 = getHash(testShots[5]);
        on4 = getHash(testShots[6]);
        on3 = getHash(testShots[7]);
        on2 = getHash(testShots[8]);
        on1 = getHash(testShots[9]);
        shot7 = getHash(testShots[10]);
        shot8 = getHash(testShots[11]);
        shot9 = getHash(testShots[12]);
        correctSide = testCorrectSide;
        case8_Out = testShots[13];
        case9_Out = testShots[14];
        case10_Out = testShots[15];
    }

    /// <summary>
    /// Each edge equals its powerup table value plus its decrementer times (playerMaxLevel -
    /// strikePlayerLevel). For fast bowling at level 1 with max 10, edge 0 is fastPowerupTiming[0]
    /// + (-0.028 × 9) = fastPowerupTiming[0] - 0.252. With timing active, the level is overwritten
    /// with 10, so the gap is 0 and the edges equal the powerup table.
    /// </summary>
    void setTimingWindows()
    {
        if(timingActivated){
            strikePlayerLevel = 10;
        }
        if (spinBowler) {
            if (inverseTiming) {
                timingCounter = 0;
                while (timingCounter < 7) {
                    currentTiming[timingCounter] = fastPowerupTiming[timingCounter] + (fast_TimingDecrementer[timingCounter] * (playerMaxLevel - strikePlayerLevel));
                    timingCounter++;
                }
            } else {
                timingCounter = 0;
                while (timingCounter < 7) {
                    currentTiming[timingCounter] = spinPowerupTiming[timingCounter] + spin_TimingDecrementer[timingCounter] * (playerMaxLevel - strikePlayerLevel);
                    timingCounter++;
                }
            }
        } else {
            if (inverseTiming) {
                timingCounter = 0;
                while (timingCounter < 7) {
                    currentTiming[timingCounter] = spinPowerupTiming[timingCounter] + spin_TimingDecrementer[timingCounter] * (playerMaxLevel - strikePlayerLevel);
                    timingCounter++;
                }
            } else {
                timingCounter = 0;
                while (timingCounter < 7) {
                    currentTiming[timingCounter] = fastPowerupTiming[timingCounter] + fast_TimingDecrementer[timingCounter] * (playerMaxLevel - strikePlayerLevel);
                    timingCounter++;
                }
            }
        }
    }
        
    public int StrikePlayerLevel{
        get{
            return strikePlayerLevel;
        }
        set{
            strikePlayerLevel = value;
        }
    }

    /// <summary>
    /// Super-shot button widgets; both sprite arrays need entries 0 for the background and 1 for
    /// the icon.
    /// </summary>
    public Text superShotCount;
    public Button superShotButton;
    public Image batsmanImage;
    public Image superShotBG;
    public Image superShotIcon;
    public Sprite[] superShotSpritesActive;
    public Sprite[] superShotSpritesNormal;

    public bool timingActivated = false;
    public Text timingBallsLeftText;
    private int timingUpgradeLevel;

    /// <summary>
    /// Checked by UISuperShot; superShotLimitCrossed clears it.
    /// </summary>
    public bool superShotAvailable = false;
    public bool effectsEnabled;
    public ParticleSystem superShotParticles;

    /// <summary>
    /// Resets speed to 1 before the cutscene so a paused or sped-up shot does not carry over.
    /// </summary>
    public void playOutgoingCutscene()
    {
        anim.speed = 1;
        anim.SetTrigger(hashOutgoing);
    }

    public void playIdle()
    {
        anim.SetTrigger(hashIdle);
    }

    private int hashOutgoing = Animator.StringToHash("Outgoing");
    private int hashIdle = Animator.StringToHash("Idle");

    /// <summary>
    /// Shows the particles for a super shot, or for a SIX when the batsman on strike has one
    /// particular first name. The effect is only switched on here; startIdle switches it off.
    /// </summary>
    public void checkForSuperShotEffect()
    {
        if (myShotTime == ShotTime.SUPER_SHOT) {
            showSupershotEffects(true);
        } else {
            if (myShotTime == ShotTime.SIX) {
                if (FullGameManager.instance.isPlayer_1_OnStrike) {
                    if (FullGameManager.instance.player1.FirstName.Equals("Virat")) {
                        showSupershotEffects(true);
                    }
                } else {
                    if (FullGameManager.instance.player2.FirstName.Equals("Virat")) {
                        showSupershotEffects(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns the particle system's GameObject on or off instead of calling Play or Stop.
    /// </summary>
    public void showSupershotEffects(bool status)
    {
        superShotParticles.gameObject.SetActive(status);
    }

    public void updateSuperShotTextCount()
    {
    }

    /// <summary>
    /// Run by startIdle each delivery so the button leaves its active look and becomes interactable
    /// again.
    /// </summary>
    public void resetSuperShotButton()
    {
        superShotNormalState();
        updateSuperShotTextCount();
    }

    public void superShotActiveState()
    {
        superShotBG.sprite = superShotSpritesActive[0];
        superShotIcon.sprite = superShotSpritesActive[1];
    }

    public void superShotNormalState()
    {
        superShotButton.interactable = true;
        superShotBG.sprite = superShotSpritesNormal[0];
        superShotIcon.sprite = superShotSpritesNormal[1];
    }

    /// <summary>
    /// Sets the normal sprites first, then overrides the interactable flag that
    /// superShotNormalState turned on.
    /// </summary>
    void deactivateSuperShotUI()
    {
        superShotNormalState();
        superShotButton.interactable = false;
    }

    void consumeSuperShot()
    {
        superShotActiveState();
        updateSuperShotTextCount();
    }

    /// <summary>
    /// Disables the super shot and greys the batsman image with colour components 62, 62, 62 passed
    /// to CommonMethods.colorRGB.
    /// </summary>
    public void superShotLimitCrossed()
    {
        superShotAvailable = false;
        superShotButton.interactable = false;
        batsmanImage.color = CommonMethods.colorRGB(62, 62, 62);
    }

    /// <summary>
    /// The shot sound methods each play one named effect through SoundManager; the names must match
    /// clips known to it.
    /// </summary>
    public void sixRuns()
    {
        SoundManager.PlaySFX("Shot6");
    }

    public void fourRuns()
    {
        SoundManager.PlaySFX("Shot4");
    }

    public void threeRuns()
    {
        SoundManager.PlaySFX("Shot3");
    }

    public void twoRuns()
    {
        SoundManager.PlaySFX("Shot2");
    }

    public void oneRun()
    {
        SoundManager.PlaySFX("Shot1");
    }

    public void lateCut()
    {
        SoundManager.PlaySFX("ShotLateCut");
    }

    /// <summary>
    /// Reads the entry for the current deliveryNumber, so startIdle must store the number first; a
    /// number with no entry throws KeyNotFoundException. Clip ids pass through getHash, so an
    /// unknown id plays the default clip, while the three out fields stay raw collider codes.
    /// </summary>
    public void allocateShots(){
        BattingShotsStruct shotAllocation;
        shotAllocation = shotAllocationDict[deliveryNumber.ToString()];

        off6 = getHash(shotAllocation.off6);
        off4 = getHash(shotAllocation.off4);
        off3 = getHash(shotAllocation.off3);
        off2 = getHash(shotAllocation.off2);
        off1 = getHash(shotAllocation.off1);
        on6 = getHash(shotAllocation.on6);
        on4 = getHash(shotAllocation.on4);
        on3 = getHash(shotAllocation.on3);
        on2 = getHash(shotAllocation.on2);
        on1 = getHash(shotAllocation.on1);
        shot7 = getHash(shotAllocation.shot7);
        shot8 = getHash(shotAllocation.shot8);
        shot9 = getHash(shotAllocation.shot9);
        correctSide = shotAllocation.correctSide;
        case8_Out = shotAllocation.case8_Out;
        case9_Out = shotAllocation.case9_Out;
        case10_Out = shotAllocation.case10_Out;
    }

    /// <summary>
    /// The events are static, so a handler added through one controller fires for taps on every
    /// instance until it is removed.
    /// </summary>
    public static event UIButtonPress left_UI_Tapped;
    public static event UIButtonPress right_UI_Tapped;
    public delegate void UIButtonPress();
    /// <summary>
    /// Counts a tap when it matches correctSide after handedness is applied: for a right-handed
    /// batsman left is off and right is on, and the reverse for a left-handed one. Each tap is
    /// counted, whether or not it plays a shot.
    /// </summary>
    void CountCorrectSideShots(string buttonTapped)
    {
        if (isBatsmanRightHanded) {
            if (correctSide == "off" && buttonTapped == "Tap_Left") {
                correctSidePressCount++;
            }
            if (correctSide == "on" && buttonTapped == "Tap_Right") {
                correctSidePressCount++;
            }
        } else {
            if (correctSide == "off" && buttonTapped == "Tap_Right") {
                correctSidePressCount++;
            }
            if (correctSide == "on" && buttonTapped == "Tap_Left") {
                correctSidePressCount++;
            }
        }
    }
    /// <summary>
    /// Grows across deliveries; startIdle does not reset it.
    /// </summary>
    public int correctSidePressCount = 0;
    public int superShotUsedInOver = 0;
}
