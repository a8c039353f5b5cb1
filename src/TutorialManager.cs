/*
 * Runs a tap tutorial on level 1 on balls 0 and 3 of the over where oversCompleted equals the
 * level's oversComplete. Each step hides both buttons. After a delay it shows one button with an
 * instruction box, ripple and a sliding tween, freezes time and disables the pause button. It then
 * waits for BatsmanController's tap event. A matching tap restores time, and
 * showButtonsInDefaultCondition resets the screen and unsubscribes. Init must run first because
 * the reset uses pauseMenu_UI.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    public GameObject TutorialParent;
    public GameObject leftButton;
    public GameObject rightButton;

    public TextMeshProUGUI instructionTextField;
    public RectTransform instructionBox;
    public RectTransform arrowImage;
    public RectTransform rippleParent;

    public Vector2 leftTapInstructionPosition = new Vector2(-130f, -17.5f);
    public Vector2 leftTapInstructionScale = new Vector2(1f, 1f);
    public Vector2 leftTapRipplePosition = new Vector2(-535f, -20f);
    public Vector2 rightTapInstructionPosition = new Vector2(130f, -17.5f);
    public Vector2 rightTapInstructionScale = new Vector2(-1f, 1f);
    public Vector2 rightTapRipplePosition = new Vector2(535f, -20f);

    PauseMenu_UI pauseMenu_UI;
    Tweener instructionBoxTween;

    public void Init(PauseMenu_UI pauseMenu_UI)
    {
        this.pauseMenu_UI = pauseMenu_UI;
        showButtonsInDefaultCondition();
    }

    public void startIdle(int gameLevelNumber, int ballNumber, int oversCompleted)
    {
        // Resetting first clears any earlier tutorial state and subscriptions before deciding
        // whether to show a new step.
        showButtonsInDefaultCondition();

        // Reward mode never shows the tutorial, though the reset above still runs.
        if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.REWARD_MODE)
            return;
        if (gameLevelNumber == 1)
        {
            if (oversCompleted == FullGameManager.instance.gameLevel.oversComplete && ballNumber == 0)
            {
                rightButton.SetActive(false);
                leftButton.SetActive(false);
                // The tween end is -130 + -30 = -160, so the box slides between x -130 and -160.
                StartCoroutine(showInstruction(ObtariaConfig.TUTORIAL_FIRST_INSTRUCTION_DELAY, "<size=+20>TAP</size>\nto hit left", leftTapInstructionPosition, leftTapInstructionScale, true, leftTapRipplePosition, leftButton, leftTapInstructionPosition.x + -30f));
                // Tapping the left button ends this step through correctUIButtonPressed.
                BatsmanController.left_UI_Tapped += correctUIButtonPressed;
            }

            if (oversCompleted == FullGameManager.instance.gameLevel.oversComplete && ballNumber == 3)
            {
                rightButton.SetActive(false);
                leftButton.SetActive(false);
                // Here the end is 130 + 30 = 160, so the box slides right instead.
                StartCoroutine(showInstruction(ObtariaConfig.TUTORIAL_FIRST_INSTRUCTION_DELAY, "<size=+20>TAP</size>\nto hit right", rightTapInstructionPosition, rightTapInstructionScale, true, rightTapRipplePosition, rightButton, rightTapInstructionPosition.x + 30f));
                BatsmanController.right_UI_Tapped += correctUIButtonPressed;
            }

        }
    }


    void showButtonsInDefaultCondition()
    {
        if (!rightButton.activeSelf)
            rightButton.SetActive(true);
        if (!leftButton.activeSelf)
            leftButton.SetActive(true);

        pauseMenu_UI.PauseButtonStatus(true);


        TutorialParent.SetActive(false);
        rippleParent.gameObject.SetActive(false);
        // The looping tween never finishes by itself, so it is killed here.
        if (instructionBoxTween != null && instructionBoxTween.IsPlaying())
            instructionBoxTween.Kill();
        // Removing a handler that is not subscribed does nothing in C#, so both removals are
        // harmless. They stop repeated += from stacking handlers.
        BatsmanController.left_UI_Tapped -= correctUIButtonPressed;
        BatsmanController.right_UI_Tapped -= correctUIButtonPressed;
    }

    IEnumerator showInstruction(float delay, string instruction, Vector2 msgBoxPosition, Vector3 msgBoxScale, bool showRipple, Vector2 ripplePosition, GameObject showGameObject, float arrowTweenEndPosX)
    {
        // The delay runs before timeScale is set to 0, so scaled time still advances during it.
        yield return new WaitForSeconds(delay);

        instructionTextField.text = instruction;
        instructionBox.anchoredPosition = msgBoxPosition;
        instructionBox.transform.localScale = msgBoxScale;
        instructionTextField.rectTransform.transform.localScale = msgBoxScale;
        if (showGameObject != null)
        {
            showGameObject.SetActive(true);
        }
        rippleParent.gameObject.SetActive(showRipple);
        // SetUpdate(true) makes the tween ignore timeScale, so the box keeps moving after time is
        // frozen below.
        instructionBoxTween = instructionBox.DOAnchorPosX(arrowTweenEndPosX, 0.5f).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
        if (showRipple)
        {
            rippleParent.anchoredPosition = ripplePosition;
        }
        if (!TutorialParent.activeSelf)
        {
            TutorialParent.SetActive(true);
        }
        // Gameplay stays frozen until a matching tap reaches correctUIButtonPressed.
        Time.timeScale = 0;
        pauseMenu_UI.PauseButtonStatus(false);
    }


    public void correctUIButtonPressed()
    {
        // Taps only count while the instruction text is active in the hierarchy.
        if (instructionTextField.gameObject.activeInHierarchy)
        {
            Time.timeScale = 1f;
            showButtonsInDefaultCondition();
        }
    }

}
