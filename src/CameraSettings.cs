/*
 * Two value types carry camera tween targets. Their fields are set only by the constructor and
 * exposed through getters, so a setting cannot change after it is built.
 */
using UnityEngine;

/// <summary>
/// Full tween from a start pose and FOV to an end pose and FOV over TweenTime; a default instance
/// has all fields zero.
/// </summary>
public struct SnapCameraSetting
{
    private Vector3 startPos, endPos, startAngle, endAngle;
    private float startFOV, endFOV, tweenTime;

    public SnapCameraSetting(Vector3 startPos, Vector3 endPos, Vector3 startAngle, Vector3 endAngle, float startFOV, float endFOV, float tweenTime)
    {
        this.startPos = startPos;
        this.endPos = endPos;
        this.startAngle = startAngle;
        this.endAngle = endAngle;
        this.startFOV = startFOV;
        this.endFOV = endFOV;
        this.tweenTime = tweenTime;
    }

    public Vector3 StartPos { get { return startPos; } }
    public Vector3 StartAngle { get { return startAngle; } }
    public Vector3 EndPos { get { return endPos; } }
    public Vector3 EndAngle { get { return endAngle; } }
    public float StartFOV { get { return startFOV; } }
    public float EndFOV { get { return endFOV; } }
    public float TweenTime { get { return tweenTime; } }
}

/// <summary>
/// Tween with only end values; it carries no start, so it continues from wherever the camera
/// currently is.
/// </summary>
public struct ContinueCameraSetting
{
    private Vector3 endPos, endAngle;
    private float endFOV, tweenTime;

    public ContinueCameraSetting(Vector3 endPos, Vector3 endAngle, float endFOV, float tweenTime)
    {
        this.endPos = endPos;
        this.endAngle = endAngle;
        this.endFOV = endFOV;
        this.tweenTime = tweenTime;
    }

    public Vector3 EndPos { get { return endPos; } }
    public Vector3 EndAngle { get { return endAngle; } }
    public float EndFOV { get { return endFOV; } }
    public float TweenTime { get { return tweenTime; } }
}
