/*
 * Fades a full-screen CanvasGroup in and out to cover screen swaps. Init must run before any other
 * call: it sets the instance, hides the panel and builds two paused, reusable tweens. SwapScreens
 * either runs both screen callbacks at once, or fades to opaque, waits the fade-in duration, runs
 * them while covered and fades back out.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(CanvasGroup))]
public class ScreenTransition : MonoBehaviour
{
    public static ScreenTransition instance;
    CanvasGroup screenTransitionPanel;
    Tweener fadeInTween, fadeOutTween;

    public void Init()
    {
        instance = this;
        gameObject.SetActive(false);
        screenTransitionPanel = gameObject.GetComponent<CanvasGroup>();
        // SetAutoKill(false) keeps the tween alive for Restart. OnStart shows the panel at alpha
        // 0.5, so the fade-in runs from half to full opacity.
        fadeInTween = screenTransitionPanel.DOFade(1f, ObtariaConfig.MENU_SCREEN_FADE_IN_DURATION).SetAutoKill(false).Pause()
            .OnStart(()=>
            {
            screenTransitionPanel.gameObject.SetActive(true);
            screenTransitionPanel.alpha = 0.5f;
            });

        // The fade-out runs from alpha 1 to 0 and leaves the panel active but transparent;
        // ResetPanel is what deactivates it.
        fadeOutTween = screenTransitionPanel.DOFade(0f, ObtariaConfig.MENU_SCREEN_FADE_OUT_DURATION).SetAutoKill(false).Pause()
            .OnStart(() =>
            {
            screenTransitionPanel.gameObject.SetActive(true);
            screenTransitionPanel.alpha = 1f;
            });
    }

    public void ResetPanel()
    {
        screenTransitionPanel.gameObject.SetActive(false);
        screenTransitionPanel.alpha = 0.0f;
    }

    public void ShowPanel()
    {
        screenTransitionPanel.gameObject.SetActive(true);
        screenTransitionPanel.alpha = 1.0f;
    }

    public void StartScreenTransition()
    {
        fadeInTween.Restart(true);
    }
    public void ReverseScreenTransition()
    {
        // Restart is skipped while the fade-out plays, so a second call mid-fade does not jump
        // back to full opacity.
        if (fadeOutTween != null && !fadeOutTween.IsPlaying())
            fadeOutTween.Restart(true);
    }

    public delegate void ActivateDelegate(bool activate);
    public delegate void DeactivateDelegate(bool activate);

    public void SwapScreens(bool isAnimationNeeded, ActivateDelegate activateDelegate, bool activate1, DeactivateDelegate deactivateDelegate, bool activate2)
    {
        if (isAnimationNeeded)
        {
            StartCoroutine(SwapScreensDelayWithAnimation(activateDelegate, activate1, deactivateDelegate, activate2));
        }
        else
        {
            SwapScreensDelayNoAnimation(activateDelegate, activate1, deactivateDelegate, activate2);
        }
    }

    System.Collections.IEnumerator SwapScreensDelayWithAnimation(ActivateDelegate activateDelegate, bool activate1, DeactivateDelegate deactivateDelegate, bool activate2)
    {
        StartScreenTransition();
        // Waiting the fade-in duration lets the callbacks swap screens only once the panel fully
        // covers them.
        yield return new WaitForSeconds(ObtariaConfig.MENU_SCREEN_FADE_IN_DURATION);
        activateDelegate(activate1);
        // Both delegates share the same bool signature and are called in this order with the
        // caller's flags.
        deactivateDelegate(activate2);
        ReverseScreenTransition();
    }

    void SwapScreensDelayNoAnimation(ActivateDelegate activateDelegate, bool activate1, DeactivateDelegate deactivateDelegate, bool activate2)
    {
        activateDelegate(activate1);
        deactivateDelegate(activate2);
    }
}
