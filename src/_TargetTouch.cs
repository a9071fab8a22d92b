/*
 * Runs a tap game round. After each 3 seconds of unpaused play, a cycle turns on random touch
 * areas tagged YES. After touchWaitTime seconds, a coroutine hides all areas and retags them NO.
 * Each click is raycast against lm: a YES hit scores and hides that area, and a NO hit ends the
 * game. Best score, coins, the FX setting and an ad counter are stored in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class _TargetTouch : MonoBehaviour {
	public Text txtScore;
	public Text txtCurrentScore,txtBestScore;
	public GameObject[] TouchArea;
	/// <summary>
	/// touchTime grows at twice real time, so a new area appears about every half second; gameTime
	/// counts the 3 second gap between cycles.
	/// </summary>
	private float touchTime,gameTime,touchWaitTime;
	private int touchRand;
	private bool isNewCycle,MiniCycle;
	private int index;
	public LayerMask lm;
	public AudioClip yesSound,noSound,GameOverSound;
	private RaycastHit hit;
	private Ray ray;
	private int Gold;
	private int Score;
	public GameObject Particles;
	public bool isOver;
	public GameObject PauseMenu,GameOverMenu;
	private bool isPause,isOnceBit;
	public GameObject NoEnoughCoins;
	public GameObject ScoreBitParticles;
	public AudioClip scoreBitSound;
	public GameObject[] Ads;

	void Start () {
		PlayerPrefs.SetInt ("Tutorial", 2);
		isOnceBit = false;
		GlobalData.IsPaused = false;
		for(int i=0;i<TouchArea.Length;i++){
			TouchArea[i].SetActive(false);
			TouchArea[i].GetComponent<MeshRenderer>().enabled = false;
		}
		touchWaitTime = 3;
		isNewCycle = true;
	}


	void GameOver(){
		int bestScore;
		bestScore=PlayerPrefs.GetInt ("BESTSCORE");
		if (bestScore < Score) {
			bestScore = Score;
			PlayerPrefs.SetInt("BESTSCORE",bestScore);
		}
		txtCurrentScore.text = ""+Score;
		txtBestScore.text = ""+bestScore;
		// An FX value below 1, including the unset default of 0, means sound is on.
		if(PlayerPrefs.GetInt ("FX") < 1){
			audio.PlayOneShot (GameOverSound);
		}
		PauseMenu.SetActive (false);
		GameOverMenu.SetActive (true);
		GlobalData.IsPaused = true;
		// adIndex counts game overs: stored 0 becomes 1, 1 becomes 2, and 2 shows the interstitial
		// and resets to 0, so the ad shows on every third game over.
		int adInc=PlayerPrefs.GetInt("adIndex");
		if(adInc>1){
			adInc=0;
			Ads[0].SendMessage("ShowInt");
		}else{
			adInc++;
		}
		PlayerPrefs.SetInt("adIndex",adInc);
	}

	public void PauseGame(){
		if (!isPause) {
			// Requiring a running time scale stops a second pause while the game is already
			// frozen.
			if(Time.timeScale>0){
				GlobalData.IsPaused = true;
				isPause=true;
				Ads[0].SendMessage("ShowInt");
				PauseMenu.SetActive (true);
				Time.timeScale = 0;
			}
		}
	}

	public void ResumeGame(){
			PauseMenu.SetActive (false);
			Time.timeScale = 1;
			isPause=false;
			GlobalData.IsPaused = false;
	}
	public void ExitGame(){
		PauseMenu.SetActive (false);
		Time.timeScale = 1;
		StartCoroutine (WaitForOver ());
		GlobalData.IsPaused = false;
	}
	public void restartGame(){
		int Gold=PlayerPrefs.GetInt("COINS");
		// A restart costs five coins; with fewer, a notice appears and the scene stays loaded.
		if(Gold>=5){
			Application.LoadLevel ("GamePlay");
			Gold-=5;
			PlayerPrefs.SetInt("COINS",Gold);
		}else{
			NoEnoughCoins.SetActive(true);
		}
		Time.timeScale = 1;
	}
	IEnumerator WaitForOver(){
		yield return new WaitForSeconds (0.1f);
		Application.LoadLevel ("ShopMenu");
	}
	void Update(){
		txtScore.text = ""+Score;
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Input.GetKeyDown("mouse 0") && Physics.Raycast(ray,out hit,1000,lm)){
			if(Time.timeScale>0 ){
				if(hit.collider.tag == "YES"){
					int bestScore;
					bestScore=PlayerPrefs.GetInt ("BESTSCORE");
					// The best-score effect fires once per round, on the first YES hit once Score
					// reaches the stored best, checked before the increment.
					if(Score>=bestScore && !isOnceBit){
						if(PlayerPrefs.GetInt ("FX") < 1){
							audio.PlayOneShot (scoreBitSound);
						}
						ScoreBitParticles.SetActive(true);
						isOnceBit=true;
						StartCoroutine(waitForScoreBitParticles());
					}
					Score++;

					if(PlayerPrefs.GetInt ("FX") < 1){
						audio.PlayOneShot (yesSound);
					}
					hit.collider.gameObject.SetActive(false);
					Instantiate(Particles,hit.point,Quaternion.identity);
				}else if(hit.collider.tag=="NO"){
					if(PlayerPrefs.GetInt ("FX") < 1){
						audio.PlayOneShot (noSound);
					}
					// isOver makes sure repeated NO clicks run GameOver only once.
					if(isOver==false){
						isOver=true;
						GameOver();
					}
				}
			}
		}

		if (isNewCycle) {
			if(Time.timeScale>0){
				gameTime+=Time.deltaTime;
				// A cycle is ended by a single coroutine started here, so areas stay available for
				// touchWaitTime seconds.
				if(gameTime > 3){
					index=0;
					MiniCycle = true;
					gameTime = 0;
					isNewCycle = false;
					StartCoroutine(WaitForTouchDisable(touchWaitTime));
				}
			}
		}

		if (MiniCycle) {
			if(Time.timeScale>0){
				touchTime += Time.deltaTime*2;
				if(touchTime > 1){
					touchTime = 0;
					setTouchableArea();
					
				}
			}
		}


	}

	IEnumerator waitForScoreBitParticles(){
		yield return new WaitForSeconds(1f);
		ScoreBitParticles.SetActive(false);
	}
	IEnumerator WaitForTouchDisable(float tWait){
		yield return new WaitForSeconds (tWait);
		for (int i=0; i<TouchArea.Length; i++) {
			TouchArea[i].SetActive(false);
			TouchArea[i].tag="NO";
		}
		isNewCycle=true;
		MiniCycle=false;
	}
	void setTouchableArea(){
		// The loop runs once, and the random pick may land on an area that is already active.
		for (int i = 0; i < 1; i++) {
			touchRand = Random.Range(0,TouchArea.Length);
			TouchArea[touchRand].SetActive(true);
			TouchArea[touchRand].gameObject.name=""+index;
			TouchArea[touchRand].tag="YES";
		}

	}
}
