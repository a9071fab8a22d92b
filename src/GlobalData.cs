/*
 * Holds game-wide state in two forms: static fields shared across scenes, and bool settings stored
 * in PlayerPrefs as 1 or 0, each under a key equal to its property's name. Awake keeps this object
 * alive across scene loads.
 */
using UnityEngine;

public class GlobalData : MonoBehaviour {

	public static int SelectedCharacter = 0;
	public static int SelectedBackground;
	public static bool IsPaused;
	public static bool ShowGameEnd;

	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void Awake () {
		DontDestroyOnLoad (this);
	}
	
	public static bool MusicOn {
		get {
			// A missing key defaults to 1, so music starts on; any stored value other than 1 reads
			// as off.
			int i = PlayerPrefs.GetInt ("MusicOn", 1);
			return (i == 1);
		}
		set {
			int i = value ? 1 : 0;
			PlayerPrefs.SetInt ("MusicOn", i);
		}
	}

	public static bool SoundsOn {
		get {
			int i = PlayerPrefs.GetInt ("SoundsOn", 1);
			return (i == 1);
		}
		set {
			int i = value ? 1 : 0;
			PlayerPrefs.SetInt ("SoundsOn", i);
		}
	}
	
	public static bool HasBronze {
		get {
			// Medals default to 0, so none is held until its setter stores true.
			int i = PlayerPrefs.GetInt ("HasBronze", 0);
			return (i == 1);
		}
		set {
			int i = value ? 1 : 0;
			PlayerPrefs.SetInt ("HasBronze", i);
		}
	}
	
	public static bool HasSilver {
		get {
			int i = PlayerPrefs.GetInt ("HasSilver", 0);
			return (i == 1);
		}
		set {
			int i = value ? 1 : 0;
			PlayerPrefs.SetInt ("HasSilver", i);
		}
	}
	
	public static bool HasGold {
		get {
			int i = PlayerPrefs.GetInt ("HasGold", 0);
			return (i == 1);
		}
		set {
			int i = value ? 1 : 0;
			PlayerPrefs.SetInt ("HasGold", i);
		}
	}
}
