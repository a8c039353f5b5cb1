/*
 * Holds eight fixed camera presets, built once in the constructor and keyed by over or round the
 * wicket and by spin or fast. Snap presets give a start and an end pose, with FOV going from 25 to
 * 22 over 1.6; continue presets give only an end pose, FOV 22 and 1.5. Both getters return the
 * same grid of presets, so a caller can take the snap and continue settings for one delivery with
 * the same two flags. Over and round presets mostly differ by a negated x offset, with
 * round-the-wicket yaw written near 360, so 355 means 5 degrees the other way.
 */
using UnityEngine;

public class CameraCore
{
    private SnapCameraSetting otwSpin, otwFast, rtwSpin, rtwFast;
    private ContinueCameraSetting otwSpinContinue, otwFastContinue, rtwSpinContinue, rtwFastContinue;

    public CameraCore()
    {
        InitializeAllCameraSettings();
    }

    void InitializeAllCameraSettings()
    {
        otwSpin = new SnapCameraSetting(new Vector3(-0.15f, 0.35f, -3.7f), new Vector3(-0.08f, 0.38f, -2.8f), new Vector3(9f, 4.4f, 0f), new Vector3(10.55f, 0f, 0f), 25f, 22f, 1.6f);
        otwFast = new SnapCameraSetting(new Vector3(-0.1f, 0.5f, -4.8f), new Vector3(-0.14f, 0.5f, -3.1f), new Vector3(15.35f, 2.5f, 0f), new Vector3(10.55f, 2f, 0f), 25f, 22f, 1.6f);
        rtwSpin = new SnapCameraSetting(new Vector3(0.15f, 0.35f, -3.7f), new Vector3(0.08f, 0.38f, -2.8f), new Vector3(9f, 355f, 0f), new Vector3(12f, 359f, 0f), 25f, 22f, 1.6f);
        rtwFast = new SnapCameraSetting(new Vector3(0.1f, 0.5f, -4.8f), new Vector3(0.14f, 0.5f, -3.1f), new Vector3(15f, 357.5f, 0f), new Vector3(10.55f, 358f, 0f), 25f, 22f, 1.6f);

        otwSpinContinue = new ContinueCameraSetting(new Vector3(0f, 0.33f, -1.5f), new Vector3(10.55f, 0f, 0f), 22f, 1.5f);
        otwFastContinue = new ContinueCameraSetting(new Vector3(-0.05f, 0.33f, -1.6f), new Vector3(10.55f, 0f, 0f), 22f, 1.5f);
        rtwSpinContinue = new ContinueCameraSetting(new Vector3(0f, 0.33f, -1.5f), new Vector3(10.55f, 0f, 0f), 22f, 1.5f);
        rtwFastContinue = new ContinueCameraSetting(new Vector3(0.05f, 0.33f, -1.6f), new Vector3(10.55f, 0f, 0f), 22f, 1.5f);
    }

    /// <summary>
    /// isOTW picks the over or round pair first, and isSpin then picks within it; the struct is
    /// returned by value.
    /// </summary>
    public SnapCameraSetting GetSnapCameraSettings(bool isOTW, bool isSpin)
    {
        if (isOTW)
        {
            if (isSpin)
            {
                return otwSpin;
            }
            else
            {
                return otwFast;
            }
        }
        else
        {
            if (isSpin)
            {
                return rtwSpin;
            }
            else
            {
                return rtwFast;
            }
        }
    }

    /// <summary>
    /// Uses the same two-flag lookup as GetSnapCameraSettings, so both calls share one key.
    /// </summary>
    public ContinueCameraSetting GetContinueCameraSettings(bool isOTW, bool isSpin)
    {
        if (isOTW)
        {
            if (isSpin)
            {
                return otwSpinContinue;
            }
            else
            {
                return otwFastContinue;
            }
        }
        else
        {
            if (isSpin)
            {
                return rtwSpinContinue;
            }
            else
            {
                return rtwFastContinue;
            }
        }
    }
}
