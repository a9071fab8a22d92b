// Replacement for the SWP slot-machine plug-in, which can't be had here, written from its callers:
// StartStopReels starts the reels, and stops them each on a random symbol; a finished spin raises
// OnFullMatch when every reel shows the same symbol, else OnReelsFinished.
using System;
using UnityEngine;

public class SWP_SlotMachine : MonoBehaviour
{
	public delegate void OnReelsFinishedEvent(GameObject go);
	public delegate void OnFullMatchEvent(GameObject go);

	public event OnReelsFinishedEvent OnReelsFinished;
	public event OnFullMatchEvent OnFullMatch;

	public int[] Reels = new int[3];
	public int SymbolCount = 6;
	private bool spinning;

	public void StartStopReels()
	{
		spinning = !spinning;
		if (spinning)
		{
			return;
		}
		for (int i = 0; i < Reels.Length; i++)
		{
			Reels[i] = UnityEngine.Random.Range(0, SymbolCount);
		}
		if (Array.TrueForAll(Reels, symbol => symbol == Reels[0]))
		{
			OnFullMatch(gameObject);
		}
		else
		{
			OnReelsFinished(gameObject);
		}
	}
}
