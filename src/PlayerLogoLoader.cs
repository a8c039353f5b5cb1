/*
 * Maps names and short codes from match data to sprites and display names, using switch statements
 * over arrays assigned in the inspector. Each lookup has a default branch, so an unknown or null
 * string returns the last slot instead of failing: index 10 for players, 1 for bowlers, 7 for
 * logos, and the last team name.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerLogoLoader : MonoBehaviour
{
    public static PlayerLogoLoader instance;
    /// <summary>
    /// The tooltip lists the order the array must follow, and the indices in GetTeamLogo rely on
    /// that order.
    /// </summary>
    [Tooltip("RR,CHV,COV,DD,KHT,RK,SS,BB")]
    public Sprite[] teamLogos;
    public Sprite[] playerImages;
    [Tooltip("Fast, Spin")]
    public Sprite[] bowlerImages;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Matching is exact and case-sensitive. playerImages needs at least 11 entries, and any
    /// unmatched name falls to index 10.
    /// </summary>
    public Sprite GetPlayerImage(string playerName)
    {
        switch(playerName)
        {
            case ("Mashrafe Mortaza"):
                return playerImages[0];
            case ("Mohammad Mithun"):
                return playerImages[1];
            case ("Johnson Charles"):
                return playerImages[2];
            case ("Chris Gayle"):
                return playerImages[3];
            case ("Shahriar Nafees"):
                return playerImages[4];
            case ("Ziaur Rahman"):
                return playerImages[5];
            case ("Thisara Perera"):
                return playerImages[6];
            case ("Samuel Badree"):
                return playerImages[7];
            case ("Abdur Razzak"):
                return playerImages[8];
            case ("Rubel Hossain"):
                return playerImages[9];
            default:
                return playerImages[10];
        }
    }

    /// <summary>
    /// Only the two listed fast-bowler strings return index 0, and every other type returns index
    /// 1, matching the "Fast, Spin" tooltip order.
    /// </summary>
    public Sprite GetBowlerImage(string bowlerType)
    {
        switch (bowlerType)
        {
            case ("Right Arm Fast"):
            case ("Left Arm Fast"):
                return bowlerImages[0];
            default:
                return bowlerImages[1];
        }
    }

    /// <summary>
    /// teamLogos needs 8 entries; an unknown code shares index 7 with the last listed code.
    /// </summary>
    public Sprite GetTeamLogo(string teamShortCode)
    {
        switch (teamShortCode)
        {
            case ("RR"):
                return teamLogos[0];
            case ("CHV"):
                return teamLogos[1];
            case ("COV"):
                return teamLogos[2];
            case ("DD"):
                return teamLogos[3];
            case ("KHT"):
                return teamLogos[4];
            case ("RK"):
                return teamLogos[5];
            case ("SS"):
                return teamLogos[6];
            default:
                return teamLogos[7];
        }
    }

    /// <summary>
    /// The cases mirror GetTeamLogo, so the two switches must stay in step for a code's logo and
    /// name to agree.
    /// </summary>
    public string GetTeamName(string teamShortCode)
    {
        switch (teamShortCode)
        {
            case ("RR"):
                return "Rangpur Riders";
            case ("CHV"):
                return "Chittagong Vipers";
            case ("COV"):
                return "Comilla Viceroys";
            case ("DD"):
                return "Dhaka Dynamos";
            case ("KHT"):
                return "Khulna Tigers";
            case ("RK"):
                return "Rajshahi Knights";
            case ("SS"):
                return "Sylhet Supers";
            default:
                return "Barisal Beasts";
        }
    }
}
