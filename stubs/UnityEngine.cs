// Stands in for the Unity engine, which is not rebuilt: what the scripts and Program.cs call, and Unity's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public static class Mathf {
        /// <summary>
        /// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not throw.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time {
        /// <summary>
        /// Fixed at one sixtieth of a second, where Unity measures each frame's real time.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public static class Input {
        public static Vector3 mousePosition;
        internal static bool pressed;

        /// <summary>
        /// Only button 0 is ever down here, and only in the frame after a "press" line; Unity also
        /// reports other buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
    }

    // A camera centred on the world's origin over an 800x600 screen.
    public class Camera {
        public static Camera main = new();

        public Vector3 ScreenToWorldPoint(Vector3 point) => new Vector3(point.x - 400, point.y - 300, point.z);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs {
        public static Dictionary<string, int> ints = new();

        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application {
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game")).FullName;
    }

    public class WaitForSeconds {
        public float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class GameObject {
        public static List<GameObject> scene = new();
        public string name;
        public string tag;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new();

        public GameObject(string name, GameObject parent = null) {
            this.name = name;
            transform = AddComponent<Transform>();
            transform.parent = parent?.transform;
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Sets only the flag, where Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        /// <summary>
        /// A tag that no object uses gives null here, where Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => scene.Find(o => o.tag == tag && o.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component {
        public Transform parent;
        public Vector3 localPosition;
        /// <summary>
        /// Only adds local positions up the parent chain, leaving out the rotation and scale that
        /// Unity applies.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class Renderer : Component {
        public int sortingLayerID, sortingOrder;
    }

    public class TextMesh : Component {
        public string text;
    }

    public class Canvas : Behaviour { }

    public class MonoBehaviour : Behaviour {
        internal bool started;
        internal Dictionary<IEnumerator, float> waits = new();

        // Runs the routine to its next yield; a WaitForSeconds holds it for that long in frame time.
        public void StartCoroutine(IEnumerator routine) {
            waits.Remove(routine);
            if (routine.MoveNext()) {
                waits[routine] = (routine.Current as WaitForSeconds)?.seconds ?? 0;
            }
        }
    }

    // Unity's frames: the scene asked for is loaded, Start runs once before the first Update, then Update and coroutines.
    public static class Engine {
        internal static string sceneToLoad;

        static IEnumerable<MonoBehaviour> Scripts(GameObject o) {
            return o.components.OfType<MonoBehaviour>().Where(s => s.enabled && o.activeInHierarchy).ToList();
        }

        static void Call(MonoBehaviour script, string method) {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }

        public static void Send(GameObject o, string method) {
            foreach (var script in Scripts(o)) {
                Call(script, method);
            }
        }

        public static void Frame(Action<string> buildScene) {
            if (sceneToLoad != null) {
                GameObject.scene.Clear();
                buildScene(sceneToLoad);
                sceneToLoad = null;
            }
            var objects = GameObject.scene.ToList();
            foreach (var script in objects.SelectMany(Scripts).Where(s => !s.started).ToList()) {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in objects.SelectMany(Scripts).Where(s => s.started)) {
                Call(script, "Update");
            }
            foreach (var script in objects.SelectMany(Scripts)) {
                foreach (var routine in script.waits.Keys.ToList()) {
                    if ((script.waits[routine] -= Time.deltaTime) <= 0) {
                        script.StartCoroutine(routine);
                    }
                }
            }
            Input.pressed = false;
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) {
            Engine.sceneToLoad = sceneName;
        }
    }
}
