// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the life cycle the engine runs (Awake, OnEnable, OnDisable, OnDestroy here; Start,
// Update and LateUpdate in Player), Destroy, Instantiate and SendMessage. One scene, no renderer.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool dying;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal virtual bool IsDestroyed()
        {
            return destroyed;
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object _a, Object _b)
        {
            bool aNull = ReferenceEquals(_a, null) || _a.IsDestroyed();
            bool bNull = ReferenceEquals(_b, null) || _b.IsDestroyed();
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(_a, _b);
        }

        public static bool operator !=(Object _a, Object _b)
        {
            return !(_a == _b);
        }

        public static void Destroy(Object _obj)
        {
            // Unity removes the object at the end of the frame; here the object and all of its
            // children are gone before this returns.
            Lifecycle.Destroy(_obj);
        }

        public static GameObject Instantiate(GameObject _original)
        {
            return Lifecycle.Copy(_original);
        }

        public static void DontDestroyOnLoad(Object _obj)
        {
            // There is only one scene here, so nothing is unloaded.
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();

        internal List<Component> components = new List<Component>();
        internal bool active = true;
        Transform trans;

        public GameObject(string _name)
        {
            name = _name;
            trans = new Transform();
            Attach(trans);
            all.Add(this);
        }

        public Transform transform { get { return trans; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool _value)
        {
            bool wasActive = activeInHierarchy;
            active = _value;
            if (!wasActive && activeInHierarchy)
            {
                Lifecycle.Activate(this);
            }
            else if (wasActive && !activeInHierarchy)
            {
                Lifecycle.Deactivate(this);
            }
        }

        internal void Attach(Component _component)
        {
            _component.go = this;
            components.Add(_component);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T));
            Attach(component);
            if (component is MonoBehaviour && activeInHierarchy)
            {
                Lifecycle.Wake((MonoBehaviour)(Component)component);
            }
            return component;
        }

        public Component GetComponent(Type _type)
        {
            foreach (Component component in components)
            {
                if (_type.IsInstanceOfType(component) && !component.IsDestroyed())
                {
                    return component;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T GetComponentInChildren<T>(bool _includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, _includeInactive, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool _includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, _includeInactive, false);
            return found.ToArray();
        }

        void Collect<T>(List<T> _found, bool _includeInactive, bool _firstOnly)
        {
            if (!_includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component component in components)
            {
                if (component is T && !component.IsDestroyed())
                {
                    _found.Add((T)(object)component);
                    if (_firstOnly)
                    {
                        return;
                    }
                }
            }
            foreach (Transform child in trans.children)
            {
                child.gameObject.Collect(_found, _includeInactive, _firstOnly);
                if (_firstOnly && _found.Count > 0)
                {
                    return;
                }
            }
        }

        public void SendMessage(string _method, object _arg, SendMessageOptions _options)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && !behaviour.IsDestroyed())
                {
                    received |= Lifecycle.Call(behaviour, _method, _arg);
                }
            }
            if (!received && _options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + _method + " has no receiver on " + name);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        internal override bool IsDestroyed()
        {
            return destroyed || go.destroyed;
        }

        public Component GetComponent(Type _type)
        {
            return go.GetComponent(_type);
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool _includeInactive = false)
        {
            return go.GetComponentInChildren<T>(_includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool _includeInactive = false)
        {
            return go.GetComponentsInChildren<T>(_includeInactive);
        }

        public void SendMessageUpwards(string _method, SendMessageOptions _options)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (Component component in t.gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour && !component.IsDestroyed())
                    {
                        received |= Lifecycle.Call((MonoBehaviour)component, _method);
                    }
                }
            }
            if (!received && _options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessageUpwards " + _method + " has no receiver on " + name);
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so changing it runs no OnEnable or OnDisable, unlike Unity; only
        /// Wake and Runs read it.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool enableCalled;

        public static void print(object _message)
        {
            Debug.Log(_message);
        }
    }

    public class Transform : Component
    {
        Transform parentTrans;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;

        public Vector3 position
        {
            // The world position is only the sum of the local positions up the parent chain; there
            // is no rotation or scale, unlike Unity.
            get { return parentTrans == null ? localPosition : parentTrans.position + localPosition; }
            set { localPosition = parentTrans == null ? value : value - parentTrans.position; }
        }

        // Keeps the world position, as the engine's parent setter does.
        public Transform parent
        {
            get { return parentTrans; }
            set
            {
                Vector3 world = position;
                if (parentTrans != null)
                {
                    parentTrans.children.Remove(this);
                }
                parentTrans = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }
    }

    static class Lifecycle
    {
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Calls a message method, public or not, as the engine does; an exception is logged and the
        // frame goes on.
        internal static bool Call(MonoBehaviour _behaviour, string _method, params object[] _args)
        {
            MethodInfo method = Find(_behaviour.GetType(), _method, _args.Length);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(_behaviour, _args.Length == 0 ? null : _args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        static MethodInfo Find(Type _type, string _name, int _argCount)
        {
            MethodInfo found;
            if (methods.TryGetValue((_type, _name + _argCount), out found))
            {
                return found;
            }
            for (Type t = _type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == _name && method.GetParameters().Length == _argCount)
                    {
                        found = method;
                    }
                }
            }
            methods[(_type, _name + _argCount)] = found;
            return found;
        }

        internal static bool Runs(MonoBehaviour _behaviour)
        {
            return !_behaviour.IsDestroyed() && _behaviour.awoken && _behaviour.enabled && _behaviour.gameObject.activeInHierarchy;
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all)
            {
                foreach (Component component in go.components)
                {
                    if (component is MonoBehaviour)
                    {
                        list.Add((MonoBehaviour)component);
                    }
                }
            }
            return list;
        }

        internal static void Wake(MonoBehaviour _behaviour)
        {
            if (!_behaviour.awoken)
            {
                _behaviour.awoken = true;
                Call(_behaviour, "Awake");
            }
            if (_behaviour.enabled && !_behaviour.enableCalled && !_behaviour.IsDestroyed() && _behaviour.gameObject.activeInHierarchy)
            {
                _behaviour.enableCalled = true;
                Call(_behaviour, "OnEnable");
            }
        }

        internal static void Activate(GameObject _go)
        {
            foreach (Component component in _go.components.ToArray())
            {
                if (component is MonoBehaviour && _go.activeInHierarchy)
                {
                    Wake((MonoBehaviour)component);
                }
            }
            foreach (Transform child in _go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Deactivate(GameObject _go)
        {
            foreach (Component component in _go.components.ToArray())
            {
                Disable(component as MonoBehaviour);
            }
            foreach (Transform child in _go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        static void Disable(MonoBehaviour _behaviour)
        {
            if (_behaviour != null && _behaviour.enableCalled)
            {
                _behaviour.enableCalled = false;
                Call(_behaviour, "OnDisable");
            }
        }

        static void DestroyComponent(Component _component)
        {
            _component.dying = true;
            MonoBehaviour behaviour = _component as MonoBehaviour;
            Disable(behaviour);
            if (behaviour != null && behaviour.awoken)
            {
                Call(behaviour, "OnDestroy");
            }
            _component.destroyed = true;
        }

        // At once: the object's own components, then its children; a second call does nothing.
        internal static void Destroy(Object _obj)
        {
            if (ReferenceEquals(_obj, null) || _obj.dying || _obj.destroyed)
            {
                return;
            }
            GameObject go = _obj as GameObject;
            if (go == null)
            {
                // This path also accepts a Transform and removes it from its object, where Unity
                // refuses to destroy a Transform.
                Component component = (Component)_obj;
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
                return;
            }
            go.dying = true;
            foreach (Component component in go.components.ToArray())
            {
                DestroyComponent(component);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            go.destroyed = true;
            go.transform.parent = null;
            GameObject.all.Remove(go);
        }

        // Each component is made new, then its serialized fields are copied, references into the
        // original hierarchy pointing to the copies; the copy is then activated.
        internal static GameObject Copy(GameObject _original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> originals = new List<Component>();
            GameObject root = CopyTree(_original, null, map, originals);
            foreach (Component component in originals)
            {
                CopyFields(component, map[component], map);
            }
            root.name = _original.name + "(Clone)";
            // The root starts inactive in CopyTree, so this wakes the whole clone after its fields
            // are copied. The clone ends up active even when the original is inactive, whereas
            // Unity keeps the original's active state.
            root.SetActive(true);
            return root;
        }

        static GameObject CopyTree(GameObject _source, Transform _parent, Dictionary<Object, Object> _map, List<Component> _originals)
        {
            GameObject copy = new GameObject(_source.name);
            copy.active = _parent != null && _source.activeSelf;
            copy.transform.parent = _parent;
            // For the root, this treats the original's local position as a world position. Unity
            // places the clone at the original's world position, so the two differ whenever the
            // original has a parent.
            copy.transform.localPosition = _source.transform.localPosition;
            _map[_source] = copy;
            _map[_source.transform] = copy.transform;
            foreach (Component component in _source.components)
            {
                if (!(component is Transform))
                {
                    Component made = (Component)Activator.CreateInstance(component.GetType());
                    copy.Attach(made);
                    _map[component] = made;
                    _originals.Add(component);
                }
            }
            foreach (Transform child in _source.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, _map, _originals);
            }
            return copy;
        }

        static void CopyFields(object _source, object _target, Dictionary<Object, Object> _map)
        {
            for (Type t = _source.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
                    if (serialized && !field.IsInitOnly && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(_target, CopyValue(field.GetValue(_source), _map));
                    }
                }
            }
        }

        static object CopyValue(object _value, Dictionary<Object, Object> _map)
        {
            Object obj = _value as Object;
            if (!ReferenceEquals(obj, null))
            {
                Object mapped;
                return _map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Array array = _value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), _map), i);
                }
                return copy;
            }
            // The game's [Serializable] classes are copied deep; the runtime's own types are kept.
            if (_value != null && _value.GetType().IsClass && _value.GetType().Assembly != typeof(object).Assembly
                && _value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(_value.GetType());
                CopyFields(_value, copy, _map);
                return copy;
            }
            // Anything else, such as strings, structs and runtime collections like List<T>, is
            // shared with the original, whereas Unity's clone gets its own copy of a list.
            return _value;
        }

        internal static void Clear()
        {
            foreach (GameObject go in GameObject.all)
            {
                go.destroyed = true;
            }
            GameObject.all.Clear();
        }
    }
}
