/*
 * Prepares two paused, reusable DOTween sequences for a button: one scales it to `to` and tints
 * its Text, the other returns it to the starting scale and white.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(Button))]
public class ButtonClickScale : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler {
    private RectTransform rt;
    private Button button;
    public Vector3 from = Vector3.one, to = Vector3.one * 0.95f;

    private Sequence down, up;

    void Start() {
        rt = GetComponent<RectTransform>();
        button = GetComponent<Button>();

        // The inspector value of from is overwritten by the scene's scale, so up restores that
        // scale.
        from = rt.localScale;

        down = DOTween.Sequence().SetAutoKill(false).Pause();
        up = DOTween.Sequence().SetAutoKill(false).Pause();

        // The colour finishes at 0.5 s, inside the 1 s scale; this needs a Text on the same
        // object.
        down.Append(rt.DOScale(to, 1.0f))
            .Join(GetComponent<Text>().DOColor(CommonMethods.colorRGBA(111, 179, 255, 255), 0.50f));

        up.Append(rt.DOScale(from, 1.0f))
            .Join(GetComponent<Text>().DOColor(CommonMethods.colorRGBA(255, 255, 255, 255), 0.50f));
    }

    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData) {
    }

    public void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData) {
    }
}
