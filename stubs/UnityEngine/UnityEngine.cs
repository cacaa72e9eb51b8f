// Stand-in for Unity's engine (namespace UnityEngine): Unity cannot run here, so this holds only the
// members that the project calls, each doing the plain thing its name says. One scene, kept in memory.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            // This test is true for any non-null reference, unlike Unity, where an object that has
            // been destroyed also tests false.
            return !ReferenceEquals(obj, null);
        }

        /// <summary>Takes a GameObject out of the scene.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is handled here, and it leaves the scene at once; any other object
            // is ignored. Unity instead destroys components and assets too, and waits until the
            // end of the frame.
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.SetParent(null);
                GameObject.s_listRoots.Remove(go);
            }
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> s_listRoots = new List<GameObject>();
        private List<Component> m_listComponents = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            s_listRoots.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)m_listComponents.Find(c => c is T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_listComponents.Add(component);
            return component;
        }

        /// <summary>Every active object of the scene, parents before their children.</summary>
        internal static IEnumerable<GameObject> AllActive()
        {
            Stack<Transform> stack = new Stack<Transform>();
            for (int i = s_listRoots.Count - 1; i >= 0; i--)
            {
                stack.Push(s_listRoots[i].transform);
            }
            while (stack.Count > 0)
            {
                Transform transform = stack.Pop();
                if (!transform.gameObject.activeSelf)
                {
                    continue;
                }
                yield return transform.gameObject;
                for (int i = transform.childCount - 1; i >= 0; i--)
                {
                    stack.Push(transform.GetChild(i));
                }
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject obj in AllActive())
            {
                if (obj.name == name)
                {
                    return obj;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private List<Transform> m_listChildren = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 position;
        public Quaternion localRotation = Quaternion.identity;
        public int childCount { get { return m_listChildren.Count; } }

        public Transform GetChild(int index)
        {
            return m_listChildren[index];
        }

        /// <summary>The child of that name, shown or hidden, or null.</summary>
        public Transform Find(string name)
        {
            // Only a direct child whose name matches exactly is found, unlike Unity, where the
            // name may also be a path such as "a/b".
            return m_listChildren.Find(t => t.name == name);
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
            {
                parent.m_listChildren.Remove(this);
            }
            else
            {
                GameObject.s_listRoots.Remove(gameObject);
            }
            parent = newParent;
            if (newParent != null)
            {
                newParent.m_listChildren.Add(this);
            }
            else
            {
                GameObject.s_listRoots.Add(gameObject);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The camera is looked up by the object name "Main Camera" in this stub, unlike Unity,
        /// which finds the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return GameObject.Find("Main Camera")?.GetComponent<Camera>(); } }

        /// <summary>Screen points and world points are the same units here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The active objects whose box collider, centred on their position, holds origin.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            // Direction and distance are ignored and only the origin point is tested, unlike
            // Unity, which casts along the ray and sorts the hits by distance.
            List<RaycastHit2D> listHits = new List<RaycastHit2D>();
            foreach (GameObject obj in GameObject.AllActive())
            {
                BoxCollider2D box = obj.GetComponent<BoxCollider2D>();
                Vector3 center = obj.transform.position;
                if (box && Math.Abs(origin.x - center.x) <= box.size.x / 2 && Math.Abs(origin.y - center.y) <= box.size.y / 2)
                {
                    listHits.Add(new RaycastHit2D { collider = box });
                }
            }
            return listHits.ToArray();
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>Rotation by z, then x, then y degrees, as Unity composes Euler angles.</summary>
        public static Quaternion Euler(Vector3 euler)
        {
            double hx = euler.x * Math.PI / 360, hy = euler.y * Math.PI / 360, hz = euler.z * Math.PI / 360;
            Quaternion qx = new Quaternion((float)Math.Sin(hx), 0, 0, (float)Math.Cos(hx));
            Quaternion qy = new Quaternion(0, (float)Math.Sin(hy), 0, (float)Math.Cos(hy));
            Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(hz), (float)Math.Cos(hz));
            return qy * qx * qz;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Resources
    {
        /// <summary>The art is not in this project: a blank asset of the type, named by its path.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            return asset;
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The rect and pivot arguments are ignored, unlike Unity, where they pick the part of
            // the texture used and set the sprite's pivot.
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Console.WriteLine("Animation " + name + ": " + stateName);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Sound " + clip.name);
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        Android
    }

    public static class Application
    {
        /// <summary>The editor that this stand-in stands in for.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
    }
}
