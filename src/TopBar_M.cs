/*
 * Keeps references to the main menu model and the top bar view, and forwards LivesManager to
 * TopBar_C.Init, which then activates the bar.
 */
using UnityEngine;

public class TopBar_M : MonoBehaviour
{
    MainMenu_M mainMenu_M;
    TopBar_C topBar_C;

    public void Init(MainMenu_M mainMenu_M, TopBar_C topBar_C, LivesManager livesManger)
    {
        this.mainMenu_M = mainMenu_M;
        this.topBar_C = topBar_C;
        topBar_C.Init(this, livesManger);
    }
}
