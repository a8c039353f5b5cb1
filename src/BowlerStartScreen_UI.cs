/*
 * Holds five Text references for a bowler's figures; UpdateUI currently leaves them unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlerStartScreen_UI : MonoBehaviour
{
    public Text name_UI;
    public Text overs_UI;
    public Text runs_UI;
    public Text wickets_UI;
    public Text economy_UI;

    public void UpdateUI(TeamPlayer bowler) {
    }
}
