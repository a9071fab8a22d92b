/*
 * Plain data holder for one touch: position, swipe completion flag and start time.
 */
using UnityEngine;

public class TouchInfo {
	public Vector2 touchPosition;
	public bool swipeComplete;
	public float timeSwipeStarted;
}
