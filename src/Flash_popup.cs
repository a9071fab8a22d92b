using UnityEngine;
using System.Collections;

public class Flash_popup : MonoBehaviour {

	private float tm;
	private float val;
	private float valy;
	private bool isWaiting;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// tm counts seconds since the last reset; after 0.6 s the popup switches scale until
		// WaitForNormal zeroes tm 0.2 s later.
		tm += Time.deltaTime ;
if (tm > 0.6f){
			val = Mathf.Clamp(0f,0.02f,Time.deltaTime);
			valy = Mathf.Clamp(0f,0.03f,Time.deltaTime);
			transform.localScale = new Vector3(val,valy,0);
			// This branch keeps running every frame until the reset lands; the reset starts once.
			if (!isWaiting) {
				isWaiting = true;
				StartCoroutine (WaitForNormal(0.2f));
			}
} else {
			val = Mathf.Clamp (0.03f,0,Time.smoothDeltaTime/50);
			transform.localScale = new Vector3(val,val,0);
}
	}
	private IEnumerator WaitForNormal(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		tm = 0;
		isWaiting = false;
	}
	// Hiding the popup stops its coroutines, so the reset starts again when it shows.
	void OnDisable () {
		isWaiting = false;
	}
}
