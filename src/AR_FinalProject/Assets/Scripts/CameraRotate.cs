/*
 * Turns the view with a drag by the first touch, spinning this object horizontally and orbiting
 * the main camera vertically around it.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour {
	float inputX;
	float inputY;

	[SerializeField] float inputSensitivityX = 30000f;
	[SerializeField] float inputSensitivityY = -15000f;

	void Update () {
		if(Input.touchCount == 0) return;
		// Dividing by the screen size turns the drag into a fraction of the screen. For example,
		// 54 px on a 1080-wide screen is 0.05, and 0.05 × 30000 × 0.0167 s is about 25 degrees.
		inputX = Input.GetTouch(0).deltaPosition.x / Screen.width;
		inputY = Input.GetTouch(0).deltaPosition.y / Screen.height;
		inputX *= inputSensitivityX * Time.deltaTime;
		inputY *= inputSensitivityY * Time.deltaTime;
		transform.Rotate(Vector3.up * inputX);
		Camera.main.transform.RotateAround(transform.position, transform.right, inputY);
	}
}
