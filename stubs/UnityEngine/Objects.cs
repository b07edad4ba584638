// Stand-in for Unity's scene objects and components (the engine is not rebuilt): the scripts' life cycle, which
// Application.Frame plays, and only the members that the scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;
		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }
		// The components of this type on objects that are active in the hierarchy.
		public static T[] FindObjectsOfType<T> () where T : Component {
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		/// <summary>
		/// Any string is taken as a tag in this stub. Unity throws when the tag is not defined in
		/// the project.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			// Awake is sent at once, even on an inactive object, and no OnEnable follows. Unity
			// delays Awake until the object is active, then calls OnEnable.
			component.Send("Awake");
			return component;
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject Find (string name) { return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		// Calls the script's method of that name, private ones included, where it has one.
		internal object Send (string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		class Call { public MonoBehaviour owner; public string method; public float due, rate; }
		class Routine { public MonoBehaviour owner; public string method; public IEnumerator body; }
		static readonly List<Call> calls = new List<Call>();
		static readonly List<Routine> routines = new List<Routine>();
		internal bool started;

		public void Invoke (string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			calls.Add(new Call { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke (string methodName) { calls.RemoveAll(c => c.owner == this && c.method == methodName); }
		public void StartCoroutine (string methodName) { Run((IEnumerator)Send(methodName), methodName); }
		public void StopCoroutine (string methodName) { routines.RemoveAll(r => r.owner == this && r.method == methodName); }

		// A coroutine runs at once up to its first yield.
		internal void Run (IEnumerator body, string method) {
			Routine routine = new Routine { owner = this, method = method, body = body };
			routines.Add(routine);
			Step(routine);
		}
		static void Step (Routine routine) {
			if (!routine.body.MoveNext()) routines.Remove(routine);
		}

		// Every invoke that fell due, several times where its rate is shorter than a frame.
		internal static void RunInvokes () {
			foreach (Call call in calls.ToArray()) {
				while (calls.Contains(call) && call.due <= Time.time) {
					if (call.rate > 0) call.due += call.rate; else calls.Remove(call);
					call.owner.Send(call.method);
				}
			}
		}
		// A coroutine waits while it yields a WWW or an AsyncOperation that is not done.
		internal static void RunCoroutines () {
			// Routines keep stepping after their object is deactivated. Unity stops them at that
			// point.
			foreach (Routine routine in routines.ToArray()) {
				object wait = routine.body.Current;
				if (routines.Contains(routine) && !(wait is WWW www && !www.isDone) && !(wait is AsyncOperation op && !op.isDone)) Step(routine);
			}
		}
		internal static void Clear () {
			calls.Clear();
			routines.Clear();
		}
	}

	public class Transform : Component {
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		Transform up;
		readonly List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world pose.
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Transform GetChild (int index) { return children[index]; }
		public Vector3 position {
			// Parent scale is ignored here. Unity scales the local position by the parent's scale.
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}
		public Quaternion rotation {
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); } }
		// An orthographic camera: the ray starts at the screen point's place on the camera's plane.
		public Ray ScreenPointToRay (Vector2 position) {
			// Every camera counts as orthographic here. A Unity camera is perspective by default.
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 offset = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, 0);
			return new Ray { origin = transform.position + transform.rotation * offset, direction = transform.rotation * Vector3.forward };
		}
	}

	public class BoxCollider : Component {
		public Vector3 center, size = Vector3.one;
	}

	public static class Physics {
		// The nearest box collider that the ray meets, tested in the box's own frame.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>()) {
				Transform t = box.transform;
				Quaternion back = Quaternion.Inverse(t.rotation);
				Vector3 origin = back * (ray.origin - t.position), direction = back * ray.direction;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float half = box.size[i] * t.localScale[i] / 2, middle = box.center[i] * t.localScale[i];
					float a = (middle - half - origin[i]) / direction[i], b = (middle + half - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				// A ray that starts inside a box hits it at its origin here. Unity does not detect
				// colliders that contain the ray's origin.
				if (near <= far && near < best) {
					best = near;
					hitInfo.point = ray.origin + ray.direction * near;
				}
			}
			return best < float.MaxValue;
		}
	}

	public class AudioSource : Behaviour {
		float level = 1;
		public float pitch = 1;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public float volume { get { return level; } set { level = Mathf.Clamp(value, 0, 1); } }
		public void Play () {
			if (clip == null) return;
			// isPlaying stays true until Stop or Pause. In Unity it turns false when a clip that
			// does not loop ends.
			isPlaying = true;
			Debug.Log("play " + gameObject.name + " volume " + volume + " pitch " + pitch);
		}
		public void Stop () { isPlaying = false; }
		public void Pause () { isPlaying = false; }
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material { public Texture mainTexture; }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Font : Object { }
	public class GUISkin : Object { public GUIStyle horizontalSliderThumb = new GUIStyle(); }
}
