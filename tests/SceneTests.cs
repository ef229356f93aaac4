/*
 * Drives the example Scene under xUnit: each test gets a fresh Scene from the field initializer,
 * feeds command lines through Step, and checks fields and the static state the stubs keep.
 * NewScene resets only the object list, coroutines and level flags, so torch, focus and frame
 * format carry over between scenes.
 */
using UnityEngine;
using Vuforia;
using Xunit;

// The engine is static: one class, so that the tests run in turn.
public class SceneTests {
	readonly Scene scene = new Scene();

	/// <summary>
	/// An empty line matches no command, so it only advances frames.
	/// </summary>
	void Run(int frames, string line = "") {
		for (var i = 0; i < frames; i++) scene.Step(line);
	}

	[Fact]
	public void FadesInAtStartThenOutToLoad() {
		Run(5);
		Assert.False(scene.screen.gameObject.activeSelf || scene.icon.gameObject.activeSelf);
		Run(1, "load 1");
		// One frame after the request, the level is still -1, the value NewScene sets.
		Assert.Equal(-1, Application.loadedLevel);
		Run(5);
		Assert.True(scene.icon.gameObject.activeSelf && Application.loadedLevel == 1);
	}

	[Fact]
	public void BackLoadsLevelZeroOrQuits() {
		Scene.Set(scene.app, "loadingScreen", null);
		Run(1, "cancel");
		Assert.Equal(0, Application.loadedLevel);
		Scene.Set(scene.app, "returnCommand", 1);
		Run(1, "cancel");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void CameraSetUpOnceAndTorchToggles() {
		scene.setups.flashLight = true;
		Run(1);
		var device = CameraDevice.Instance;
		Assert.True(device.torch && device.focusMode == scene.setups.focusMode && device.frameFormat == Image.PIXEL_FORMAT.RGB888);
		scene.setups.focusMode = CameraDevice.FocusMode.FOCUS_MODE_NORMAL;
		Run(1, "flash");
		Assert.False(device.torch || device.focusMode == scene.setups.focusMode);
		// This Scene clears the first one's objects; the check expects UNKNOWN_FORMAT to leave the
		// shared device at RGB888.
		var unknown = new Scene();
		unknown.setups.pixelFormat = Image.PIXEL_FORMAT.UNKNOWN_FORMAT;
		unknown.Step("");
		Assert.Equal(Image.PIXEL_FORMAT.RGB888, device.frameFormat);
	}

	[Fact]
	public void DragTurnsModelAndOrbitsCamera() {
		var start = scene.camera.position;
		Run(1, "touch 36 -64");
		Assert.Equal(250, scene.model.eulerAngles.Y, 3);
		Assert.NotEqual(start, scene.camera.position);
	}

	[Fact]
	public void TrackerShowsModelAndHidesHelper() {
		Run(1);
		var parts = new Behaviour[] { scene.model.GetComponent<Renderer>(), scene.model.GetComponent<Collider>(), scene.model.GetComponent<WireframeBehaviour>() };
		foreach (var status in new[] { "TRACKED", "NOT_FOUND", "EXTENDED_TRACKED", "DETECTED" }) {
			Run(1, "track " + status);
			Assert.Equal(status == "NOT_FOUND", scene.helper.activeSelf);
			Assert.All(parts, part => Assert.Equal(status is "TRACKED" or "DETECTED", part.enabled));
		}
	}
}
