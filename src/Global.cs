using UnityEngine;

public class Global : MonoBehaviour {
	/// <summary>
	/// Holds the last accelerometer y read by Girl1Scripts.Tilted, so other scripts can read it.
	/// </summary>
	public static float tiltY = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
