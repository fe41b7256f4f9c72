// A plain stand-in for the Unity engine: objects, components and their lifecycle, the player loop
// and scene loading, with only the members the game's scripts call and what a host needs to run them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(GameObject pObject) { pObject.Remove(); }

        public static void DontDestroyOnLoad(GameObject pObject) { pObject.mKept = true; }

        /// <summary>
        /// Copies the object with its children and components; references into the copied tree point
        /// at the copies, and each event is a new, empty one. The copy is active.
        /// </summary>
        public static GameObject Instantiate(GameObject pOriginal)
        {
            var lMap = new Dictionary<Object, Object>();
            var lCopy = Copy(pOriginal, null, lMap);
            foreach (var lPair in lMap)
            {
                if (!(lPair.Key is Component) || lPair.Key is RectTransform)
                    continue;
                for (var lType = lPair.Key.GetType(); lType != typeof(Component); lType = lType.BaseType)
                {
                    foreach (var lField in lType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object lValue = lField.GetValue(lPair.Key);
                        if (lValue is UnityEvent)
                            lValue = new UnityEvent();
                        else if (lValue is Object lObject && lMap.TryGetValue(lObject, out var lMapped))
                            lValue = lMapped;
                        lField.SetValue(lPair.Value, lValue);
                    }
                }
            }
            lCopy.SetActive(true);
            return lCopy;
        }

        static GameObject Copy(GameObject pFrom, RectTransform pParent, Dictionary<Object, Object> pMap)
        {
            var lTo = new GameObject(pFrom.name);
            // The root stays inactive until its fields are copied, so no Awake runs before that.
            lTo.activeSelf = pParent != null && pFrom.activeSelf;
            lTo.transform.SetParent(pParent, false);
            lTo.transform.anchoredPosition = pFrom.transform.anchoredPosition;
            lTo.transform.sizeDelta = pFrom.transform.sizeDelta;
            lTo.transform.localScale = pFrom.transform.localScale;
            pMap[pFrom] = lTo;
            pMap[pFrom.transform] = lTo.transform;
            foreach (var lComponent in pFrom.mComponents)
                pMap[lComponent] = lTo.Attach((Component)Activator.CreateInstance(lComponent.GetType()));
            foreach (var lChild in pFrom.transform.mChildren.ToArray())
                Copy(lChild.gameObject, lTo.transform, pMap);
            return lTo;
        }
    }

    public class HideInInspector : Attribute { }

    public class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mKept, mDestroyed;

        public readonly RectTransform transform;
        public bool activeSelf { get; internal set; } = true;

        /// <summary>
        /// Made active in the current scene.
        /// </summary>
        public GameObject(string pName)
        {
            name = pName;
            transform = new RectTransform { gameObject = this };
            Player.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool pValue)
        {
            activeSelf = pValue;
            Player.AwakeAll();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component pComponent)
        {
            pComponent.gameObject = this;
            mComponents.Add(pComponent);
            Player.live.Add(pComponent);
            if (!Player.building && activeInHierarchy)
                Player.Wake(pComponent);
            return pComponent;
        }

        public T GetComponent<T>()
        {
            return mComponents.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Takes the object, its children and their components out of the game.
        /// </summary>
        internal void Remove()
        {
            if (mDestroyed)
                return;
            mDestroyed = true;
            foreach (var lChild in transform.mChildren.ToArray())
                lChild.gameObject.Remove();
            transform.SetParent(null, false);
            Player.objects.Remove(this);
            Player.live.RemoveAll(c => c.gameObject == this);
        }
    }

    public class Component : Object
    {
        internal bool mAwoken, mStarted;

        public GameObject gameObject { get; internal set; }
        public RectTransform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component { }

    /// <summary>
    /// Every object's transform: a UI rect whose position is in screen pixels.
    /// </summary>
    public class RectTransform : Component
    {
        internal readonly List<RectTransform> mChildren = new List<RectTransform>();

        /// <summary>
        /// Offset from the parent's position.
        /// </summary>
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
        public Vector3 localScale = Vector3.one;

        public RectTransform parent { get; private set; }

        public Vector3 position
        {
            get { return parent == null ? anchoredPosition : (Vector2)parent.position + anchoredPosition; }
            set { anchoredPosition = parent == null ? (Vector2)value : (Vector2)value - parent.position; }
        }

        public void SetParent(RectTransform pParent, bool pWorldPositionStays)
        {
            Vector3 lPosition = position;
            parent?.mChildren.Remove(this);
            parent = pParent;
            pParent?.mChildren.Add(this);
            if (pWorldPositionStays)
                position = lPosition;
        }
    }

    /// <summary>
    /// The host's side of the player: the objects of the running game and the frame step.
    /// </summary>
    public static class Player
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> live = new List<Component>();
        internal static bool building;

        /// <summary>
        /// Pending Starts, then Updates, then tweens advanced by Time.deltaTime.
        /// </summary>
        public static void Frame()
        {
            foreach (var lComponent in live.ToArray())
            {
                if (lComponent.mAwoken && !lComponent.mStarted && Running(lComponent))
                {
                    lComponent.mStarted = true;
                    Call(lComponent, "Start");
                }
            }
            foreach (var lComponent in live.ToArray())
            {
                if (lComponent.mStarted && Running(lComponent))
                    Call(lComponent, "Update");
            }
            LeanTween.update();
        }

        /// <summary>
        /// Runs script code; an exception is printed, as Unity's console would show it, and the game goes on.
        /// </summary>
        public static void Safe(Action pAction)
        {
            try
            {
                pAction();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException)
                    e = e.InnerException;
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void AwakeAll()
        {
            if (building)
                return;
            foreach (var lComponent in live.ToArray())
            {
                if (Running(lComponent))
                    Wake(lComponent);
            }
        }

        internal static void Wake(Component pComponent)
        {
            if (pComponent.mAwoken)
                return;
            pComponent.mAwoken = true;
            Call(pComponent, "Awake");
        }

        static bool Running(Component pComponent)
        {
            return !pComponent.gameObject.mDestroyed && pComponent.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Calls the lifecycle method of that name, private ones included, declared nearest the class.
        /// </summary>
        static void Call(Component pComponent, string pName)
        {
            for (var lType = pComponent.GetType(); lType != null; lType = lType.BaseType)
            {
                var lMethod = lType.GetMethod(pName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (lMethod != null)
                {
                    Safe(() => lMethod.Invoke(pComponent, null));
                    return;
                }
            }
        }
    }

    public class UnityEvent
    {
        readonly List<Action> mListeners = new List<Action>();

        public void AddListener(Action pListener) { mListeners.Add(pListener); }

        public void Invoke()
        {
            foreach (var lListener in mListeners.ToArray())
                lListener();
        }
    }

    public class UnityEvent<T>
    {
        readonly List<Action<T>> mListeners = new List<Action<T>>();

        public void AddListener(Action<T> pListener) { mListeners.Add(pListener); }

        public void Invoke(T pArgument)
        {
            foreach (var lListener in mListeners.ToArray())
                lListener(pArgument);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scenes the host registered, each built by name as the editor would hold it.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void LoadScene(string pName)
        {
            if (!scenes.TryGetValue(pName, out var lBuild))
            {
                Console.WriteLine("error: scene '" + pName + "' is not registered");
                return;
            }
            Console.WriteLine("scene: " + pName);
            foreach (var lObject in Player.objects.ToArray())
            {
                if (lObject.transform.parent == null && !lObject.mKept)
                    lObject.Remove();
            }
            // Awake waits until the scene's fields are all set.
            Player.building = true;
            try
            {
                lBuild();
            }
            finally
            {
                Player.building = false;
            }
            Player.AwakeAll();
        }
    }
}
