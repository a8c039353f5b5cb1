/*
 * Drives the non-striker's Animator through cached trigger hashes. startIdle picks one of two idle
 * triggers from a delivery number, playIncomingCutscene and playIdle fire their own triggers, and
 * pause and resume freeze and restore playback speed.
 */
using UnityEngine;

public class NonStrikerController : MonoBehaviour {

    public Animator anim;
    /// <summary>
    /// Holds the speed saved by pause and restored by resume; if pause has not run yet, resume
    /// applies the serialized value.
    /// </summary>
    public float animPauseSpeed;

    /// <summary>
    /// Each name is hashed once per instance, so SetTrigger skips string hashing. The strings must
    /// match the Animator controller's trigger names exactly.
    /// </summary>
    private int hash1_4101_4190_RHS = Animator.StringToHash("1_(4101-4190)_RHS");
    private int hash2_4201_4290_LHS = Animator.StringToHash("2_(4201-4290)_LHS");
    private int hashIncoming = Animator.StringToHash("Incoming");
    private int hashIdle = Animator.StringToHash("Idle");

    public void pause() {
        // Skipping the save when the Animator is already frozen stops a second pause from
        // overwriting the stored speed with 0, which would leave resume stuck at zero.
        if (anim.speed != 0) {
            animPauseSpeed = anim.speed;
        }
        anim.speed = 0f;
    }

    public void resume() {
        anim.speed = animPauseSpeed;
    }

    /// <summary>
    /// Every delivery number listed below fires the LHS trigger, and any other value fires the RHS
    /// trigger. For example, 301 fires LHS while 310 fires RHS, and 26 fires RHS even though 25
    /// fires LHS. The order of the cases has no effect, since they all share one body.
    /// </summary>
    public void startIdle(int deliveryNumber) {
        switch (deliveryNumber) {
            case 301:
            case 302:
            case 303:
            case 304:
            case 305:
            case 306:
            case 307:
            case 308:
            case 309:
            case 320:
            case 321:
            case 322:
            case 323:
            case 324:
            case 327:
            case 330:
            case 51:
            case 52:
            case 53:
            case 54:
            case 55:
            case 56:
            case 57:
            case 58:
            case 59:
            case 60:
            case 61:
            case 62:
            case 63:
            case 151:
            case 152:
            case 153:
            case 154:
            case 155:
            case 156:
            case 157:
            case 158:
            case 159:
            case 160:
            case 161:
            case 162:
            case 163:
            case 251:
            case 252:
            case 253:
            case 254:
            case 255:
            case 256:
            case 257:
            case 258:
            case 259:
            case 260:
            case 261:
            case 262:
            case 263:
            case 451:
            case 452:
            case 453:
            case 454:
            case 455:
            case 456:
            case 457:
            case 458:
            case 459:
            case 460:
            case 461:
            case 462:
            case 463:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 19:
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
            case 31:
            case 32:
            case 101:
            case 102:
            case 103:
            case 104:
            case 105:
            case 106:
            case 107:
            case 108:
            case 119:
            case 121:
            case 122:
            case 123:
            case 124:
            case 125:
            case 131:
            case 132:
            case 213:
            case 215:
            case 216:
            case 217:
            case 218:
            case 219:
            case 359:
            case 360:
            case 361:
            case 363:
            case 364:
            case 365:
            case 201:
            case 202:
            case 203:
            case 204:
            case 205:
            case 501:
            case 502:
            case 504:
            case 506:
            case 508:
            case 551:
            case 552:
            case 553:
            case 554:
            case 601:
            case 602:
            case 603:
            case 604:
            case 519:
            case 522:
            case 524:
            case 336:
            case 337:
            case 351:
            case 352:
            case 531:
            case 532:
                anim.SetTrigger(hash2_4201_4290_LHS);
                break;
            default:
                anim.SetTrigger(hash1_4101_4190_RHS);
                break;
        }
    }

    public void playIncomingCutscene() {
        // Like the other triggers, this one stays set until a transition in the controller
        // consumes it.
        anim.SetTrigger(hashIncoming);
    }

    public void playIdle() {
        // Fires the plain idle trigger, without the delivery-based choice that startIdle makes.
        anim.SetTrigger(hashIdle);
    }
}
