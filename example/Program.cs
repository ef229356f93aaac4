// The start: plays the Unity editor and engine: builds the AR scene, then runs a frame a line of input.
using System.Reflection;
using UnityEngine;
using Vuforia;

/// <summary>
/// Keeps handles to the objects that Step drives and ToString reports.
/// </summary>
public class Scene {
	public Transform camera, model;
	public ARSetups setups;
	public ImageTargetBehaviour target;
	public UnityEngine.UI.Image screen;
	public RectTransform icon;
	public GameObject helper;
	public AppController app;

	public Scene() {
		// Clears every GameObject, coroutine and the level and quit flags, so a second Scene
		// starts empty; CameraDevice.Instance is not reset.
		Engine.NewScene();
		camera = new GameObject().AddComponent<Camera>().transform;
		camera.position = new System.Numerics.Vector3(0, 1, -2);
		camera.gameObject.AddComponent<VuforiaBehaviour>();
		setups = camera.gameObject.AddComponent<ARSetups>();
		setups.focusMode = CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO;
		setups.pixelFormat = Vuforia.Image.PIXEL_FORMAT.RGB888;
		target = new GameObject().AddComponent<ImageTargetBehaviour>();
		target.TrackableName = "Marker";
		target.gameObject.AddComponent<WireframeTrackableEventHandler>();
		model = new GameObject().AddComponent<CameraRotate>().transform;
		// Parenting makes the model's Renderer, Collider and WireframeBehaviour show up in the
		// target's GetComponentsInChildren, which follows parent links.
		model.parent = target.transform;
		model.gameObject.AddComponent<Renderer>();
		model.gameObject.AddComponent<Collider>();
		model.gameObject.AddComponent<WireframeBehaviour>();
		screen = new GameObject().AddComponent<UnityEngine.UI.Image>();
		screen.color = new Color(0, 0, 0, 1);
		icon = new GameObject().AddComponent<RectTransform>();
		helper = new GameObject();
		app = new GameObject().AddComponent<AppController>();
		// Set needs the exact name of a non-public instance field; a wrong name makes GetField
		// return null, and SetValue then throws NullReferenceException.
		Set(app, "loadingScreen", screen);
		Set(app, "loadingIcon", icon);
		var ui = app.gameObject.AddComponent<UIManager>();
		Set(ui, "imgTarget", target);
		Set(ui, "liveScreenHelper", helper);
	}

	// As Unity's scene loader sets a [SerializeField] field.
	public static void Set(object script, string field, object value) => script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

	/// <summary>
	/// Acts on the first space-separated word and always runs one 0.25 s frame, so an empty or
	/// unknown line only advances time; a missing argument throws IndexOutOfRangeException.
	/// </summary>
	public void Step(string line) {
		var word = line.Split(' ');
		if (word[0] == "track") target.SetStatus(Enum.Parse<TrackableBehaviour.Status>(word[1]));
		// The touch and the Cancel button last one frame, because Frame clears Input after its
		// updates.
		if (word[0] == "touch") Input.touches = new[] { new Touch { deltaPosition = { x = float.Parse(word[1]), y = float.Parse(word[2]) } } };
		if (word[0] == "flash") setups.SwapFlashLight();
		if (word[0] == "load") app.LoadScene(int.Parse(word[1]));
		if (word[0] == "quit") app.QuitApp();
		if (word[0] == "cancel") Input.button = "Cancel";
		Engine.Frame(0.25f);
	}

	public override string ToString() {
		var device = CameraDevice.Instance;
		return $"level {Application.loadedLevel} quit {Application.quitRequested} | screen {screen.color.a:0.00} {screen.gameObject.activeSelf} icon {icon.gameObject.activeSelf} | helper {helper.activeSelf}"
			+ $" | model {model.GetComponent<Renderer>().enabled} {model.eulerAngles.Y:0} | camera {camera.position:0.00} | torch {device.torch} {device.focusMode} {device.frameFormat}";
	}

	/// <summary>
	/// Quit is checked before each read, so the line that quits is still printed and no further
	/// input is read.
	/// </summary>
	static void Main() {
		var scene = new Scene();
		for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null; Console.WriteLine(scene)) scene.Step(line);
	}
}
