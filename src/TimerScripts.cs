using UnityEngine;

/// <summary>
/// Counts elapsed seconds only while neither GlobalData.IsPaused nor TimerStopped is set.
/// </summary>
public class TimerScripts : MonoBehaviour {
	private const float START_TIME = 0;
	
	private float timer;
	private float startTime;

	public bool TimerStopped;
	public GUIStyle TimerStyle;
	
	void Start () 
	{
		startTime = Time.deltaTime;
		TimerStopped = false;
	}

	void OnGUI()
	{
		// Splits the count, rounded to whole seconds, into minutes and remaining seconds. For example,
		// 125.4 gives 2 and 5, shown as "02:05", and 59.6 gives 1 and 0, shown as "01:00".
		var minutes = Mathf.Floor(Mathf.Round(timer)/60);
		var seconds = Mathf.Round(timer) - minutes*60;
		
		GUI.Button(new Rect(20,10,50, 100), minutes.ToString("0#") + ":" + seconds.ToString("0#"), TimerStyle);
	}
	
	void Update () 
	{
		if (!GlobalData.IsPaused && !TimerStopped) {
			// Time.deltaTime scales with Time.timeScale, so a zero timeScale also halts the count.
			timer += Time.deltaTime;
		}
	}

	public float TimerValue {
		get {
			return timer;
		}
	}

	public string TimerValueFormatted {
		get {
			var minutes = Mathf.Floor(Mathf.Round(timer)/60);
			var seconds = Mathf.Round(timer) - minutes*60;
			return minutes.ToString("0#") + ":" + seconds.ToString("0#");
		}
	}
	
	public void Clear () {
		timer = 0;
	}

	public void Restart () {
		Clear ();
		TimerStopped = false;
	}

}
