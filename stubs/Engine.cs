// Stand-in only, not a Unity class: the engine's part that play/ drives. It holds the live objects,
// the registered scenes and prefabs, and runs one frame at a time: Start, FixedUpdate, the bodies'
// move, the physics messages, Update, due Invokes, coroutines, then a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static string pendingScene;
		internal static AsyncOperation pendingLoad;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string sceneName;
		public static bool loading { get { return pendingScene != null; } }
		public static IEnumerable<GameObject> roots { get { return objects.Where(o => !o.transform.parent).ToArray(); } }

		/// <summary>Takes a built object tree out of the scene and keeps it as a prefab for Resources.Load.</summary>
		public static void AddPrefab(string path, GameObject prefab) {
			foreach (Transform t in Transform.Tree(prefab.transform)) { Remove(t.gameObject); }
			assets[path] = prefab;
		}
		internal static void Remove(GameObject go) {
			objects.Remove(go);
			components.RemoveAll(c => c.gameObject == go);
		}

		/// <summary>Destroys everything and clears the engine's state, as a fresh start.</summary>
		public static void Reset() {
			foreach (GameObject o in roots) { Object.Destroy(o); }
			invokes.Clear();
			coroutines.Clear();
			assets.Clear();
			scenes.Clear();
			pendingScene = null;
			pendingLoad = null;
			Time.time = 0;
			Input.acceleration = Vector3.zero;
			Application.isMobilePlatform = Application.quit = false;
			QualitySettings.SetQualityLevel(0);
			PlayerPrefs.prefs.Clear();
			Physics.touching.Clear();
			Random.InitState(1);
		}

		/// <summary>Runs one fixed step; true when a scene was loaded at its end.</summary>
		public static bool Frame() {
			Time.time += Time.deltaTime;
			for (bool any = true; any;) {
				any = false;
				for (int i = 0; i < components.Count; i++) {
					if (components[i] is MonoBehaviour b && !b.started && b.isActiveAndEnabled) {
						b.started = any = true;
						b.Send("Start");
					}
				}
			}
			Each("FixedUpdate");
			foreach (Rigidbody body in Live<Rigidbody>()) {
				if (!body.isKinematic) { body.transform.position += body.velocity * Time.deltaTime; }
			}
			Physics.Step();
			Each("Update");
			foreach (var call in invokes.Where(i => i.time <= Time.time + 0.001f).ToArray()) {
				invokes.Remove(call);
				if (call.owner.isActiveAndEnabled) { call.owner.Send(call.method); }
			}
			foreach (var co in coroutines.ToArray()) {
				if (!co.owner.isActiveAndEnabled || !co.routine.MoveNext()) { coroutines.Remove(co); }
			}
			Input.down.Clear();
			Input.up.Clear();
			return LoadPending();
		}
		internal static T[] Live<T>() where T : Component {
			return components.OfType<T>().Where(c => c && c.gameObject.activeInHierarchy).ToArray();
		}
		static void Each(string message) {
			foreach (MonoBehaviour b in Live<MonoBehaviour>()) {
				if (b.started && b.isActiveAndEnabled) { b.Send(message); }
			}
		}
		static bool LoadPending() {
			if (pendingScene == null) { return false; }
			if (pendingLoad != null && pendingLoad.progress < 0.9f) {
				pendingLoad.progress += 0.45f;
				return false;
			}
			foreach (GameObject o in roots) {
				if (!o.kept) { Object.Destroy(o); }
			}
			sceneName = pendingScene;
			pendingScene = null;
			if (pendingLoad != null) {
				pendingLoad.progress = 1;
				pendingLoad.isDone = true;
				pendingLoad = null;
			}
			scenes[sceneName]();
			return true;
		}
	}
}
