/*
 * On load, shows each earned award's texture according to the GlobalData flags: index 0 is bronze,
 * 1 silver, 2 gold.
 */
using UnityEngine;

public class AchievementsScript : MonoBehaviour {
	public GUITexture[] awardGuiTextures;
	public Texture[] awardTextures;

	void Awake(){
		if(GlobalData.HasGold){
			awardGuiTextures[2].texture = awardTextures[2];
		}
		if(GlobalData.HasSilver){
			awardGuiTextures[1].texture = awardTextures[1];
		}
		if(GlobalData.HasBronze){
			awardGuiTextures[0].texture = awardTextures[0];
		}
	}
}
