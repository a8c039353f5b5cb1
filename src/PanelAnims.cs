using DG.Tweening;
using UnityEngine;

/*****************************************************************
** PanelAnims
** Script to apply Open and Close animations to all full-panels
** Handles fade and scale animations for UI panels
******************************************************************/

/// <summary>
/// Animation handler for UI panels with fade and scale effects
/// Provides smooth appearance and disappearance transitions
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class PanelAnims : MonoBehaviour
{
    // =====================================================
    // ANIMATION PARAMETERS
    // =====================================================
    #region Animation Settings
    /// <summary>
    /// Duration of the panel appearance/disappearance animation in seconds
    /// </summary>
    private float PANEL_APPEAR_TIME = 0.5f;
    
    /// <summary>
    /// Elasticity of the punch scale effect
    /// Higher values create more dramatic bounce
    /// </summary>
    private float PANEL_ELASTICITY;
    
    /// <summary>
    /// Scale factor for the punch scale effect
    /// </summary>
    private Vector3 PANEL_PUNCH_SCALE = new Vector3(0.15f, 0.15f, 0.15f);
    
    /// <summary>
    /// Vibrato count for the punch scale effect
    /// </summary>
    private int PANEL_VIBRATO = 1;
    #endregion
    
    // =====================================================
    // ANIMATION SEQUENCES
    // =====================================================
    #region Animation Sequences
    /// <summary>
    /// Sequence for animating the panel's appearance
    /// </summary>
    private Sequence panelAppearSequence;
    
    /// <summary>
    /// Sequence for animating the panel's closing/disappearance
    /// </summary>
    private Sequence panelCloseSequence;
    #endregion

    // =====================================================
    // INITIALIZATION METHODS
    // =====================================================
    #region Initialization
    /// <summary>
    /// Setup panel animation sequences on awake
    /// </summary>
    private void Awake()
    {
        // Alpha is set to 0 in OnStart, so a panel reopened mid-fade always fades up from
        // invisible.
        panelAppearSequence = DOTween.Sequence().SetAutoKill(false).Pause()
            .OnStart(() => { GetComponent<CanvasGroup>().alpha = 0f; });
        
        panelAppearSequence.Append(GetComponent<CanvasGroup>().DOFade(1f, PANEL_APPEAR_TIME))
            .Join(transform.DOPunchScale(PANEL_PUNCH_SCALE, PANEL_APPEAR_TIME,PANEL_VIBRATO,PANEL_ELASTICITY));
        
        panelCloseSequence = DOTween.Sequence().SetAutoKill(false).Pause()
            .OnComplete(() => { gameObject.SetActive(false); });
        
        panelCloseSequence.Append(GetComponent<CanvasGroup>().DOFade(0f, PANEL_APPEAR_TIME))
            .Join(transform.DOPunchScale(PANEL_PUNCH_SCALE, PANEL_APPEAR_TIME,PANEL_VIBRATO,PANEL_ELASTICITY));
    }
    #endregion

    // =====================================================
    // ANIMATION METHODS
    // =====================================================
    #region Animation Methods
    /// <summary>
    /// Handles panel closing with animation
    /// </summary>
    public void onPanelClose()
    {
        panelCloseSequence.Restart(true);
    }

    /// <summary>
    /// Triggers the panel appearance animation when the object is enabled
    /// </summary>
    public void OnEnable()
    {
        // OnEnable runs only once the object is already active, so this call has no effect when
        // Unity triggers it.
        gameObject.SetActive(true);
        // The appear animation replays every time the panel is enabled, whoever enabled it.
        panelAppearSequence.Restart(true);
    }
    #endregion
}
