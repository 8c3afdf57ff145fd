// Stand-in for the Unity engine: what scenes and prefabs would build. Scenes and prefabs are not written; an object
// they would have built gets its null public or [SerializeField] engine-object fields filled with new blank objects
// (a GameObject carrying that component; a prefab asset where the field's name says prefab; for a data asset, the data
// file named like its type in Resources, else a blank one), to a small depth; a script that keeps a static instance of
// itself is the scene's one object of its type, and a named UI rect fills the screen; a null array of scene objects
// gets two blank ones, hidden, and a null array of art (clips, sprites) two blank placeholders; other null arrays,
// lists and serializable classes are made, as Unity's serializer leaves them. Instantiate clones a hierarchy, remaps
// references inside it and copies its serialized data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    public static class Placeholders
    {
        private const int Depth = 3;

        /// <summary>Builds the start object of a part: a new GameObject with the given script, as the first scene would.</summary>
        public static T CreateSceneObject<T>(string name) where T : Component => (T)CreateSceneObject(typeof(T), name);

        public static Component CreateSceneObject(Type type, string name)
        {
            var go = new GameObject(name, false);
            var component = go.AddComponent(type);
            Fill(component, Depth);
            go.SetActive(true);
            return component;
        }

        /// <summary>A blank asset of the given type: art is an empty placeholder, a prefab a blank object tree.</summary>
        public static Object Create(Type type, string name)
        {
            if (type == typeof(Object) || type == typeof(GameObject))
                return new GameObject(name, true) { isAsset = true };
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                var go = new GameObject(name, true) { isAsset = true };
                var c = go.AddComponent(type);
                Fill(c, Depth);
                return c;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
                return type.IsAbstract ? null : Resources.Load(type.Name, type) ?? ScriptableObject.CreateInstance(type);
            if (type.IsAbstract) return null;
            var asset = (Object)(type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : FormatterServices.GetUninitializedObject(type));
            asset.name = name;
            return asset;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        yield return f;
        }

        internal static void Fill(object owner, int depth)
        {
            if (depth <= 0 || owner == null) return;
            foreach (var f in SerializedFields(owner.GetType()))
            {
                var value = f.GetValue(owner);
                var type = f.FieldType;
                if (typeof(Object).IsAssignableFrom(type))
                {
                    if (value is Object o && o != null) continue;
                    var created = f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0
                        ? Create(type, f.Name)
                        : Blank(type, f.Name, owner as Component, depth);
                    if (created != null) f.SetValue(owner, created);
                }
                else if (value == null && type.IsArray && IsSceneObject(type.GetElementType())) f.SetValue(owner, BlankList(type.GetElementType(), f.Name, owner as Component, depth));
                else if (value == null && type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType())) f.SetValue(owner, BlankArt(type.GetElementType(), f.Name));
                else if (value == null) f.SetValue(owner, JsonUtility.NewSerializable(type));
            }
        }

        private static bool IsSceneObject(Type type) => type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);

        /// <summary>A list of objects that a scene sets (e.g. a row of marks): two blank ones, hidden until the game shows them.</summary>
        private static Array BlankList(Type type, string name, Component owner, int depth)
        {
            var list = Array.CreateInstance(type, 2);
            for (int i = 0; i < list.Length; i++)
            {
                var item = Blank(type, name + i, owner, depth);
                (item as GameObject ?? (item as Component)?.gameObject)?.SetActive(false);
                list.SetValue(item, i);
            }
            return list;
        }

        /// <summary>A list of art that a scene sets (e.g. the music's clips): two blank placeholders.</summary>
        private static Array BlankArt(Type type, string name)
        {
            var list = Array.CreateInstance(type, 2);
            for (int i = 0; i < list.Length; i++) list.SetValue(Create(type, name + i), i);
            return list;
        }

        private static Object Blank(Type type, string name, Component owner, int depth)
        {
            if (type == typeof(GameObject) || typeof(Transform).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract || type.IsInterface) return null;
                // A script that keeps a static instance of itself is the scene's one object of that type: every
                // reference to it, from the scene or from a prefab, points to that object.
                bool single = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy).Any(f => f.FieldType == type);
                if (single && Object.FindObjectsOfType(type, true).FirstOrDefault(o => !((Component)o).gameObject.isAsset) is Object one) return one;
                if (single) owner = null;
                var go = new GameObject(name, false);
                if (owner != null)
                {
                    go.transform.SetParent(owner.transform, false);
                    go.isAsset = owner.gameObject.isAsset;
                }
                go.SetActive(true);
                if (type == typeof(GameObject)) return go;
                // A scene's named UI rect (a viewport, a panel) is laid out to fill the screen.
                if (type == typeof(RectTransform)) ((RectTransform)go.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
                if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
                var c = go.AddComponent(type);
                Fill(c, depth - 1);
                if (owner == null && !single) go.isAsset = true;
                return c;
            }
            return Create(type, name);
        }
    }

    internal static class Cloner
    {
        public static Object Clone(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return CloneGameObject(go, parent);
            if (original is Component c)
            {
                var cloneGo = CloneGameObject(c.gameObject, parent);
                int index = c.gameObject.components.IndexOf(c);
                return cloneGo.components[index];
            }
            var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static GameObject CloneGameObject(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var root = Build(original, map);
            root.name = original.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
                else if (pair.Key is Transform t) CopyTransform(t, (Transform)pair.Value);
            root.transform.SetParent(parent, false);
            if (original.activeSelf) root.SetActive(true);
            return root;
        }

        private static GameObject Build(GameObject original, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(original.name, false) { tag = original.tag, layer = original.layer };
            map[original] = clone;
            map[original.transform] = clone.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var cc = (Component)FormatterServices.GetUninitializedObject(c.GetType());
                cc.gameObject = clone;
                if (c is Behaviour b) ((Behaviour)cc).enabled = b.enabled;
                clone.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in original.transform.children.ToArray())
            {
                var cc = Build(child.gameObject, map);
                cc.transform.SetParent(clone.transform, false);
                if (child.gameObject.activeSelf) cc.SetActive(true);
            }
            return clone;
        }

        private static void CopyTransform(Transform from, Transform to)
        {
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            if (from is RectTransform a && to is RectTransform b)
            {
                b.anchoredPosition = a.anchoredPosition;
                b.sizeDelta = a.sizeDelta;
                b.anchorMin = a.anchorMin;
                b.anchorMax = a.anchorMax;
                b.pivot = a.pivot;
            }
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(MonoBehaviour) || t == typeof(Behaviour)) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField))) f.SetValue(to, JsonUtility.Copy(f.GetValue(from), o => map.TryGetValue((Object)o, out var m) ? m : o));
                }
            // Non-serialized fields start from the script's own initializers, as in Unity.
            var ctor = to.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
            {
                var fresh = (Component)Activator.CreateInstance(to.GetType(), true);
                for (var t = to.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) && t != typeof(MonoBehaviour) && t != typeof(Behaviour))
                            f.SetValue(to, f.GetValue(fresh));
            }
        }
    }
}
