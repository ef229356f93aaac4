// Stand-in for the Vuforia AR SDK: the members that the scripts and the example call. SetStatus plays the tracker.
using UnityEngine;

namespace Vuforia {
	public class CameraDevice {
		public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_CONTINUOUSAUTO }
		public static CameraDevice Instance { get; } = new();
		public bool torch;
		public FocusMode focusMode;
		public Image.PIXEL_FORMAT frameFormat;
		/// <summary>
		/// Always succeeds here; Vuforia's SetFlashTorchMode returns false where there is no torch.
		/// </summary>
		public void SetFlashTorchMode(bool on) => torch = on;
		public void SetFocusMode(FocusMode mode) => focusMode = mode;
		/// <summary>
		/// A false flag is ignored here, while Vuforia turns that format off.
		/// </summary>
		public void SetFrameFormat(Image.PIXEL_FORMAT format, bool enabled) {
			if (enabled) frameFormat = format;
		}
	}
	public class Image {
		public enum PIXEL_FORMAT { UNKNOWN_FORMAT, RGB888 }
	}

	public class VuforiaBehaviour : MonoBehaviour {
		event Action trackablesUpdated;
		public void RegisterTrackablesUpdatedCallback(Action callback) => trackablesUpdated += callback;
		void Update() => trackablesUpdated?.Invoke();
	}

	public interface ITrackableEventHandler {
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}
	public class TrackableBehaviour : MonoBehaviour {
		public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }
		event Action<Status, Status> changed;
		public Status CurrentStatus { get; private set; }
		public string TrackableName;
		public void RegisterTrackableEventHandler(ITrackableEventHandler handler) => changed += handler.OnTrackableStateChanged;
		public void SetStatus(Status status) {
			var previous = CurrentStatus;
			CurrentStatus = status;
			changed?.Invoke(previous, status);
		}
	}
	public class ImageTargetBehaviour : TrackableBehaviour { }
	public class WordAbstractBehaviour : TrackableBehaviour { }
	public class WireframeBehaviour : Behaviour { }
}
