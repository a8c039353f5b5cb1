/*
 * Chooses the delivery number an AI bowler sends next. Fixed seven-entry integer sets are grouped
 * into master lists by bowler kind (FAST, LS, OS) and by level 0 to 5 when Init runs.
 * setDeliveryType turns match or game progress into a level through getLevel, picks one master
 * list for the bowler kind (sometimes by a random draw between neighbouring levels) and then one
 * set from it at random. getNextDelivery returns random entries of that set, never the same value
 * twice running, while career mode overrides it with fixed sequences early on. The required call
 * order is Init, then setDeliveryType, then getNextDelivery.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;


/// <summary>
/// Unity component whose set tables are public fields, so each list is one object that the master
/// lists and currentSet all share by reference.
/// </summary>
public class DeliverySets : MonoBehaviour
{
    //Full DeliverySets Class - 
    //Create delivery sets
    //Create super sets
    //supply super sets based on game level

    public bool isDeliveryTesting;
    public int testDelivery;

    /// <summary>
    /// Assigned in Awake with no check, so if several of these components exist, the one woken last
    /// is the one reached through this field.
    /// </summary>
    public static DeliverySets instance;
    /// <summary>
    /// Set only by Init; getLevel and getNextDelivery read runs, target, level, bowler and overs
    /// from it, so they need Init to have run first.
    /// </summary>
    private FullGameManager fullGameManager;

    //Full super sets for all bowlers
    public List<List<int>> FAST_0_Master, FAST_1_Master, FAST_2_Master, FAST_3_Master, FAST_4_Master, FAST_5_Master;
    public List<List<int>> LS_0_Master, LS_1_Master, LS_2_Master, LS_3_Master, LS_4_Master, LS_5_Master;
    public List<List<int>> OS_0_Master, OS_1_Master, OS_2_Master, OS_3_Master, OS_4_Master, OS_5_Master;

    /// <summary>
    /// Every set has seven entries: element 0 equals the set's level and is never returned, because
    /// getNextDelivery only draws indices 1 to 6.
    /// </summary>
    public List<int> FAST_0_Set_1 = new List<int> { 0, 56, 57, 61, 52, 69, 351 };
    public List<int> FAST_0_Set_2 = new List<int> { 0, 62, 69, 57, 61, 354, 56 };

    public List<int> FAST_1_Set_3 = new List<int> { 1, 69, 70, 71, 72, 74, 68 };
    public List<int> FAST_1_Set_4 = new List<int> { 1, 57, 58, 59, 61, 62, 56 };
    public List<int> FAST_1_Set_5 = new List<int> { 1, 351, 353, 356, 358, 359, 365 };
    /// <summary>
    /// Repeated entries weight the draw: 72 fills two of the six drawable slots here, so it comes
    /// up with chance 2/6 on a draw that is not rejected for matching the last pick.
    /// </summary>
    public List<int> FAST_1_Set_6 = new List<int> { 1, 69, 70, 72, 72, 74, 51 };
    public List<int> FAST_1_Set_7 = new List<int> { 1, 75, 74, 75, 76, 51, 52 };
    public List<int> FAST_1_Set_8 = new List<int> { 1, 56, 63, 57, 58, 76, 357 };
    public List<int> FAST_1_Set_9 = new List<int> { 1, 69, 351, 59, 74, 359, 356 };
    public List<int> FAST_1_Set_10 = new List<int> { 1, 62, 71, 353, 74, 57, 68 };
    public List<int> FAST_1_Set_11 = new List<int> { 1, 61, 62, 64, 65, 66, 67 };
    public List<int> FAST_1_Set_12 = new List<int> { 1, 68, 154, 156, 157, 158, 159 };

    public List<int> FAST_2_Set_13 = new List<int> { 2, 51, 52, 53, 53, 54, 55 };
    public List<int> FAST_2_Set_14 = new List<int> { 2, 59, 72, 60, 73, 71, 358 };
    public List<int> FAST_2_Set_15 = new List<int> { 2, 352, 357, 353, 358, 363, 364 };
    public List<int> FAST_2_Set_16 = new List<int> { 2, 351, 354, 355, 356, 359, 360 };

    public List<int> FAST_3_Set_17 = new List<int> { 3, 169, 164, 259, 276, 164, 173 };
    public List<int> FAST_3_Set_18 = new List<int> { 3, 151, 152, 153, 254, 152, 155 };
    public List<int> FAST_3_Set_19 = new List<int> { 3, 160, 172, 173, 172, 173, 175 };
    public List<int> FAST_3_Set_20 = new List<int> { 3, 51, 251, 253, 254, 52, 258 };
    public List<int> FAST_3_Set_21 = new List<int> { 3, 258, 52, 258, 259, 260, 173 };
    public List<int> FAST_3_Set_22 = new List<int> { 3, 264, 265, 266, 164, 267, 276 };
    public List<int> FAST_3_Set_23 = new List<int> { 3, 154, 156, 157, 158, 159, 161 };
    public List<int> FAST_3_Set_24 = new List<int> { 3, 162, 163, 165, 166, 167, 168 };
    public List<int> FAST_3_Set_25 = new List<int> { 3, 167, 168, 170, 171, 174, 176 };
    public List<int> FAST_3_Set_26 = new List<int> { 3, 252, 255, 256, 257, 261, 262 };
    public List<int> FAST_3_Set_27 = new List<int> { 3, 268, 269, 270, 271, 272, 273 };

    public List<int> FAST_4_Set_28 = new List<int> { 4, 69, 70, 72, 72, 74, 51 };
    public List<int> FAST_4_Set_29 = new List<int> { 4, 51, 453, 53, 451, 54, 460 };
    public List<int> FAST_4_Set_30 = new List<int> { 4, 59, 72, 60, 73, 471, 358 };
    public List<int> FAST_4_Set_31 = new List<int> { 4, 75, 74, 473, 76, 51, 52 };
    public List<int> FAST_4_Set_32 = new List<int> { 4, 56, 473, 57, 471, 473, 357 };
    public List<int> FAST_4_Set_33 = new List<int> { 4, 352, 357, 468, 358, 451, 364 };
    public List<int> FAST_4_Set_34 = new List<int> { 4, 51, 251, 253, 254, 452, 258 };
    public List<int> FAST_4_Set_35 = new List<int> { 4, 258, 464, 258, 259, 260, 173 };
    public List<int> FAST_4_Set_36 = new List<int> { 4, 264, 265, 266, 164, 267, 466 };
    public List<int> FAST_4_Set_37 = new List<int> { 4, 169, 164, 464, 276, 173, 173 };
    public List<int> FAST_4_Set_38 = new List<int> { 4, 451, 152, 153, 254, 152, 155 };
    public List<int> FAST_4_Set_39 = new List<int> { 4, 476, 172, 173, 172, 173, 175 };
    public List<int> FAST_4_Set_40 = new List<int> { 4, 454, 455, 456, 457, 458, 459 };

    public List<int> FAST_5_Set_41 = new List<int> { 5, 476, 358, 476, 475, 357, 473 };
    public List<int> FAST_5_Set_42 = new List<int> { 5, 551, 552, 552, 551, 253, 551 };
    public List<int> FAST_5_Set_43 = new List<int> { 5, 553, 554, 553, 554, 553, 254 };
    public List<int> FAST_5_Set_44 = new List<int> { 5, 551, 553, 554, 551, 258, 552 };
    public List<int> FAST_5_Set_45 = new List<int> { 5, 276, 263, 552, 551, 552, 552 };
    public List<int> FAST_5_Set_46 = new List<int> { 5, 551, 552, 263, 552, 552, 551 };

    /// <summary>
    /// LS level 0 has a single set, so at that level setNumber is always 0 and the same six entries
    /// are reused.
    /// </summary>
    public List<int> LS_0_Set_47 = new List<int> { 0, 17, 6, 19, 21, 30, 6 };

    public List<int> LS_1_Set_48 = new List<int> { 1, 14, 17, 19, 22, 30, 29 };
    public List<int> LS_1_Set_49 = new List<int> { 1, 6, 14, 9, 3, 19, 21 };
    public List<int> LS_1_Set_50 = new List<int> { 1, 29, 19, 22, 9, 17, 6 };
    public List<int> LS_1_Set_51 = new List<int> { 1, 21, 30, 3, 19, 14, 29 };
    public List<int> LS_1_Set_52 = new List<int> { 1, 2, 3, 5, 7, 12, 14 };
    public List<int> LS_1_Set_53 = new List<int> { 1, 16, 19, 24, 26, 27, 28 };
    public List<int> LS_1_Set_54 = new List<int> { 1, 16, 28, 221, 116, 126, 16 };
    public List<int> LS_1_Set_55 = new List<int> { 1, 26, 214, 16, 28, 214, 116 };
    public List<int> LS_1_Set_56 = new List<int> { 1, 116, 16, 26, 116, 16, 221 };

    public List<int> LS_2_Set_57 = new List<int> { 2, 1, 104, 119, 122, 202, 205 };
    public List<int> LS_2_Set_58 = new List<int> { 2, 206, 112, 208, 210, 216, 110 };
    public List<int> LS_2_Set_59 = new List<int> { 2, 114, 118, 119, 123, 1, 9 };
    public List<int> LS_2_Set_60 = new List<int> { 2, 29, 30, 31, 103, 105, 106 };
    public List<int> LS_2_Set_61 = new List<int> { 2, 107, 109, 111, 113, 117, 121 };
    public List<int> LS_2_Set_62 = new List<int> { 2, 125, 126, 127, 128, 129, 130 };
    public List<int> LS_2_Set_63 = new List<int> { 2, 204, 207, 209, 212, 213, 214 };
    public List<int> LS_2_Set_64 = new List<int> { 2, 217, 218, 219, 220, 221, 222 };

    public List<int> LS_3_Set_65 = new List<int> { 3, 301, 104, 202, 304, 119, 306 };
    public List<int> LS_3_Set_66 = new List<int> { 3, 210, 18, 310, 22, 21, 312 };
    public List<int> LS_3_Set_67 = new List<int> { 3, 313, 315, 22, 18, 323, 326 };
    public List<int> LS_3_Set_68 = new List<int> { 3, 302, 5, 305, 2, 314, 27 };
    public List<int> LS_3_Set_69 = new List<int> { 3, 318, 27, 321, 324, 327, 5 };
    public List<int> LS_3_Set_70 = new List<int> { 3, 2, 330, 332, 333, 5, 335 };
    public List<int> LS_3_Set_71 = new List<int> { 3, 28, 336, 337, 5, 339, 340 };

    public List<int> LS_4_Set_72 = new List<int> { 4, 1, 502, 4, 508, 513, 309 };
    public List<int> LS_4_Set_73 = new List<int> { 4, 515, 520, 6, 522, 9, 524 };
    public List<int> LS_4_Set_74 = new List<int> { 4, 17, 11, 529, 527, 530, 10 };
    public List<int> LS_4_Set_75 = new List<int> { 4, 531, 203, 205, 532, 323, 533 };

    public List<int> LS_5_Set_76 = new List<int> { 5, 601, 602, 601, 602, 215, 216 };
    public List<int> LS_5_Set_77 = new List<int> { 5, 203, 603, 604, 604, 603, 1 };
    public List<int> LS_5_Set_78 = new List<int> { 5, 602, 602, 601, 601, 216, 309 };
    public List<int> LS_5_Set_79 = new List<int> { 5, 104, 108, 603, 604, 101, 309 };
    public List<int> LS_5_Set_80 = new List<int> { 5, 122, 124, 216, 601, 602, 601 };

    /// <summary>
    /// As with LS, OS level 0 offers one set only, so every level 0 OS over draws from these six
    /// entries.
    /// </summary>
    public List<int> OS_0_Set_81 = new List<int> { 0, 23, 20, 28, 29, 214, 123 };

    public List<int> OS_1_Set_82 = new List<int> { 1, 20, 13, 24, 25, 27, 32 };
    public List<int> OS_1_Set_83 = new List<int> { 1, 30, 33, 2, 3, 8, 13 };
    public List<int> OS_1_Set_84 = new List<int> { 1, 32, 8, 25, 2, 13, 30 };
    public List<int> OS_1_Set_85 = new List<int> { 1, 13, 27, 3, 24, 33, 20 };
    public List<int> OS_1_Set_86 = new List<int> { 1, 16, 28, 221, 116, 126, 16 };
    public List<int> OS_1_Set_87 = new List<int> { 1, 26, 214, 16, 28, 214, 116 };
    public List<int> OS_1_Set_88 = new List<int> { 1, 116, 16, 26, 116, 16, 221 };
    public List<int> OS_1_Set_89 = new List<int> { 1, 7, 3, 5, 30, 16, 20 };
    public List<int> OS_1_Set_90 = new List<int> { 1, 29, 26, 27, 28, 24, 2 };

    public List<int> OS_2_Set_91 = new List<int> { 2, 8, 13, 21, 23, 108, 32 };
    public List<int> OS_2_Set_92 = new List<int> { 2, 102, 108, 110, 115, 116, 120 };
    public List<int> OS_2_Set_93 = new List<int> { 2, 201, 202, 203, 206, 211, 15 };
    public List<int> OS_2_Set_94 = new List<int> { 2, 113, 105, 107, 103, 121, 125 };
    public List<int> OS_2_Set_95 = new List<int> { 2, 126, 127, 128, 129, 130, 131 };
    public List<int> OS_2_Set_96 = new List<int> { 2, 204, 212, 213, 214, 217, 218 };
    public List<int> OS_2_Set_97 = new List<int> { 2, 219, 220, 221, 222, 223, 302 };

    public List<int> OS_3_Set_98 = new List<int> { 3, 10, 301, 15, 304, 25, 33 };
    public List<int> OS_3_Set_99 = new List<int> { 3, 33, 108, 309, 311, 312, 108 };
    public List<int> OS_3_Set_100 = new List<int> { 3, 110, 313, 319, 115, 116, 322 };
    public List<int> OS_3_Set_101 = new List<int> { 3, 7, 303, 305, 24, 314, 316 };
    public List<int> OS_3_Set_102 = new List<int> { 3, 318, 320, 321, 324, 327, 328 };
    public List<int> OS_3_Set_103 = new List<int> { 3, 24, 330, 332, 333, 334, 7 };

    public List<int> OS_4_Set_104 = new List<int> { 4, 501, 504, 13, 33, 308, 322 };
    public List<int> OS_4_Set_105 = new List<int> { 4, 519, 509, 515, 511, 322, 513 };
    public List<int> OS_4_Set_106 = new List<int> { 4, 33, 522, 110, 529, 108, 325 };
    public List<int> OS_4_Set_107 = new List<int> { 4, 530, 201, 501, 203, 331, 506 };

    public List<int> OS_5_Set_108 = new List<int> { 5, 104, 108, 603, 604, 101, 309 };
    public List<int> OS_5_Set_109 = new List<int> { 5, 122, 124, 216, 601, 602, 601 };
    public List<int> OS_5_Set_110 = new List<int> { 5, 601, 602, 601, 602, 215, 216 };
    public List<int> OS_5_Set_111 = new List<int> { 5, 203, 603, 604, 604, 603, 1 };
    public List<int> OS_5_Set_112 = new List<int> { 5, 602, 602, 601, 601, 216, 309 };
    public List<int> OS_5_Set_113 = new List<int> { 5, 104, 108, 603, 604, 101, 309 };
    public List<int> OS_5_Set_114 = new List<int> { 5, 122, 124, 216, 601, 602, 601 };



    public int deliveryNumber;
    private int itemNumber;
    private int loopNumber;
    
    //AI Tweaks
    public bool easy = true;
    public bool OTW = true;

    public int itemCount;
    public int itemCountSuperSet;
    /// <summary>
    /// Holds a reference to one of the master lists chosen in setDeliveryType, not a copy of it.
    /// </summary>
    public List<List<int>> currentSuperSet = new List<List<int>>();
    /// <summary>
    /// The same list object as the entry in the master list, so changing its contents would change
    /// that master set for later overs too.
    /// </summary>
    public List<int> currentSet = new List<int>();

    /// <summary>
    /// Index of currentSet within currentSuperSet, drawn from 0 to Count minus 1.
    /// </summary>
    public int setNumber;
    public int setLimitLower;
    public int setLimitUpper = 21;

    /// <summary>
    /// Persists across calls and across set changes, so the first pick from a new set still avoids
    /// the previous set's last value; it starts at 0, which sits in no drawable slot, so the very
    /// first pick is unconstrained.
    /// </summary>
    private int lastDeliveryNumber;
    private int selectedDeliveryNumber;

    /// <summary>
    /// Must run before setDeliveryType, because the master lists it builds are what that method
    /// selects from.
    /// </summary>
    public void Init(FullGameManager fullGameManager)
    {
        this.fullGameManager = fullGameManager;
        SetupAllDeliveries();
    }

    /// <summary>
    /// Picks the master list and set for the coming bowler. The playerRuns argument is forwarded to
    /// getLevel, which decides the level from fullGameManager's own figures.
    /// </summary>
    public void setDeliveryType(string type, bool OTW, int playerRuns)
    {
        // The level can itself be random in some modes (see getLevel), so two calls in the same
        // state can yield different tables.
        int level = getLevel(playerRuns);

        ObtariaUtils.Log("Bowler type - " + type + " Level - " + level);

        ObtariaUtils.Log("DeliverySets Script - Current Bowler - " + type);
        // Only the exact strings "LS" and "OS" select the spin tables; any other value, including
        // null, falls through to the FAST tables.
        if (type == "LS")
        {

            switch (level)
            {
                case 5:
                    // Two separate draws: level 3 wins with chance 0.3; otherwise a second draw
                    // picks level 4 or 5 at even odds, so each ends up with 0.7 × 0.5 = 0.35.
                    currentSuperSet = ((UnityEngine.Random.value <= 0.3f) ? LS_3_Master : ((UnityEngine.Random.value <= 0.5f) ? LS_4_Master : LS_5_Master));
                    break;

                case 4:
                    // Level 4 splits evenly between the level 2 and level 3 tables and never uses
                    // LS_4_Master; only level 5 reaches the level 4 and 5 tables.
                    currentSuperSet = ((UnityEngine.Random.value <= 0.5f) ? LS_2_Master : LS_3_Master);

                    break;

                case 3:
                    currentSuperSet = LS_2_Master;
                    break;

                case 2:
                    currentSuperSet = LS_1_Master;
                    break;

                // Levels 1 and 2 share the level 1 tables.
                case 1:
                    currentSuperSet = LS_1_Master;
                    break;

                // Covers level 0 and any value outside 1 to 5.
                default:
                    currentSuperSet = LS_0_Master;
                    break;
            }

        }
        else if(type == "OS")
        {

            // Same level-to-table mapping as the LS branch, applied to the OS tables.
            switch (level)
            {
                case 5:
                    // Same two-draw split as LS: chances 0.3, 0.35 and 0.35 for the level 3, 4 and
                    // 5 tables.
                    currentSuperSet = ((UnityEngine.Random.value <= 0.3f) ? OS_3_Master : ((UnityEngine.Random.value <= 0.5f) ? OS_4_Master : OS_5_Master));
                    break;

                case 4:
                    currentSuperSet = ((UnityEngine.Random.value <= 0.5f) ? OS_2_Master : OS_3_Master);

                    break;

                case 3:
                    currentSuperSet = OS_2_Master;
                    break;

                case 2:
                    currentSuperSet = OS_1_Master;
                    break;

                case 1:
                    currentSuperSet = OS_1_Master;
                    break;

                default:
                    currentSuperSet = OS_0_Master;
                    break;
            }

        }
        else
        {

            // Fallback for every type other than LS or OS, with the same level mapping over the
            // FAST tables.
            switch (level)
            {

                case 5:
                    currentSuperSet = ((UnityEngine.Random.value <= 0.3f) ? FAST_3_Master : ((UnityEngine.Random.value <= 0.5f) ?  FAST_4_Master : FAST_5_Master) );
                    break;

                case 4:
                    currentSuperSet = ((UnityEngine.Random.value <= 0.5f) ? FAST_2_Master : FAST_3_Master);

                    break;

                case 3:
                    currentSuperSet = FAST_2_Master;
                    break;

                case 2:
                    currentSuperSet = FAST_1_Master;
                    break;

                case 1:
                    currentSuperSet = FAST_1_Master;
                    break;

                default:
                    currentSuperSet = FAST_0_Master;
                    break;

            }
        }


        // The integer overload of Random.Range excludes its upper bound, so with FAST_1_Master's
        // 10 sets this yields 0 to 9.
        setNumber = UnityEngine.Random.Range(0, currentSuperSet.Count);
        currentSet = currentSuperSet[setNumber];

        // Stored for the AI side; nothing else in this class reads it.
        this.OTW = OTW;

        ObtariaUtils.Log("Bolwer type and Delivery Side set, SuperSet Count " + currentSuperSet.Count + "  " + type + "  " + OTW);
    }

    /// <summary>
    /// Returns the next delivery number for ballNumber. In career mode it follows a fixed six-entry
    /// sequence, and otherwise it draws at random from currentSet.
    /// </summary>
    public int getNextDelivery(int ballNumber)
    {
        // Career level 1 always plays the scripted sequence, whatever the overs count.
        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE && fullGameManager.gameLevel.levelNumber == 1) {
            List<int> deliverySequenceForTutorialLevel = null;
            // Here the bowler is tested against "F", while setDeliveryType keys on "LS" and "OS";
            // every non-"F" bowler gets the second list.
            if (fullGameManager.currentBowler == "F")
            {
                deliverySequenceForTutorialLevel = new List<int>()
                {
                    170, 170, 169, 59, 154, 253
                };
            }
            else
            {
                deliverySequenceForTutorialLevel = new List<int>()
                {
                    120, 211, 305, 119, 107, 209
                };
            }
            // ballNumber indexes a six-entry list, so it must be 0 to 5; any other value makes the
            // list indexer throw ArgumentOutOfRangeException.
            selectedDeliveryNumber = deliverySequenceForTutorialLevel[ballNumber];
        }
        else if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE && fullGameManager.oversCompleted <= 3)
        {
            List<int> deliverySequenceForTutorialLevel = null;
            if(fullGameManager.currentBowler == "F")
            {
                deliverySequenceForTutorialLevel = new List<int>()
                {
                    170, 170, 169, 59, 154, 253
                };
            }
            else
            {
                deliverySequenceForTutorialLevel = new List<int>()
                {
                    120, 211, 209, 305, 119, 107
                };
            }
            selectedDeliveryNumber = deliverySequenceForTutorialLevel[ballNumber];
        }
        else {
            // Rejection loop: it draws again until the value differs from the previous return. A
            // set must therefore hold at least two different values in slots 1 to 6 for the loop
            // to finish.
            do
            {
                // Range(1, 7) on ints gives 1 to 6, which skips the level tag in slot 0. For
                // FAST_5_Set_42 after a 551, only 552 (two slots) or 253 (one slot) can end the
                // loop.
                selectedDeliveryNumber = currentSet[UnityEngine.Random.Range(1, 7)];
            } while (selectedDeliveryNumber == lastDeliveryNumber);
        }
        // Recorded on scripted and random paths alike, so a scripted final ball also blocks that
        // number from the first random pick.
        lastDeliveryNumber = selectedDeliveryNumber;
       
        return selectedDeliveryNumber;

    }

    /// <summary>
    /// Runs when Unity loads the component, which publishes it before any Init call from the
    /// manager.
    /// </summary>
    private void Awake()
    {

        instance = this;

    }

/// <summary>
/// Groups the declared sets into master lists. Sizes are FAST 2, 10, 4, 11, 13, 6; LS 1, 9, 8, 7,
/// 4, 5; OS 1, 9, 7, 6, 4, 7. A new set is only ever chosen once it is added to a list here.
/// </summary>
private void SetupAllDeliveries()
{
    FAST_0_Master = new List<List<int>>
    {
        FAST_0_Set_1,
        FAST_0_Set_2
    };

    FAST_1_Master = new List<List<int>>
    {
        FAST_1_Set_3,
        FAST_1_Set_4,
        FAST_1_Set_5,
        FAST_1_Set_6,
        FAST_1_Set_7,
        FAST_1_Set_8,
        FAST_1_Set_9,
        FAST_1_Set_10,
        FAST_1_Set_11,
        FAST_1_Set_12
    };

    FAST_2_Master = new List<List<int>>
    {
        FAST_2_Set_13,
        FAST_2_Set_14,
        FAST_2_Set_15,
        FAST_2_Set_16
    };

    FAST_3_Master = new List<List<int>>
    {
        FAST_3_Set_17,
        FAST_3_Set_18,
        FAST_3_Set_19,
        FAST_3_Set_20,
        FAST_3_Set_21,
        FAST_3_Set_22,
        FAST_3_Set_23,
        FAST_3_Set_24,
        FAST_3_Set_25,
        FAST_3_Set_26,
        FAST_3_Set_27
    };

    FAST_4_Master = new List<List<int>>
    {
        FAST_4_Set_28,
        FAST_4_Set_29,
        FAST_4_Set_30,
        FAST_4_Set_31,
        FAST_4_Set_32,
        FAST_4_Set_33,
        FAST_4_Set_34,
        FAST_4_Set_35,
        FAST_4_Set_36,
        FAST_4_Set_37,
        FAST_4_Set_38,
        FAST_4_Set_39,
        FAST_4_Set_40
    };

    FAST_5_Master = new List<List<int>>
    {
        FAST_5_Set_41,
        FAST_5_Set_42,
        FAST_5_Set_43,
        FAST_5_Set_44,
        FAST_5_Set_45,
        FAST_5_Set_46
    };

    LS_0_Master = new List<List<int>>
    {
        LS_0_Set_47
    };

    LS_1_Master = new List<List<int>>
    {
        LS_1_Set_48,
        LS_1_Set_49,
        LS_1_Set_50,
        LS_1_Set_51,
        LS_1_Set_52,
        LS_1_Set_53,
        LS_1_Set_54,
        LS_1_Set_55,
        LS_1_Set_56
    };

    LS_2_Master = new List<List<int>>
    {
        LS_2_Set_57,
        LS_2_Set_58,
        LS_2_Set_59,
        LS_2_Set_60,
        LS_2_Set_61,
        LS_2_Set_62,
        LS_2_Set_63,
        LS_2_Set_64
    };

    LS_3_Master = new List<List<int>>
    {
        LS_3_Set_65,
        LS_3_Set_66,
        LS_3_Set_67,
        LS_3_Set_68,
        LS_3_Set_69,
        LS_3_Set_70,
        LS_3_Set_71
    };

    LS_4_Master = new List<List<int>>
    {
        LS_4_Set_72,
        LS_4_Set_73,
        LS_4_Set_74,
        LS_4_Set_75
    };

    LS_5_Master = new List<List<int>>
    {
        LS_5_Set_76,
        LS_5_Set_77,
        LS_5_Set_78,
        LS_5_Set_79,
        LS_5_Set_80
    };

    OS_0_Master = new List<List<int>>
    {
        OS_0_Set_81
    };

    OS_1_Master = new List<List<int>>
    {
        OS_1_Set_82,
        OS_1_Set_83,
        OS_1_Set_84,
        OS_1_Set_85,
        OS_1_Set_86,
        OS_1_Set_87,
        OS_1_Set_88,
        OS_1_Set_89,
        OS_1_Set_90
    };

    OS_2_Master = new List<List<int>>
    {
        OS_2_Set_91,
        OS_2_Set_92,
        OS_2_Set_93,
        OS_2_Set_94,
        OS_2_Set_95,
        OS_2_Set_96,
        OS_2_Set_97
    };

    OS_3_Master = new List<List<int>>
    {
        OS_3_Set_98,
        OS_3_Set_99,
        OS_3_Set_100,
        OS_3_Set_101,
        OS_3_Set_102,
        OS_3_Set_103
    };

    OS_4_Master = new List<List<int>>
    {
        OS_4_Set_104,
        OS_4_Set_105,
        OS_4_Set_106,
        OS_4_Set_107
    };

    OS_5_Master = new List<List<int>>
    {
        OS_5_Set_108,
        OS_5_Set_109,
        OS_5_Set_110,
        OS_5_Set_111,
        OS_5_Set_112,
        OS_5_Set_113,
        OS_5_Set_114
    };
}

    /// <summary>
    /// Maps progress to a level 0 to 5 in three ways: by chase progress in Champions Trophy, by
    /// team runs in career mode, and otherwise by game level number.
    /// </summary>
    private int getLevel(int playerRuns)
    {
        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CHAMPIONS_TROPHY)
        {
            // Float division of runs by target. For example, 60 of 100 gives 0.6, the middle band,
            // which returns 2 with chance 0.7 and 3 otherwise. If targetToChase is 0 the result is
            // infinity or NaN, neither passes the <= tests, and the top band applies.
            float chasePercentage = (float)fullGameManager.teamRuns / fullGameManager.targetToChase;
            if (chasePercentage <= 0.5f)
                return UnityEngine.Random.value < 0.7f ? 0 : 1;
            else if (chasePercentage <= 0.8f)
                return UnityEngine.Random.value < 0.7f ? 2 : 3;
            else
                return UnityEngine.Random.value < 0.7f ? 4 : 5;
        }
        // Career bands on team runs: up to 60 gives 0, 61 to 90 gives 1, 91 to 120 gives 2, and
        // 121 to 230 gives 4. Above 230 the result is 4 or 5 at even odds, so career mode never
        // returns 3.
        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE)
        {
            if (fullGameManager.teamRuns <= 60)
            {
                return 0;
            }
            else if (fullGameManager.teamRuns <= 90)
            {
                return 1;
            }
            else if (fullGameManager.teamRuns <= 120)
            {
                return 2;
            }
            else if (fullGameManager.teamRuns <= 210)
            {
                // The 121 to 210 and 211 to 230 bands both return 4.
                return 4;
            }
            else if (fullGameManager.teamRuns <= 230)
            {
                return 4;
            }
            else {
                return UnityEngine.Random.value < 0.5f ? 4 : 5;
            }
        }

        // All other modes use game level number: up to 4 gives 0, up to the configured switch
        // level gives 1, up to 20 gives 2, up to 30 gives 3, up to 40 gives 4, and anything higher
        // gives 5. The tests run in order, so the first bound that holds wins.
        if (fullGameManager.gameLevel.levelNumber <= 4)
        {
            return 0;
        }
        else if (fullGameManager.gameLevel.levelNumber <= ObtariaConfig.LEVEL_NUMBER_TO_SWITCH_TO_FASTER_BOWLER)
        {
            return 1;
        }
        else if (fullGameManager.gameLevel.levelNumber <= 20)
        {
            return 2;
        }
        else if (fullGameManager.gameLevel.levelNumber <= 30)
        {
            return 3;
        }
        else if (fullGameManager.gameLevel.levelNumber <= 40)
        {
            return 4;
        }
        else
        {
            return 5;
        }
    }
}
