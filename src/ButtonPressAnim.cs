/*
 * Gives a button press feedback. JELLY tweens the transform to 92% of its starting scale over 0.15
 * s on press and snaps back on release or pointer exit. SHINE shows the selectionShine object
 * while pressed and hides it on release or exit. NONE only logs. The scale to restore is captured
 * once in Start, so later scale changes made elsewhere are overwritten on release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

[RequireComponent(typeof(Button))]
public class ButtonPressAnim : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {
    public enum AnimationType { JELLY, SHINE, NONE }
    private Vector3 startScale;

    public GameObject selectionShine;
    public AnimationType animationType;
    private float scaleDownFactor = 0.92f;
    private float duration = 0.15f;

    // Use this for initialization
    void Start() {
        // Captured once, so with a start scale of 1 the press target is 0.92 on each axis.
        startScale = transform.localScale;
        if (selectionShine != null) {
            selectionShine.SetActive(false);
        }
    }

    public void OnPointerDown(PointerEventData eventData) {
        ObtariaUtils.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        if (animationType == AnimationType.JELLY) {
            transform.DOScale(scaleDownFactor * startScale, duration);
        }
        else if (animationType == AnimationType.SHINE) {
            // SHINE needs selectionShine assigned; Start only hides it when one is present.
            selectionShine.SetActive(true);
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        ObtariaUtils.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        if (animationType == AnimationType.JELLY) {
            // The release snaps back without a tween, stopping a scale-down still running.
            DOTween.Kill(transform);
            transform.localScale = startScale;
        }
        else if (animationType == AnimationType.SHINE) {
            selectionShine.SetActive(false);
        }
    }

    /// <summary>
    /// Exit resets the same way as release, so dragging off mid-press doesn't leave the button
    /// shrunk or shining.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData) {
        ObtariaUtils.Log(GetType().Name + "  " + System.Reflection.MethodBase.GetCurrentMethod().Name);
        if (animationType == AnimationType.JELLY) {
            DOTween.Kill(transform);
            transform.localScale = startScale;
        }
        else if (animationType == AnimationType.SHINE) {
            selectionShine.SetActive(false);
        }
    }
}
