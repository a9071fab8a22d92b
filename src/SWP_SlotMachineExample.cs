/*
 * Relays slot machine events to ActionObject: a finished spin sends RollDone with 1, and a full
 * match sends RollDone with 3.
 */
using UnityEngine;

public class SWP_SlotMachineExample : MonoBehaviour {

	public GameObject ActionObject;

    private void Start()
    {
        // Requires an SWP_SlotMachine on this same GameObject when Start runs.
        GetComponent<SWP_SlotMachine>().OnReelsFinished += new SWP_SlotMachine.OnReelsFinishedEvent(OnReelsFinished);
        GetComponent<SWP_SlotMachine>().OnFullMatch += new SWP_SlotMachine.OnFullMatchEvent(OnFullMatch);
    }

	public void StartSpin()
	{	
		GetComponent<SWP_SlotMachine>().StartStopReels();
	}

	private void OnReelsFinished(GameObject go)
	{
		ActionObject.SendMessage ("RollDone", 1);
	}

	private void OnFullMatch(GameObject go)
	{
		ActionObject.SendMessage ("RollDone", 3);
		Debug.Log("(* * * * *  FULL MATCH  * * * * *)");
	}
}
