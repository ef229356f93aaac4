/*
 * Handles scene changes and the Cancel button, with an optional black fade. Start fades the
 * loading screen from its current alpha to zero and hides it. LoadScene fades the screen to
 * opaque, then spins the icon while the level loads asynchronously. Without a loading screen, it
 * loads straight away. Cancel either goes back to scene 0 or quits, depending on returnCommand.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AppController : MonoBehaviour {
	internal enum returnType{Back, Quit};
	[SerializeField] returnType returnCommand;
	[SerializeField] Image loadingScreen;
	[SerializeField] RectTransform loadingIcon;

	void Start() {
		if (loadingScreen != null) {
			StartCoroutine (UnFade ());	
		}
	}
	IEnumerator UnFade() {
		loadingIcon.gameObject.SetActive (false);
		while (loadingScreen.color.a > 0) {
			// Alpha drops by deltaTime, so a full fade takes about one second. The last step can
			// go below zero, which ends the loop.
			loadingScreen.color = new Color (0, 0, 0, loadingScreen.color.a - Time.deltaTime);
			yield return null;
		}
		loadingScreen.gameObject.SetActive (false);
	}
	IEnumerator FadeAndLoad(int levelIndex) {
		loadingScreen.gameObject.SetActive (true);
		while (loadingScreen.color.a < 1) {
			loadingScreen.color = new Color (0, 0, 0, loadingScreen.color.a + Time.deltaTime);
			yield return null;
		}
		loadingIcon.gameObject.SetActive (true);
		AsyncOperation async = Application.LoadLevelAsync (levelIndex);
		while(!async.isDone) {
			// The icon turns 30 degrees per frame, so its speed depends on the frame rate.
			loadingIcon.Rotate(Vector3.back * 30);
			yield return null;
		}
	}

	public void QuitApp() {
		Application.Quit ();
	}

	public void LoadScene(int index) {
		if (loadingScreen != null) {
			StartCoroutine (FadeAndLoad (index));
		} else {
			Application.LoadLevel (index);
		}
	}

	void Update() {
		if(Input.GetButtonDown("Cancel")) {
			if(returnCommand == returnType.Back) {
				LoadScene(0);
			} else {
				QuitApp();
			}
		}
	}
}
