using UnityEngine;

public class _GameCenter : MonoBehaviour {
	// Opens the platform's leaderboard; _MainMenu.callGameCenter sends "ShowLB" here.
	void ShowLB()
	{
		Social.ShowLeaderboardUI();
	}
}
