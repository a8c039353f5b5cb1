/*
 * Keeps a string-keyed table of BattingShotsStruct records, plus two small timing helpers. The
 * constructor fills the table once through addShotsToDictionary. The public field and
 * GetShotAllocationDictionary both hand out that same Dictionary instance, so a change made
 * through either is seen by every other holder of this BatsmanCore. GetElapsedTime measures a
 * normalized delivery time against one of two fixed thresholds, chosen by the spin flag, and
 * scales the gap by a length. GetAnimationClipSpeed divides a constant by a time value and clamps
 * the quotient. Neither helper reads or writes the table, so they can be called in any order,
 * before or after table lookups.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has no base class, so it is created with new rather than attached as a component. Each instance
/// builds and owns a separate table, so every new BatsmanCore repeats all 275 Add calls below.
/// Nothing here is static, which means two instances never share table edits. A caller that needs
/// shared edits has to pass one instance around.
/// </summary>
public class BatsmanCore
{
    /// <summary>
    /// Starts as null and is replaced with the filled table before the constructor returns, so it
    /// is non-null on any constructed object unless a caller assigns to it later. Because the field
    /// is public and writable, assigning null here makes GetShotAllocationDictionary return null as
    /// well. Assigning another dictionary makes that getter return the new one.
    /// </summary>
    public Dictionary<string, BattingShotsStruct> shotAllocationDict = null;

    /// <summary>
    /// Builds the table eagerly, so lookups work as soon as construction finishes. If any Add call
    /// inside addShotsToDictionary throws, for instance on a repeated key, the exception leaves the
    /// constructor and no object is produced.
    /// </summary>
    public BatsmanCore()
    {
        addShotsToDictionary();
    }

    /// <summary>
    /// Returns deliveryLength multiplied by the gap between a fixed threshold and
    /// deliveryNormalizedTime, with the threshold picked by spinBowler. The result is positive
    /// while the normalized time is below the threshold and zero at it. Past the threshold it turns
    /// negative, since nothing here clamps or checks the inputs. A deliveryLength of zero always
    /// gives zero.
    /// </summary>
    public float GetElapsedTime(bool spinBowler, float deliveryNormalizedTime, float deliveryLength)
    {
        // Spin branch example: deliveryNormalizedTime 0.5 and deliveryLength 2 give (0.714285731 -
        // 0.5) * 2, about 0.4286. A normalized time of 0.8 with the same length gives about
        // -0.1714.
        if (spinBowler)
            return (0.714285731f - deliveryNormalizedTime) * deliveryLength;

        // Non-spin branch example: deliveryNormalizedTime 0.3 and deliveryLength 2 give (0.55 -
        // 0.3) * 2 = 0.5. At 0.6 the result is -0.1. The spin threshold is larger, so the same
        // inputs give a larger value on the spin branch, by 0.164285731 times the length.
        return (0.55f - deliveryNormalizedTime) * deliveryLength;
    }

    /// <summary>
    /// Divides the constant 0.625 by timeLeft and clamps the quotient to the range from lowerLimit
    /// to upperLimit, using Unity's Mathf.Clamp. Smaller timeLeft values give larger speeds. A
    /// timeLeft of exactly 0.625 gives 1 before clamping.
    /// </summary>
    public float GetAnimationClipSpeed(float timeLeft, float lowerLimit, float upperLimit)
    {
        // Worked values with limits 0.5 and 2: timeLeft 0.5 gives 1.25, which is kept. A timeLeft
        // of 0.25 gives 2.5, clamped to 2, and 2 gives 0.3125, raised to 0.5. A float timeLeft of
        // zero divides to positive infinity, which clamps to upperLimit, so there is no exception.
        // A negative timeLeft, such as one GetElapsedTime returns past its threshold, gives a
        // negative quotient that clamps to lowerLimit. Chained example: non-spin 0.3 and length 2
        // give 0.5, then 1.25.
        return Mathf.Clamp(0.625f / timeLeft, lowerLimit, upperLimit);
    }

    /// <summary>
    /// Returns the stored reference itself, not a copy. Adding, removing or replacing entries
    /// through the returned dictionary changes the table for every caller of this instance. The
    /// result is null only if the public field was set to null.
    /// </summary>
    public Dictionary<string, BattingShotsStruct> GetShotAllocationDictionary()
    {
        return shotAllocationDict;
    }

    /// <summary>
    /// Private and called only from the constructor in this class. Each call allocates a fresh
    /// dictionary, so the table can only hold the entries written below. Any new row must use a key
    /// not yet added, because a repeated key makes Add throw ArgumentException and stops
    /// construction.
    /// </summary>
    void addShotsToDictionary()
    {
        // Uses the default string comparer, so lookups must match the key text exactly. For
        // example, "5" finds an entry but "05" or " 5" do not. An integer id has to be turned into
        // its plain decimal string first.
        shotAllocationDict = new Dictionary<string, BattingShotsStruct>();
        // Each row passes sixteen integers and then a string to BattingShotsStruct. In every row
        // of this table the string is either "off" or "on", and the three integers just before it
        // are each 1, 2 or 3. This first block adds keys "1" through "33" with no gaps, 33
        // entries. Several keys share one argument list; "1", "4" and "12" are identical. They
        // still become separate dictionary values, so changing one key's row does not change the
        // others.
        shotAllocationDict.Add("1", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 4, 3, 3, 3, "off"));
        shotAllocationDict.Add("2", new BattingShotsStruct(48, 48, 73, 30, 30, 3, 63, 3, 59, 78, 66, 52, 52, 1, 1, 3, "on"));
        shotAllocationDict.Add("3", new BattingShotsStruct(48, 48, 73, 30, 30, 38, 38, 15, 15, 78, 66, 52, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("4", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 4, 3, 3, 3, "off"));
        shotAllocationDict.Add("5", new BattingShotsStruct(48, 48, 73, 30, 30, 38, 38, 15, 15, 78, 66, 52, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("6", new BattingShotsStruct(2, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("7", new BattingShotsStruct(48, 48, 73, 30, 30, 3, 63, 3, 59, 78, 66, 52, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("8", new BattingShotsStruct(12, 18, 48, 1, 13, 3, 47, 47, 32, 32, 64, 47, 3, 3, 2, 3, "off"));
        shotAllocationDict.Add("9", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 63, 3, 3, 3, "off"));
        shotAllocationDict.Add("10", new BattingShotsStruct(48, 48, 73, 30, 30, 38, 38, 15, 15, 78, 66, 52, 43, 1, 3, 3, "on"));
        shotAllocationDict.Add("11", new BattingShotsStruct(48, 48, 73, 30, 30, 63, 3, 63, 59, 78, 66, 73, 43, 3, 3, 3, "on"));
        shotAllocationDict.Add("12", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 4, 3, 3, 3, "off"));
        shotAllocationDict.Add("13", new BattingShotsStruct(43, 43, 43, 30, 30, 41, 4, 44, 16, 16, 69, 26, 43, 3, 3, 1, "on"));
        shotAllocationDict.Add("14", new BattingShotsStruct(2, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("15", new BattingShotsStruct(48, 48, 73, 30, 30, 63, 3, 63, 59, 78, 66, 52, 52, 1, 1, 3, "on"));
        shotAllocationDict.Add("16", new BattingShotsStruct(12, 48, 48, 1, 13, 3, 47, 47, 32, 32, 64, 31, 31, 2, 2, 3, "off"));
        shotAllocationDict.Add("17", new BattingShotsStruct(2, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("18", new BattingShotsStruct(48, 48, 73, 30, 30, 3, 63, 3, 59, 78, 66, 52, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("19", new BattingShotsStruct(43, 43, 43, 30, 30, 42, 4, 44, 16, 16, 69, 26, 43, 3, 3, 1, "on"));
        // Key "20" is the only row in this block that begins with 93, 93. The same argument list
        // appears again under "120" and "520", so an edit meant to apply to all three must be made
        // in three places.
        shotAllocationDict.Add("20", new BattingShotsStruct(93, 93, 2, 2, 96, 3, 3, 3, 47, 32, 65, 29, 3, 3, 2, 3, "off"));
        // From key "21" onward most rows in this block begin with 6. These rows reuse three
        // argument lists that end with "on" or "off", and they differ only in the three small
        // integers before the string.
        shotAllocationDict.Add("21", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 2, 1, "on"));
        shotAllocationDict.Add("22", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("23", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("24", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("25", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("26", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("27", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("28", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 1, 1, "on"));
        shotAllocationDict.Add("29", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("30", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 2, 1, "on"));
        shotAllocationDict.Add("31", new BattingShotsStruct(43, 43, 43, 30, 30, 41, 4, 44, 16, 16, 69, 26, 43, 3, 3, 1, "on"));
        shotAllocationDict.Add("32", new BattingShotsStruct(73, 73, 73, 30, 30, 63, 3, 63, 59, 78, 66, 52, 52, 1, 2, 3, "on"));
        shotAllocationDict.Add("33", new BattingShotsStruct(73, 73, 73, 30, 30, 3, 63, 3, 59, 78, 66, 52, 52, 1, 1, 3, "on"));

        // Keys jump from "33" to "51", so lookups for "34" through "50" find nothing. This block
        // adds "51" through "76" with no gaps, 26 entries. Several rows repeat exactly: "56", "62"
        // and "75" share one list, and "52" and "65" share another.
        shotAllocationDict.Add("51", new BattingShotsStruct(12, 1, 45, 13, 13, 3, 3, 54, 54, 54, 64, 31, 4, 3, 3, 3, "off"));
        shotAllocationDict.Add("52", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("53", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 39, 39, 21, 21, 68, 28, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("54", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 30, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("55", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 43, 1, 1, 1, "on"));
        shotAllocationDict.Add("56", new BattingShotsStruct(93, 2, 14, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("57", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 56, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("58", new BattingShotsStruct(36, 36, 36, 36, 36, 9, 9, 9, 17, 17, 67, 28, 28, 3, 3, 3, "on"));
        shotAllocationDict.Add("59", new BattingShotsStruct(34, 34, 34, 34, 34, 10, 10, 22, 22, 22, 70, 34, 34, 1, 1, 3, "on"));
        shotAllocationDict.Add("60", new BattingShotsStruct(11, 58, 58, 23, 23, 33, 33, 37, 37, 37, 77, 37, 33, 3, 3, 3, "off"));
        shotAllocationDict.Add("61", new BattingShotsStruct(94, 7, 94, 51, 51, 57, 57, 57, 57, 57, 62, 57, 57, 3, 3, 3, "off"));
        shotAllocationDict.Add("62", new BattingShotsStruct(93, 2, 14, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("63", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 30, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("64", new BattingShotsStruct(12, 1, 45, 13, 13, 3, 3, 54, 54, 54, 64, 31, 4, 2, 2, 2, "off"));
        shotAllocationDict.Add("65", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("66", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 39, 39, 21, 21, 68, 74, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("67", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 3, 15, 78, 66, 30, 52, 1, 2, 3, "on"));
        shotAllocationDict.Add("68", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 26, 1, 1, 1, "on"));
        shotAllocationDict.Add("69", new BattingShotsStruct(93, 2, 2, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("70", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("71", new BattingShotsStruct(36, 36, 36, 36, 36, 9, 9, 9, 17, 17, 67, 28, 28, 3, 3, 3, "on"));
        shotAllocationDict.Add("72", new BattingShotsStruct(34, 34, 34, 34, 34, 10, 10, 22, 22, 22, 70, 34, 34, 1, 1, 3, "on"));
        shotAllocationDict.Add("73", new BattingShotsStruct(11, 58, 58, 23, 23, 33, 33, 24, 24, 24, 77, 24, 33, 3, 3, 3, "off"));
        shotAllocationDict.Add("74", new BattingShotsStruct(7, 94, 94, 51, 51, 57, 57, 57, 57, 57, 62, 57, 57, 3, 3, 3, "off"));
        shotAllocationDict.Add("75", new BattingShotsStruct(93, 2, 14, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("76", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 15, 15, 78, 66, 30, 52, 2, 2, 3, "on"));

        // Adds "101" through "133", 33 entries, the same key count as the first block. Some rows
        // copy a first-block row exactly, as "101" does "9". Others change only the leading
        // integers, as "102" starts 73, 73, 73 where "2" starts 48, 48, 73. An edit to one block
        // is therefore not mirrored in the other.
        shotAllocationDict.Add("101", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 63, 3, 3, 3, "off"));
        shotAllocationDict.Add("102", new BattingShotsStruct(73, 73, 73, 30, 30, 3, 63, 3, 59, 78, 66, 30, 52, 1, 1, 3, "on"));
        shotAllocationDict.Add("103", new BattingShotsStruct(73, 73, 73, 30, 30, 38, 38, 15, 15, 78, 66, 30, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("104", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 4, 3, 3, 3, "off"));
        shotAllocationDict.Add("105", new BattingShotsStruct(73, 73, 73, 30, 30, 38, 38, 15, 15, 78, 66, 30, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("106", new BattingShotsStruct(2, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("107", new BattingShotsStruct(73, 73, 73, 30, 30, 3, 63, 3, 15, 78, 66, 30, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("108", new BattingShotsStruct(12, 48, 48, 1, 13, 3, 47, 47, 32, 32, 64, 47, 31, 3, 2, 3, "off"));
        shotAllocationDict.Add("109", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 4, 3, 3, 3, "off"));
        shotAllocationDict.Add("110", new BattingShotsStruct(73, 73, 73, 30, 30, 38, 38, 15, 15, 78, 66, 30, 43, 1, 3, 3, "on"));
        shotAllocationDict.Add("111", new BattingShotsStruct(73, 73, 73, 30, 30, 3, 63, 3, 59, 78, 66, 73, 43, 3, 3, 3, "on"));
        shotAllocationDict.Add("112", new BattingShotsStruct(12, 48, 48, 1, 13, 3, 47, 47, 32, 32, 64, 31, 4, 3, 3, 3, "off"));
        shotAllocationDict.Add("113", new BattingShotsStruct(43, 43, 43, 30, 30, 41, 4, 44, 16, 16, 69, 26, 43, 3, 3, 1, "on"));
        shotAllocationDict.Add("114", new BattingShotsStruct(2, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("115", new BattingShotsStruct(73, 73, 73, 30, 30, 63, 4, 78, 59, 78, 66, 30, 52, 1, 1, 3, "on"));
        shotAllocationDict.Add("116", new BattingShotsStruct(12, 48, 48, 1, 13, 3, 47, 47, 32, 32, 64, 31, 3, 3, 2, 3, "off"));
        shotAllocationDict.Add("117", new BattingShotsStruct(2, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("118", new BattingShotsStruct(73, 73, 73, 30, 30, 3, 63, 3, 59, 78, 66, 30, 43, 1, 3, 3, "on"));
        shotAllocationDict.Add("119", new BattingShotsStruct(43, 43, 43, 30, 30, 42, 4, 44, 16, 16, 69, 26, 43, 3, 3, 1, "on"));
        // Key "120" repeats the argument list of key "20" exactly, one of the few rows in this
        // block to start with 93.
        shotAllocationDict.Add("120", new BattingShotsStruct(93, 93, 2, 2, 96, 3, 3, 3, 47, 32, 65, 29, 3, 3, 2, 3, "off"));
        shotAllocationDict.Add("121", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("122", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("123", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("124", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("125", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("126", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("127", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("128", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("129", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("130", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("131", new BattingShotsStruct(43, 43, 43, 30, 30, 41, 4, 44, 16, 16, 69, 26, 43, 3, 3, 1, "on"));
        shotAllocationDict.Add("132", new BattingShotsStruct(73, 73, 73, 30, 30, 63, 3, 63, 59, 78, 66, 30, 52, 1, 1, 3, "on"));
        shotAllocationDict.Add("133", new BattingShotsStruct(73, 73, 73, 30, 30, 3, 4, 78, 59, 78, 66, 30, 52, 1, 1, 3, "on"));

        // Adds "151" through "176", 26 entries, the same count and key offsets as the "51" to "76"
        // block. The two blocks are not identical. For example, "152" passes 40, 40 where "52"
        // passes 76, 76, and "154" ends its integers with 3, 3, 3 where "54" has 2, 2, 3.
        shotAllocationDict.Add("151", new BattingShotsStruct(12, 1, 45, 45, 13, 3, 3, 54, 54, 54, 64, 31, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("152", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("153", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 39, 39, 21, 21, 68, 28, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("154", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 30, 52, 3, 3, 3, "on"));
        shotAllocationDict.Add("155", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 26, 1, 1, 1, "on"));
        shotAllocationDict.Add("156", new BattingShotsStruct(93, 2, 2, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("157", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("158", new BattingShotsStruct(36, 36, 36, 36, 36, 9, 9, 9, 17, 17, 67, 28, 28, 3, 3, 3, "on"));
        shotAllocationDict.Add("159", new BattingShotsStruct(34, 34, 34, 34, 34, 10, 10, 22, 22, 22, 70, 34, 34, 1, 1, 3, "on"));
        shotAllocationDict.Add("160", new BattingShotsStruct(11, 58, 58, 23, 23, 33, 33, 37, 37, 37, 77, 37, 33, 3, 3, 3, "off"));
        shotAllocationDict.Add("161", new BattingShotsStruct(94, 7, 94, 51, 51, 57, 57, 57, 57, 57, 62, 57, 57, 3, 3, 3, "off"));
        shotAllocationDict.Add("162", new BattingShotsStruct(93, 2, 14, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("163", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 30, 52, 3, 3, 3, "on"));
        shotAllocationDict.Add("164", new BattingShotsStruct(12, 1, 45, 45, 13, 3, 3, 54, 54, 54, 64, 31, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("165", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("166", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 39, 39, 21, 21, 68, 74, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("167", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 30, 52, 3, 3, 3, "on"));
        shotAllocationDict.Add("168", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 26, 1, 1, 1, "on"));
        shotAllocationDict.Add("169", new BattingShotsStruct(93, 2, 46, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("170", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("171", new BattingShotsStruct(36, 36, 36, 36, 36, 9, 9, 9, 17, 17, 67, 28, 28, 3, 3, 3, "on"));
        shotAllocationDict.Add("172", new BattingShotsStruct(34, 34, 34, 34, 34, 10, 10, 22, 22, 22, 70, 34, 34, 1, 1, 3, "on"));
        shotAllocationDict.Add("173", new BattingShotsStruct(11, 58, 58, 23, 23, 33, 33, 24, 24, 24, 77, 24, 33, 3, 3, 3, "off"));
        shotAllocationDict.Add("174", new BattingShotsStruct(7, 94, 94, 51, 51, 57, 57, 57, 57, 57, 62, 57, 57, 3, 3, 3, "off"));
        shotAllocationDict.Add("175", new BattingShotsStruct(93, 2, 14, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("176", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 15, 15, 78, 66, 30, 52, 3, 3, 3, "on"));


        // Adds "201" through "223", 23 entries, so "224" to "250" are absent. This block repeats
        // one "off" list for "214", "217", "218" and "222". It repeats one "on" list for "206",
        // "208" and "213".
        shotAllocationDict.Add("201", new BattingShotsStruct(73, 73, 73, 30, 30, 3, 63, 3, 59, 78, 66, 30, 52, 1, 2, 3, "on"));
        shotAllocationDict.Add("202", new BattingShotsStruct(52, 48, 48, 48, 13, 3, 47, 47, 32, 32, 64, 47, 63, 3, 3, 3, "off"));
        shotAllocationDict.Add("203", new BattingShotsStruct(73, 73, 73, 30, 30, 63, 3, 63, 59, 78, 66, 30, 52, 1, 1, 3, "on"));
        shotAllocationDict.Add("204", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 28, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("205", new BattingShotsStruct(93, 2, 49, 14, 96, 3, 47, 47, 32, 32, 65, 56, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("206", new BattingShotsStruct(73, 73, 73, 30, 30, 38, 38, 15, 15, 78, 66, 30, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("207", new BattingShotsStruct(52, 48, 48, 48, 13, 3, 47, 47, 32, 32, 64, 31, 4, 3, 3, 3, "off"));
        shotAllocationDict.Add("208", new BattingShotsStruct(73, 73, 73, 30, 30, 38, 38, 15, 15, 78, 66, 30, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("209", new BattingShotsStruct(93, 2, 49, 14, 96, 3, 47, 47, 32, 32, 65, 56, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("210", new BattingShotsStruct(12, 48, 48, 48, 13, 3, 47, 47, 32, 32, 64, 31, 63, 3, 3, 3, "off"));
        shotAllocationDict.Add("211", new BattingShotsStruct(52, 48, 48, 1, 13, 3, 47, 47, 32, 32, 64, 31, 3, 2, 2, 3, "off"));
        shotAllocationDict.Add("212", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("213", new BattingShotsStruct(73, 73, 73, 30, 30, 38, 38, 15, 15, 78, 66, 30, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("214", new BattingShotsStruct(27, 27, 8, 8, 50, 5, 5, 55, 55, 55, 72, 25, 60, 3, 3, 3, "off"));
        shotAllocationDict.Add("215", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 28, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("216", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("217", new BattingShotsStruct(27, 27, 8, 8, 50, 5, 5, 55, 55, 55, 72, 25, 60, 3, 3, 3, "off"));
        shotAllocationDict.Add("218", new BattingShotsStruct(27, 27, 8, 8, 50, 5, 5, 55, 55, 55, 72, 25, 60, 3, 3, 3, "off"));
        shotAllocationDict.Add("219", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("220", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("221", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("222", new BattingShotsStruct(27, 27, 8, 8, 50, 5, 5, 55, 55, 55, 72, 25, 60, 3, 3, 3, "off"));
        shotAllocationDict.Add("223", new BattingShotsStruct(52, 48, 48, 1, 13, 3, 47, 47, 32, 32, 64, 31, 3, 2, 2, 3, "off"));

        // Adds "251" through "276", 26 entries, following the same 26-key layout as the "51" and
        // "151" blocks with its own argument values. For instance, "253" and "266" pass 18, 18, 18
        // where the matching rows in those blocks pass 74, 74, 74.
        shotAllocationDict.Add("251", new BattingShotsStruct(12, 1, 45, 45, 13, 3, 3, 54, 54, 54, 64, 31, 63, 3, 3, 3, "off"));
        shotAllocationDict.Add("252", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("253", new BattingShotsStruct(6, 6, 18, 18, 18, 5, 39, 39, 21, 21, 68, 28, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("254", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 30, 52, 2, 2, 1, "on"));
        shotAllocationDict.Add("255", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 26, 1, 1, 1, "on"));
        shotAllocationDict.Add("256", new BattingShotsStruct(93, 2, 2, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("257", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("258", new BattingShotsStruct(36, 36, 36, 36, 36, 9, 9, 9, 17, 17, 67, 28, 28, 3, 3, 3, "on"));
        shotAllocationDict.Add("259", new BattingShotsStruct(34, 34, 34, 34, 34, 10, 10, 22, 22, 22, 70, 34, 34, 1, 1, 3, "on"));
        shotAllocationDict.Add("260", new BattingShotsStruct(11, 58, 58, 23, 23, 33, 33, 37, 37, 37, 77, 37, 33, 3, 3, 3, "off"));
        shotAllocationDict.Add("261", new BattingShotsStruct(94, 7, 94, 51, 51, 57, 57, 57, 57, 57, 62, 57, 57, 3, 3, 3, "off"));
        shotAllocationDict.Add("262", new BattingShotsStruct(93, 2, 14, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("263", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 30, 52, 2, 2, 1, "on"));
        shotAllocationDict.Add("264", new BattingShotsStruct(12, 1, 45, 45, 13, 3, 3, 54, 54, 54, 64, 31, 4, 3, 3, 2, "off"));
        shotAllocationDict.Add("265", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("266", new BattingShotsStruct(6, 6, 18, 18, 18, 5, 39, 39, 21, 21, 68, 28, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("267", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 30, 52, 1, 1, 1, "on"));
        shotAllocationDict.Add("268", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 26, 1, 1, 1, "on"));
        shotAllocationDict.Add("269", new BattingShotsStruct(93, 2, 2, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("270", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("271", new BattingShotsStruct(36, 36, 36, 36, 36, 9, 9, 9, 17, 17, 67, 28, 36, 3, 3, 3, "on"));
        shotAllocationDict.Add("272", new BattingShotsStruct(34, 34, 34, 34, 34, 10, 10, 22, 22, 22, 70, 34, 34, 1, 1, 3, "on"));
        shotAllocationDict.Add("273", new BattingShotsStruct(11, 58, 58, 23, 23, 33, 33, 24, 24, 24, 77, 24, 33, 3, 3, 3, "off"));
        shotAllocationDict.Add("274", new BattingShotsStruct(7, 94, 94, 51, 51, 57, 57, 57, 57, 57, 62, 57, 57, 3, 3, 3, "off"));
        shotAllocationDict.Add("275", new BattingShotsStruct(93, 2, 14, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("276", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 15, 15, 78, 66, 30, 52, 2, 2, 1, "on"));



        // Starts the largest block, which runs from "301" to "340". Many rows here repeat a few
        // argument lists. One example is the "off" list shared by "302", "311", "321", "327",
        // "328", "337", "338" and "340".
        shotAllocationDict.Add("301", new BattingShotsStruct(12, 18, 48, 1, 13, 3, 47, 47, 32, 32, 64, 31, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("302", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("303", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 74, 28, 2, 3, 1, "on"));
        shotAllocationDict.Add("304", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("305", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 26, 1, 1, 1, "on"));
        shotAllocationDict.Add("306", new BattingShotsStruct(49, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("307", new BattingShotsStruct(27, 27, 8, 8, 50, 5, 5, 55, 55, 55, 72, 25, 60, 3, 3, 3, "off"));
        shotAllocationDict.Add("308", new BattingShotsStruct(49, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("309", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("310", new BattingShotsStruct(12, 18, 48, 1, 13, 3, 47, 47, 32, 32, 64, 31, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("311", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("312", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 74, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("313", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("314", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 26, 1, 1, 1, "on"));
        shotAllocationDict.Add("315", new BattingShotsStruct(93, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("316", new BattingShotsStruct(27, 27, 8, 8, 50, 5, 5, 55, 55, 55, 72, 25, 60, 3, 3, 3, "off"));
        // Key "317" is not added, so this row for "318" follows "316" directly. A lookup of "317"
        // through the indexer throws KeyNotFoundException, and TryGetValue returns false. The
        // block holds 39 entries in total.
        shotAllocationDict.Add("318", new BattingShotsStruct(49, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("319", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 1, 2, 3, "on"));
        shotAllocationDict.Add("320", new BattingShotsStruct(12, 18, 48, 1, 13, 3, 47, 47, 32, 32, 64, 31, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("321", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("322", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 74, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("323", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("324", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 26, 1, 1, 1, "on"));
        shotAllocationDict.Add("325", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 1, 2, 3, "on"));
        shotAllocationDict.Add("326", new BattingShotsStruct(27, 27, 8, 8, 50, 5, 5, 55, 55, 55, 72, 25, 60, 3, 3, 3, "off"));
        shotAllocationDict.Add("327", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("328", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("329", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 74, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("330", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("331", new BattingShotsStruct(12, 18, 48, 1, 13, 3, 47, 47, 32, 32, 64, 31, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("332", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        // Key "333" differs from "324" only in its thirteenth integer, 52 instead of 26.
        shotAllocationDict.Add("333", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 52, 1, 1, 1, "on"));
        shotAllocationDict.Add("334", new BattingShotsStruct(93, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("335", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("336", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 74, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("337", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("338", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("339", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 74, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("340", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));

        // Adds "351" through "366", 16 entries. The first four keys, "351" to "354", pass exactly
        // the same arguments. They are the only rows in this table that begin with 53, 53, 53.
        // Keys "367" to "450" are absent, so the next block starts at "451".
        shotAllocationDict.Add("351", new BattingShotsStruct(53, 53, 53, 51, 51, 57, 57, 57, 57, 57, 62, 57, 57, 3, 3, 3, "off"));
        shotAllocationDict.Add("352", new BattingShotsStruct(53, 53, 53, 51, 51, 57, 57, 57, 57, 57, 62, 57, 57, 3, 3, 3, "off"));
        shotAllocationDict.Add("353", new BattingShotsStruct(53, 53, 53, 51, 51, 57, 57, 57, 57, 57, 62, 57, 57, 3, 3, 3, "off"));
        shotAllocationDict.Add("354", new BattingShotsStruct(53, 53, 53, 51, 51, 57, 57, 57, 57, 57, 62, 57, 57, 3, 3, 3, "off"));
        shotAllocationDict.Add("355", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("356", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("357", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("358", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 74, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("359", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("360", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("361", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 28, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("362", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("363", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("364", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 28, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("365", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("366", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));

        // Adds "451" through "476", 26 entries, again using the 26-key layout seen from "51". Its
        // first row passes 73, 73 in third and fourth place, where "251" passes 45, 45. The fifth
        // rows differ too: "455" has 42 in sixth place, and "255" has 41.
        shotAllocationDict.Add("451", new BattingShotsStruct(12, 1, 73, 73, 13, 3, 3, 54, 54, 54, 64, 63, 63, 3, 3, 3, "off"));
        shotAllocationDict.Add("452", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("453", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 28, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("454", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("455", new BattingShotsStruct(26, 26, 26, 26, 26, 42, 44, 44, 16, 16, 69, 26, 52, 2, 2, 1, "on"));
        shotAllocationDict.Add("456", new BattingShotsStruct(93, 2, 2, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("457", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("458", new BattingShotsStruct(36, 36, 36, 36, 36, 9, 9, 9, 17, 17, 67, 28, 28, 3, 3, 3, "on"));
        shotAllocationDict.Add("459", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 28, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("460", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("461", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("462", new BattingShotsStruct(93, 2, 14, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("463", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        // Key "464" is one of the rows whose three small integers before the string are not all
        // equal, here 3, 3, 2.
        shotAllocationDict.Add("464", new BattingShotsStruct(12, 1, 73, 73, 13, 3, 3, 54, 54, 54, 64, 4, 4, 3, 3, 2, "off"));
        shotAllocationDict.Add("465", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("466", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 74, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("467", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("468", new BattingShotsStruct(26, 26, 26, 26, 26, 41, 44, 44, 16, 16, 69, 26, 52, 1, 1, 1, "on"));
        shotAllocationDict.Add("469", new BattingShotsStruct(93, 2, 2, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("470", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("471", new BattingShotsStruct(36, 36, 36, 36, 36, 9, 9, 9, 17, 17, 67, 28, 28, 3, 3, 3, "on"));
        shotAllocationDict.Add("472", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 74, 28, 1, 3, 1, "on"));
        shotAllocationDict.Add("473", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("474", new BattingShotsStruct(27, 27, 8, 19, 50, 5, 5, 25, 25, 25, 72, 25, 5, 3, 3, 3, "off"));
        shotAllocationDict.Add("475", new BattingShotsStruct(93, 2, 14, 46, 96, 3, 3, 80, 80, 80, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("476", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));


        // Keys in this block are not contiguous. It holds "501", "502", "504", "506", "508",
        // "509", "511", "513", "515", "519", "520", "522", "524", "527", "529", "530", "531",
        // "532" and "533", 19 entries. Keys such as "503" or "505" are never added, so a caller
        // that may ask for them should use TryGetValue rather than the indexer.
        shotAllocationDict.Add("501", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 4, 3, 3, 3, "off"));
        shotAllocationDict.Add("502", new BattingShotsStruct(48, 48, 73, 30, 30, 3, 63, 3, 59, 78, 66, 52, 52, 1, 1, 3, "on"));
        shotAllocationDict.Add("504", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 4, 3, 3, 3, "off"));
        shotAllocationDict.Add("506", new BattingShotsStruct(2, 49, 49, 14, 96, 3, 47, 47, 32, 32, 65, 29, 3, 3, 3, 3, "off"));
        shotAllocationDict.Add("508", new BattingShotsStruct(12, 18, 48, 1, 13, 3, 47, 47, 32, 32, 64, 47, 3, 3, 2, 3, "off"));
        shotAllocationDict.Add("509", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 63, 3, 3, 3, "off"));
        shotAllocationDict.Add("511", new BattingShotsStruct(48, 48, 73, 30, 30, 63, 3, 63, 59, 78, 66, 73, 43, 3, 3, 3, "on"));
        shotAllocationDict.Add("513", new BattingShotsStruct(43, 43, 43, 30, 30, 41, 4, 44, 16, 16, 69, 26, 43, 3, 3, 1, "on"));
        shotAllocationDict.Add("515", new BattingShotsStruct(48, 48, 73, 30, 30, 63, 3, 63, 59, 78, 66, 52, 52, 1, 1, 3, "on"));
        shotAllocationDict.Add("519", new BattingShotsStruct(43, 43, 43, 30, 30, 42, 4, 44, 16, 16, 69, 26, 43, 3, 3, 1, "on"));
        shotAllocationDict.Add("520", new BattingShotsStruct(93, 93, 2, 2, 96, 3, 3, 3, 47, 32, 65, 29, 3, 3, 2, 3, "off"));
        shotAllocationDict.Add("522", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        // Key "524" matches key "24" except for the thirteenth integer, 6 instead of 28. Keys
        // "527" and "530" relate to "27" and "30" the same way.
        shotAllocationDict.Add("524", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 6, 1, 3, 1, "on"));
        shotAllocationDict.Add("527", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 6, 1, 3, 1, "on"));
        shotAllocationDict.Add("529", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("530", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 6, 1, 2, 1, "on"));
        shotAllocationDict.Add("531", new BattingShotsStruct(43, 43, 43, 30, 30, 41, 4, 44, 16, 16, 69, 26, 43, 3, 3, 1, "on"));
        shotAllocationDict.Add("532", new BattingShotsStruct(73, 73, 73, 30, 30, 63, 3, 63, 59, 78, 66, 52, 52, 1, 2, 3, "on"));
        shotAllocationDict.Add("533", new BattingShotsStruct(73, 73, 73, 30, 30, 3, 63, 3, 59, 78, 66, 52, 52, 1, 1, 3, "on"));

        // Adds only "551" through "554", four entries. Key "554" repeats the argument list of
        // "451" exactly, and "552" repeats the common "off" list used by many other blocks.
        shotAllocationDict.Add("551", new BattingShotsStruct(6, 6, 74, 74, 74, 5, 9, 39, 21, 21, 68, 36, 28, 3, 3, 1, "on"));
        shotAllocationDict.Add("552", new BattingShotsStruct(6, 76, 76, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("553", new BattingShotsStruct(48, 48, 73, 73, 73, 38, 38, 47, 15, 78, 66, 52, 52, 2, 2, 3, "on"));
        shotAllocationDict.Add("554", new BattingShotsStruct(12, 1, 73, 73, 13, 3, 3, 54, 54, 54, 64, 63, 63, 3, 3, 3, "off"));

        // Adds "601" through "604", four entries; these are the last rows added. Each row copies
        // an argument list used earlier: "601" matches "530", "602" matches "522", "603" matches
        // "3" and "604" matches "1". Rows appended after this one must use keys not yet present in
        // any block above.
        shotAllocationDict.Add("601", new BattingShotsStruct(6, 6, 30, 30, 30, 5, 5, 9, 39, 21, 68, 30, 6, 1, 2, 1, "on"));
        shotAllocationDict.Add("602", new BattingShotsStruct(6, 40, 40, 18, 18, 5, 5, 54, 55, 32, 71, 24, 61, 3, 3, 3, "off"));
        shotAllocationDict.Add("603", new BattingShotsStruct(48, 48, 73, 30, 30, 38, 38, 15, 15, 78, 66, 52, 43, 2, 3, 3, "on"));
        shotAllocationDict.Add("604", new BattingShotsStruct(52, 48, 48, 13, 13, 3, 47, 47, 32, 32, 64, 31, 4, 3, 3, 3, "off"));

    }

}
