/*
 * Lets the player step through four girl portraits and stores the choice in PlayerPrefs under
 * MYGF. A model whose GL flag is below 1 shows a price and the second button image instead. Update
 * refreshes the coin count and reapplies the choice every frame. selectedGF passes control to the
 * shop menu's selectDone, which charges coins and starts play.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionManager : MonoBehaviour {
	int GFModel;
	public Text txtCoins;
	public Sprite[] girls;
	public Image Choice;
	public Sprite[] btnImg;
	public GameObject price;
	public Image ActionButton;
	public _ShopMenu sm;
	void Awake()
	{
		
	}

	// Use this for initialization
	void Start () {
		// Sets every GL flag to 2, so each locked check below, which tests for values under 1,
		// fails and all models count as available.
		PlayerPrefs.SetInt("GL1", 2);
		PlayerPrefs.SetInt("GL2", 2);
		PlayerPrefs.SetInt("GL3", 2);
	}
	
	// Update is called once per frame
	void Update () {
		txtCoins.text = "" + PlayerPrefs.GetInt("COINS");
		setGirlModel();
	}

	void setGirlModel()
	{
		price.SetActive(false);
		ActionButton.sprite=btnImg[0];
		// Model 0 is always free; for models 1 to 3 a locked one resets MYGF to 0, so selecting it
		// falls back to the first girl.
		switch(GFModel)
		{
		case 0:
			PlayerPrefs.SetInt("MYGF",0);
			price.SetActive(false);
			ActionButton.sprite=btnImg[0];
			break;
		case 1:
			if(PlayerPrefs.GetInt("GL1")<1)
			{
				price.SetActive(true);
				ActionButton.sprite=btnImg[1];
				PlayerPrefs.SetInt("MYGF",0);
			}
			else
			{
				PlayerPrefs.SetInt("MYGF",GFModel);
				price.SetActive(false);
				ActionButton.sprite=btnImg[0];
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("GL2")<1)
			{
				PlayerPrefs.SetInt("MYGF",0);
				price.SetActive(true);
				ActionButton.sprite=btnImg[1];
			}
			else
			{
				PlayerPrefs.SetInt("MYGF",GFModel);
				price.SetActive(false);
				ActionButton.sprite=btnImg[0];
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt("GL3")<1)
			{
				PlayerPrefs.SetInt("MYGF",0);
				price.SetActive(true);
				ActionButton.sprite=btnImg[1];
			}
			else
			{
				PlayerPrefs.SetInt("MYGF",GFModel);
				price.SetActive(false);
				ActionButton.sprite=btnImg[0];
			}
			break;
		}

	}
	
	public void NextGirl()
	{
		// Keeps the index within 0 to 3, matching the cases above, so girls must hold at least
		// four sprites.
		if(GFModel<3)
		{
			GFModel=GFModel+1;
		}
		Choice.sprite = girls[GFModel];
	}
	
	public void PrevGirl()
	{
		if(GFModel>0)
		{
			GFModel=GFModel-1;
		}
		Choice.sprite = girls[GFModel];
	}
	
	public void selectedGF()
	{
		sm.selectDone();
		GlobalData.IsPaused = false;
		GlobalData.ShowGameEnd = false;
		GlobalData.SelectedCharacter = PlayerPrefs.GetInt("MYGF");
	}
}
