// Stands in for the Unity engine: the members the scripts call, a scene in memory and a player
// loop that sends Start, OnMouseDown and Update as the engine does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public static Vector2 zero = new Vector2();

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2 { x = v.x, y = v.y };
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        /// <summary>
        /// Prints the raw floats, as "(3, 2, 0)"; Unity rounds to a fixed number of decimals.
        /// </summary>
        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity = new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color white = new Color(1, 1, 1, 1);
        public static Color black = new Color(0, 0, 0, 1);

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public class Object
    {
        // A copy of the prefab with its components as they are now, placed in the scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored in this stub; Unity applies it to the copy.
            GameObject copy = new GameObject { name = original.name, tag = original.tag, position = position };
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            Engine.objects.Add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        /// <summary>
        /// Null until set in this stub; in Unity an object's tag starts as "Untagged".
        /// </summary>
        public string tag;
        public Vector3 position;
        internal List<Component> components = new List<Component>();

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Collider2D : Component
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // A collider is a unit square around its object's position.
            Collider2D under = Engine.objects.Select(o => o.GetComponent<Collider2D>()).FirstOrDefault(c => c != null && Math.Abs(origin.x - c.gameObject.position.x) <= 0.5f && Math.Abs(origin.y - c.gameObject.position.y) <= 0.5f);
            return new RaycastHit2D { collider = under };
        }
    }

    public class Camera
    {
        public static Camera main = new Camera();

        // Screen x, y are world x, y; z is the camera's.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3 { x = position.x, y = position.y, z = -10 };
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool held;
        internal static bool down, wasHeld;

        /// <summary>
        /// Ignores which button is asked for, unlike Unity, which tracks each mouse button apart;
        /// the same holds for GetMouseButtonDown.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return down;
        }
    }

    // Kept in memory; Save writes them to a file that the next launch reads.
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(path, ints.Select(p => p.Key + "=" + p.Value));
        }

        internal static void Load()
        {
            ints = File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }
    }

    // The scene and the player loop.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();

        // As a launch: an empty scene, the button up, no scene loaded, prefs read from their file.
        public static void Launch()
        {
            objects.Clear();
            Input.held = Input.wasHeld = false;
            SceneManager.loaded.Clear();
            PlayerPrefs.Load();
        }

        // One frame: Start to each new behaviour, OnMouseDown on the press, then Update to all.
        public static void Frame()
        {
            Input.down = Input.held && !Input.wasHeld;
            Input.wasHeld = Input.held;
            MonoBehaviour[] behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Collider2D under = Input.down ? Physics2D.Raycast(Input.mousePosition, Vector2.zero).collider : null;
            if (under != null)
            {
                foreach (MonoBehaviour behaviour in under.gameObject.components.OfType<MonoBehaviour>())
                {
                    Send(behaviour, "OnMouseDown");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Send(behaviour, "Update");
            }
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes asked for, in order; scenes are not written.
        public static List<string> loaded = new List<string>();

        public static void LoadScene(string sceneName)
        {
            // Only records the name: every object stays and the player loop keeps running, whereas
            // Unity unloads the current scene when it loads one this way.
            loaded.Add(sceneName);
        }
    }
}
