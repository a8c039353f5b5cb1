/*
 * Shows the coin balance, the energy count and a refill timer that slides down in the top bar.
 * TopBar_M passes LivesManager through Init, which stores it and then activates the object.
 * OnEnable subscribes to store and energy events, refreshes the texts, rebuilds the show and hide
 * tweens, and places the timer for the current energy. OnDisable removes both subscriptions.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using System.Reflection;

public class TopBar_C : MonoBehaviour
{

    LivesManager livesManger;
    TopBar_M topBar_M;
    public TextMeshProUGUI coinCount, energyCount, energyTimer;
    public RectTransform timerHolder;
    Tweener showTween, hideTween;

    Vector2 timerHolderStartPos = new Vector2(-34, 0);
    Vector2 timerHolderEndPos = new Vector2(-34, -52);

    public void Init(TopBar_M topBar_M, LivesManager livesManger)
    {
        this.topBar_M = topBar_M;
        this.livesManger = livesManger;
        gameObject.SetActive(true);

    }

    private void OnEnable()
    {
        StoreManager.onStoreGiveCallback += StoreManager_OnStoreGiveCallback;
        UpdateCoinCount();
        UpdateEnergyCount();
        SetupTweens();
        // This needs livesManger already stored by Init; Init sets the field before
        // SetActive(true) for that reason.
        OnEnergyChanged(livesManger.getCurrentLivesMsg());
        LivesManager.onEnergyChanged += LivesManager_OnEnergyChanged;

    }

    private void LivesManager_OnEnergyChanged1(string currentEnergyCount)
    {
    }

    private void OnDisable()
    {
        StoreManager.onStoreGiveCallback -= StoreManager_OnStoreGiveCallback;
        LivesManager.onEnergyChanged -= LivesManager_OnEnergyChanged;
    }

    private void SetupTweens()
    {
        // Old tweens are killed before new ones are built, so repeated enables leave only one pair
        // animating timerHolder.
        showTween.Kill();
        hideTween.Kill();
        // Slides the holder to y -52 over 0.5 s with an overshooting ease, snapping to whole units
        // and activating the holder when it plays.
        showTween = timerHolder.DOAnchorPosY(timerHolderEndPos.y, 0.5f, true).SetAutoKill(false).Pause().SetEase(Ease.OutBack).OnPlay(() =>
        {
            timerHolder.gameObject.SetActive(true);
        });

        // Slides the holder back to y 0 with an ease that pulls back first, deactivating it when
        // done.
        hideTween = timerHolder.DOAnchorPosY(timerHolderStartPos.y, 0.5f, true).SetAutoKill(false).Pause().SetEase(Ease.InBack).OnComplete(() =>
        {
            timerHolder.gameObject.SetActive(false);
        });
    }

    private void StoreManager_OnStoreGiveCallback()
    {
        UpdateCoinCount();
        UpdateEnergyCount();
    }

    void UpdateCoinCount()
    {
        coinCount.text = StoreManager.GetBalance(StoreManager.COINS_ITEM_ID).ToString();
    }

    void UpdateEnergyCount()
    {
        energyCount.text = livesManger.getCurrentLivesMsg();
    }

    void OnEnergyChanged(string currentEnergyCount)
    {
        // Full means the string "∞" or the full energy count; any other text shows the timer.
        if (currentEnergyCount == "∞" || currentEnergyCount == ObtariaConfig.STARTING_ENERGY_BALANCE.ToString())
        {
            ObtariaUtils.Log("Energy Full Reached - " + currentEnergyCount);
            // The tween runs only when the holder is away from its target, so an energy event at
            // full with the holder already at (-34, 0) causes no movement.
            if (timerHolder.anchoredPosition != timerHolderStartPos)
            {
                TestHideTween();
            }
        }
        else
        {

            ObtariaUtils.Log("Energy Not Full - " + currentEnergyCount);
            if (timerHolder.anchoredPosition != timerHolderEndPos)
            {
                TestShowTween();
            }
        }
    }

    /// <summary>
    /// The count text updates before visibility is decided, so both reflect the same event.
    /// </summary>
    void LivesManager_OnEnergyChanged(string currentEnergyCount)
    {
        ObtariaUtils.Log("Energy Changed event Called");
        UpdateEnergyCount();
        OnEnergyChanged(currentEnergyCount);
    }

    public void TestHideTween()
    {
        ObtariaUtils.LogWarning(GetType().Name + "  " + MethodInfo.GetCurrentMethod().Name);
        hideTween.Restart(true);
    }

    public void TestShowTween()
    {
        ObtariaUtils.LogWarning(GetType().Name + "  " + MethodInfo.GetCurrentMethod().Name);
        showTween.Restart(true);
    }
}
