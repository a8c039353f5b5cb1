/*
 * Drives the swing-assist powerup for one delivery. Activating it shows an icon pointing the way
 * the current delivery swings, marks the powerup as used and calls
 * powerupManager_UI.event_Powerup. Resetting hides the icon and restores the button. Direction is
 * drawn with two sprites, one of them reused and mirrored for the other side, with the mirroring
 * reversed by the batsman's handedness set through setBatsmanSide.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwingIndicator : MonoBehaviour {

    public PowerupManager_UI powerupManager_UI;
    public GameObject buttonGO;
    public GameObject swingIconGO;

    public RectTransform ballIcon;
    public Image ballIconImage;
    public Sprite left_swingAssist;
    public Sprite straight_swingAssist;

    public Text swingAssistCount;
    public Button swingAssistButton;
    /// <summary>
    /// Defaults to false, so a batsman never passed to setBatsmanSide is drawn with the left-handed
    /// mapping.
    /// </summary>
    private bool isBatsmanRightHanded;
    public bool isSwingAssistActive;

    public Image swingAssistBG;
    public Image swingAssistIcon;
    public Sprite[] swingAssistSpritesActive;
    public Sprite[] swingAssistSpritesNormal;

    //swing direction LEFT = {0,0,65}  STRAIGHT = {0,0,40}  RIGHT = {0,0,0}
    public Vector3 rightHandedLeft = new Vector3(0, 0, 65);
    public Vector3 rightHandedStraight = new Vector3(0, 0, 40);
    public Vector3 rightHandedRight = new Vector3(0, 0, 0);

    Vector3 normalScale = new Vector3(1, 1, 1);
    /// <summary>
    /// A -1 X scale flips the icon horizontally, turning the left sprite into a right one.
    /// </summary>
    Vector3 mirrorScale = new Vector3(-1, 1, 1);

    public void setBatsmanSide(bool isBatsmanRightHanded) {
        this.isBatsmanRightHanded = isBatsmanRightHanded;
    }

    //Accepts values "left" , "straight" , "right"
    private void setSwingDirection(string side) {
        ballIcon.gameObject.SetActive(true);

        if (isBatsmanRightHanded) {
            if (side.Equals("left")) {
                ballIconImage.sprite = left_swingAssist;
                ballIcon.localScale = normalScale;
            }

            else if (side.Equals("right")) {
                ballIconImage.sprite = left_swingAssist;
                ballIcon.localScale = mirrorScale;
            }

            else if (side.Equals("straight")) {
                ballIconImage.sprite = straight_swingAssist;
                ballIcon.localScale = normalScale;
            }

            else
                ballIcon.gameObject.SetActive(false);
        }
        else {
            if (side.Equals("left")) {
                ballIconImage.sprite = left_swingAssist;
                ballIcon.localScale = mirrorScale;
            }

            else if (side.Equals("right")) {
                ballIconImage.sprite = left_swingAssist;
                ballIcon.localScale = normalScale;
            }

            else if (side.Equals("straight")) {
                ballIconImage.sprite = straight_swingAssist;
                ballIcon.localScale = normalScale;
            }

            else
                ballIcon.gameObject.SetActive(false);
        }
    }

    public void activateSwingAssist() {
        // The flag stops a second tap from using the powerup twice in one delivery;
        // resetSwingAssist clears it.
        if (!isSwingAssistActive) {
            isSwingAssistActive = true;

            FullGameUI.instance.showPowerupActivatedNotification(2);
            
            swingIconGO.SetActive(true);
            // Reads the swing of the delivery at deliveryNumber, so deliveryNumber must already
            // index the current ball.
            setSwingDirection(FullGameManager.instance.deliveryStruct[FullGameManager.instance.deliveryNumber].swingDirection);

            consumeSwingAssist();
            powerupManager_UI.event_Powerup("Swing_assist");
        }
    }
      
    public void resetSwingAssist() {
        isSwingAssistActive = false;
        swingIconGO.SetActive(false);
        swingAssistNormalState();
        updateSwingAssistCount();
    }

    public void swingAssistActiveState() {
        // Index 0 is the background sprite and index 1 the icon sprite, so each array needs at
        // least two entries.
        swingAssistBG.sprite = swingAssistSpritesActive[0];
        swingAssistIcon.sprite = swingAssistSpritesActive[1];
    }

    public void swingAssistNormalState() {
        swingAssistButton.interactable = true;
        swingAssistBG.sprite = swingAssistSpritesNormal[0];
        swingAssistIcon.sprite = swingAssistSpritesNormal[1];
    }

    private void deactivateSwingAssistUI() {
        // Order matters: swingAssistNormalState makes the button interactable, so disabling it has
        // to come after.
        swingAssistNormalState();
        swingAssistButton.interactable = false;
    }

    private void consumeSwingAssist() {
        swingAssistActiveState();
        updateSwingAssistCount();
    }

    private void updateSwingAssistCount() {

    }
}
