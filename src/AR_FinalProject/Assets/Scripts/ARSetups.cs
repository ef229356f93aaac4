/*
 * Applies camera settings chosen in the Inspector once the Vuforia camera is running. Start hooks
 * OnTrackablesUpdated to the scene's VuforiaBehaviour. The first callback applies the torch, the
 * focus mode and, if one is given, the frame format. isSetuped then stops later callbacks from
 * applying them again. SwapFlashLight flips the torch flag and applies it at once.
 */
using UnityEngine;
using Vuforia;

public class ARSetups : MonoBehaviour {
	[Tooltip("Set flashlight on start?")]
	public bool flashLight;
	[Tooltip("What kind focus mode?")]
	public CameraDevice.FocusMode focusMode;
	[Tooltip("What is pixel format the AR camera?")]
	public Image.PIXEL_FORMAT pixelFormat;

	private bool isSetuped;
	// Use this for initialization
	void Start () {
		//Now, I need to wait until camera set yet
		VuforiaBehaviour vb = (VuforiaBehaviour)GameObject.FindObjectOfType (typeof (VuforiaBehaviour));
		if(vb) {
			vb.RegisterTrackablesUpdatedCallback (OnTrackablesUpdated);
		}
	}

	public void SwapFlashLight() {
		flashLight = ! flashLight;
		CameraDevice.Instance.SetFlashTorchMode (flashLight);
	}

	void OnTrackablesUpdated() {
		if (!isSetuped) {
			//yup, camera available
			CameraDevice.Instance.SetFlashTorchMode(flashLight);
			CameraDevice.Instance.SetFocusMode(focusMode);
			// UNKNOWN_FORMAT leaves the camera's default frame format unchanged.
			if(pixelFormat != Image.PIXEL_FORMAT.UNKNOWN_FORMAT) {
				CameraDevice.Instance.SetFrameFormat(pixelFormat, true);
			}
			isSetuped = true;
		}
	}
}
