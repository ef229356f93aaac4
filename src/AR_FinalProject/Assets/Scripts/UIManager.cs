/*
 * Every frame, shows liveScreenHelper while imgTarget is not detected, tracked or
 * extended-tracked, and hides it otherwise.
 */
using UnityEngine;
using Vuforia;

public class UIManager : MonoBehaviour {
	[SerializeField] ImageTargetBehaviour imgTarget;
	[SerializeField] GameObject liveScreenHelper;

	bool ScanMarkerStatus() {
		return imgTarget.CurrentStatus == TrackableBehaviour.Status.DETECTED
			|| imgTarget.CurrentStatus == TrackableBehaviour.Status.TRACKED
				|| imgTarget.CurrentStatus == TrackableBehaviour.Status.EXTENDED_TRACKED;
	}

	void Update() {
		liveScreenHelper.SetActive (!ScanMarkerStatus ());
	}
}
