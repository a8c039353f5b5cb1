/*
 * Immutable-style value holder for one batting setup: ten off-side and on-side integers, three
 * shot integers, three out integers and a side string. The constructor copies each argument into
 * the field of the same name, with no checks or derived values.
 */
using UnityEngine;

public struct BattingShotsStruct
{
    public int off6, off4, off3, off2, off1, on6, on4, on3, on2, on1;
    public int shot7, shot8, shot9;
    public int case8_Out, case9_Out, case10_Out;
	public string correctSide;

	public BattingShotsStruct(int off6, int off4, int off3, int off2, int off1, int on6, int on4, int on3, int on2, int on1, int shot7, int shot8, int shot9, int case8_Out, int case9_Out, int case10_Out, string correctSide)
	{
		this.off6 = off6;
		this.off4 = off4;
		this.off3 = off3;
		this.off2 = off2;
		this.off1 = off1;
		this.on6 = on6;
		this.on4 = on4;
		this.on3 = on3;
		this.on2 = on2;
		this.on1 = on1;

        this.shot7 = shot7;
        this.shot8 = shot8;
        this.shot9 = shot9;

        this.case8_Out = case8_Out;
		this.case9_Out = case9_Out;
		this.case10_Out = case10_Out;

        this.correctSide = correctSide;
	}
}
