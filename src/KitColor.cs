/*
 * Applies team kit textures, cap colours and per-player head, hair and facial-hair variants to the
 * match's character renderers. Awake publishes the component as a static instance, and Init stores
 * the two teams and the level and then applies kits and caps at once. Kit textures come from two
 * parallel texture arrays indexed by team short code, and InvertTeamKitForCamera can swap in the
 * left-handed set; cap colours come from a fixed table. The three set*Features methods toggle mesh
 * variants and tint hair and skin for the striker, the non-striker and the bowler. All writes go
 * to sharedMaterials, so every renderer sharing those materials sees the change.
 */
using System.Collections.Generic;
using UnityEngine;

public class KitColor : MonoBehaviour {

    /// <summary>
    /// Set in Awake; if several instances exist, the last one to wake wins.
    /// </summary>
    public static KitColor instance;

    [Header("Team Kits")]
    public SkinnedMeshRenderer playerTeam;
    public SkinnedMeshRenderer opponentTeam;
    public SkinnedMeshRenderer capColor_Batsman;
    public SkinnedMeshRenderer capColor_Fielder;
    [Tooltip("0-RR,1-CHV,2-COV,3-DD,4-KHT,5-RK,6-SS,7-BB")]
    public Texture[] teamKitsRighty;
    /// <summary>
    /// Parallel to teamKitsRighty and read when the batsman is left-handed.
    /// </summary>
    public Texture[] teamKitsLefty;

    /// <summary>
    /// Stored by Init. Only the cap colours in SetTeamKitColors read these, so calling
    /// SetTeamKitColors before Init throws on a null team.
    /// </summary>
    private TeamDef playerTeamT;
    private TeamDef opponentTeamT;
    private LevelDef level;

    [Header("Stadium Crowd")]
    public MeshRenderer crowd;

    [Header("Batsman Features")]
    public List<GameObject> heads_Striker;
    public List<GameObject> hairSyleObjects_Batsman;
    public List<GameObject> moustacheObjects_Batsman;
    public List<GameObject> beardObjects_Batsman;
    [Tooltip("Array to add both normal as well as Euro style")]
    public SkinnedMeshRenderer hairColor_Batsman;
    [Tooltip("Array to add both normal as well as Euro style")]
    public SkinnedMeshRenderer skinColor_Batsman;

    [Header("NonStriker Features")]
    public List<GameObject> heads_NonStriker;
    public List<GameObject> hairSyleObjects_NonStriker;
    public List<GameObject> moustacheObjects_NonStriker;
    public List<GameObject> beardObjects_NonStriker;
    [Tooltip("Array to add both normal as well as Euro style")]
    public SkinnedMeshRenderer hairColor_NonStriker;
    [Tooltip("Array to add both normal as well as Euro style")]
    public SkinnedMeshRenderer skinColor_NonStriker;

    [Header("Bowler Features")]
    public List<GameObject> hairSyleObjects_Bowler;
    public List<GameObject> moustacheObjects_Bowler;
    public List<GameObject> beardObjects_Bowler;
    [Tooltip("Array to add both normal as well as Euro style")]
    public SkinnedMeshRenderer hairColor_Bowler;
    public SkinnedMeshRenderer skinColor_Bowler;

    void Awake () {
        instance = this;
	}

    public void Init(TeamDef playerTeam, TeamDef opponentTeam, LevelDef level) {
        this.playerTeamT = playerTeam;
        this.opponentTeamT = opponentTeam;
        this.level = level;

        this.SetTeamKitColors();
    }

    public void SetTeamKitColors() {
        // Kit textures take the team short names from FullGameManager rather than from the stored
        // TeamDefs, and they always use the right-handed set.
        this.playerTeam.sharedMaterials[2].mainTexture = getTeamTexture(true, FullGameManager.instance.playerTeam.shortName); 							// player kit (Bowling+Batting)
        this.opponentTeam.sharedMaterials[1].mainTexture = getTeamTexture(true, FullGameManager.instance.opponentTeam.shortName); // opponent kit

        // The batsman's cap takes the player team's colour, and the fielder's cap takes the
        // opponent's colour.
        this.capColor_Batsman.sharedMaterials[4].color = getPrimaryColor(playerTeamT.shortName); 						// player cap on the batsman
        this.capColor_Fielder.sharedMaterials[0].color = getPrimaryColor(opponentTeamT.shortName); 				// opponent cap on the fielder
    }

	/// <summary>
	/// Swaps both kits between the left- and right-handed texture sets; only the textures change,
	/// and the caps keep their colours.
	/// </summary>
	public void InvertTeamKitForCamera (bool isBatsmanRightHanded) {
		this.playerTeam.sharedMaterials[2].mainTexture = getTeamTexture(isBatsmanRightHanded, FullGameManager.instance.playerTeam.shortName); 		// player kit (Bowling+Batting)
		this.opponentTeam.sharedMaterials[1].mainTexture = getTeamTexture(isBatsmanRightHanded, FullGameManager.instance.opponentTeam.shortName); // opponent kit
	}

    /// <summary>
    /// Maps a short code to an array index. An unknown or null code falls back to element 7, the
    /// same result as "BB".
    /// </summary>
    private Texture getTeamTexture(bool isBatsmanRightHanded, string teamShortCode) {
        switch (teamShortCode) {
            case "RR":
                return isBatsmanRightHanded ? teamKitsRighty[0] : teamKitsLefty[0];
            case "CHV":
                return isBatsmanRightHanded ? teamKitsRighty[1] : teamKitsLefty[1];
            case "COV":
                return isBatsmanRightHanded ? teamKitsRighty[2] : teamKitsLefty[2];
            case "DD":
                return isBatsmanRightHanded ? teamKitsRighty[3] : teamKitsLefty[3];
            case "KHT":
                return isBatsmanRightHanded ? teamKitsRighty[4] : teamKitsLefty[4];
            case "RK":
                return isBatsmanRightHanded ? teamKitsRighty[5] : teamKitsLefty[5];
            case "SS":
                return isBatsmanRightHanded ? teamKitsRighty[6] : teamKitsLefty[6];
            case "BB":
                return isBatsmanRightHanded ? teamKitsRighty[7] : teamKitsLefty[7];
        }

		return isBatsmanRightHanded ? teamKitsRighty[7] : teamKitsLefty[7];
    }

    /// <summary>
    /// "BB" has no case here, so it shares the fallback colour with any unknown code.
    /// </summary>
    private Color getPrimaryColor(string teamShortCode) {
        switch (teamShortCode) {
            case "RR":
                return ObtariaUtils.ColorRGB(16, 16, 56);
            case "CHV":
                return ObtariaUtils.ColorRGB(223, 26, 32);
            case "COV":
                return ObtariaUtils.ColorRGB(215, 0, 0);
            case "DD":
                return ObtariaUtils.ColorRGB(28, 96, 239);
            case "KHT":
                return ObtariaUtils.ColorRGB(235, 84, 0);
            case "RK":
                return ObtariaUtils.ColorRGB(217, 183, 13);
            case "SS":
                return ObtariaUtils.ColorRGB(109, 175, 28);
        }

        return ObtariaUtils.ColorRGB(56, 203, 182);
    }

    /// <summary>
    /// Two hard-coded first names get head variant 0 and keep whichever hair, moustache and beard
    /// objects were last active. Everyone else gets head 1, the hair style at index
    /// hairStyleNumber, and only the first moustache and beard objects shown or hidden. Hair and
    /// skin tints apply in both branches, and a null FirstName throws.
    /// </summary>
    public void setBatsmanFeatures(TeamPlayer b) {
        if (b.FirstName.Equals("Virat")||b.FirstName.Equals("Mashrafe")){
            activateDeactivateGameObject(heads_Striker, 0);
            ObtariaUtils.LogWarning("Striker Virat");
        } else {
            activateDeactivateGameObject(heads_Striker, 1);
            activateDeactivateGameObject(hairSyleObjects_Batsman, b.hairStyleNumber);
            moustacheObjects_Batsman[0].SetActive(b.hasMoustache);
            beardObjects_Batsman[0].SetActive(b.hasBeard);
            ObtariaUtils.LogWarning("Striker Not Virat");
        
        }

        hairColor_Batsman.sharedMaterials[0].color = CommonMethods.hairColors(b.hairColor);
        skinColor_Batsman.sharedMaterials[0].color = (CommonMethods.skinColors(b.skinColor));
    }

    /// <summary>
    /// Follows the same rules as setBatsmanFeatures but applies them to the non-striker's objects
    /// and materials, and it does not log.
    /// </summary>
    public void setNonStrikerFeatures(TeamPlayer b) {

        if (b.FirstName.Equals("Virat")||b.FirstName.Equals("Mashrafe")) {
            activateDeactivateGameObject(heads_NonStriker, 0);
        } else {
            activateDeactivateGameObject(heads_NonStriker, 1);
            activateDeactivateGameObject(hairSyleObjects_NonStriker, b.hairStyleNumber);
            moustacheObjects_NonStriker[0].SetActive(b.hasMoustache);
            beardObjects_NonStriker[0].SetActive(b.hasBeard);
        }

        hairColor_NonStriker.sharedMaterials[0].color = CommonMethods.hairColors(b.hairColor);
        skinColor_NonStriker.sharedMaterials[0].color = (CommonMethods.skinColors(b.skinColor));
    }

    /// <summary>
    /// The bowler has no head variants, so the hair, moustache and beard choices apply to every
    /// player.
    /// </summary>
    public void setBowlerFeatures(TeamPlayer b) {
        activateDeactivateGameObject(hairSyleObjects_Bowler, b.hairStyleNumber);
        moustacheObjects_Bowler[0].SetActive(b.hasMoustache);
        beardObjects_Bowler[0].SetActive(b.hasBeard);

        hairColor_Bowler.sharedMaterials[0].color = CommonMethods.hairColors(b.hairColor);
        skinColor_Bowler.sharedMaterials[0].color = (CommonMethods.skinColors(b.skinColor));
    }

    /// <summary>
    /// Hides every part and then shows the one at partNumber, so exactly one stays active; for
    /// example, partNumber 2 in a list of four leaves only the third part visible. An out-of-range
    /// index throws after all the parts are already hidden.
    /// </summary>
    private void activateDeactivateGameObject (List<GameObject> parts, int partNumber) {
        foreach (GameObject part in parts) {
            part.SetActive(false);
        }
        parts[partNumber].SetActive(true);
    }
}
