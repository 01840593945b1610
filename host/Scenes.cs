// The scene builders: each creates the objects of one scene as the editor would, adds the game's
// components and sets their inspector fields. Wire fills what a designer would have dragged in:
// blank placeholders for art and plain UI pieces, the scene's single instance for a field of a
// script's type, and a button for each inspector handler (Click..., OnClick..., ...Btn).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Canvas pixels to world units, as a 1920-pixel-high canvas seen by a camera 10 units high.</summary>
        public const float PixelSize = 10f / 1920;
        static readonly Assembly game = typeof(UI_GameController).Assembly;
        static Transform canvas;

        public static void Register()
        {
            SceneManager.builders["Level_01"] = Level_01;
            SceneManager.builders["MainScene"] = MainScene;
            SceneManager.builders["Level_Shop"] = Level_Shop;
            SceneManager.builders["Level_NewMap"] = Level_NewMap;
            SceneManager.builders["Level_map"] = Level_map;
        }

        /// <summary>Registers the scenes and loads the first one, as the player does on start.</summary>
        public static void Start()
        {
            Register();
            SceneManager.LoadScene("Level_01");
            PlayerLoop.Frame();
            PlayerLoop.Frame();
        }

        // ---- building ----
        static void NewCanvas()
        {
            var cam = Add<Camera>("Main Camera", null);
            cam.unitsPerPixel = PixelSize;
            cam.tag = "MainCamera";
            canvas = Add<Canvas>("Canvas", null).transform;
            canvas.localScale = new Vector3(PixelSize, PixelSize, 1);
        }

        static GameObject Go(string name, Transform parent, bool active = true)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go;
        }

        static T Add<T>(string name, Transform parent, bool active = true) where T : Component
        {
            return Go(name, parent, active).AddComponent<T>();
        }

        /// <summary>A prefab with component T, wired on its own.</summary>
        static T Prefab<T>(string name, Action<T> set = null) where T : Component
        {
            var go = PlayerLoop.Prefab(name);
            var c = go.AddComponent<T>();
            if (set != null) set(c);
            Wire(go.transform);
            return c;
        }

        /// <summary>A button named after its handler, as the inspector wires one.</summary>
        static Button Btn(Transform parent, UnityAction handler)
        {
            var b = Add<Button>(handler.Method.Name, parent);
            b.onClick.AddListener(handler);
            return b;
        }

        static List<T> Many<T>(int count, Func<int, T> make) { return Enumerable.Range(0, count).Select(make).ToList(); }
        static Sprite Art(string name) { return new Sprite { name = name }; }

        /// <summary>Fills the null inspector fields of every script below root (the whole scene when null) and adds the handlers' buttons.</summary>
        static void Wire(Transform root = null)
        {
            var all = new List<Component>();
            foreach (var r in root == null ? Roots() : new[] { root })
                all.AddRange(r.GetComponentsInChildren<Component>(true));
            var scripts = all.Where(c => c.GetType().Assembly == game).ToList();
            foreach (var c in scripts)
            {
                foreach (var f in Fields(c.GetType()))
                {
                    var v = f.GetValue(c);
                    if (v != null && !(v is UnityEngine.Object && !(UnityEngine.Object)v)) continue;
                    object fill = Fill(c, f, all);
                    if (fill != null) f.SetValue(c, fill);
                }
                foreach (var m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
                    if (m.ReturnType == typeof(void) && m.GetParameters().Length == 0 && m.DeclaringType.Assembly == game
                        && (m.Name.StartsWith("Click") || m.Name.StartsWith("OnClick") || m.Name.EndsWith("Btn")) && !NotButtons.Contains(m.Name)
                        && !c.GetComponentsInChildren<Button>(true).Any(b => b.name == m.Name))
                        Add<Button>(m.Name, c.transform).onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), c, m));
            }
        }

        /// <summary>Named like handlers, but called by the code itself after its own steps (the power bar, the ad, the claim dialog).</summary>
        static readonly HashSet<string> NotButtons = new HashSet<string> { "ClickStart", "ClickOneKeyGetAwardBtn", "ClickOneKeyGotAward", "PlayDianjiBtn" };

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t.Assembly == game; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic) yield return f;
        }

        static object Fill(Component c, FieldInfo f, List<Component> all)
        {
            Type t = f.FieldType;
            if (t == typeof(GameObject)) return Go(f.Name, c.transform, false);
            if (t == typeof(Sprite) || t == typeof(AudioClip)) return Activator.CreateInstance(t);
            if (!typeof(Component).IsAssignableFrom(t)) return null;
            if (t.Assembly == game || t == typeof(Camera))
            {
                var found = all.Where(t.IsInstanceOfType).ToList();
                return found.Count == 1 ? found[0] : null;
            }
            var go = Go(f.Name, c.transform);
            return typeof(Transform).IsAssignableFrom(t) ? go.transform : go.AddComponent(t);
        }

        static IEnumerable<Transform> Roots() { return PlayerLoop.Roots(); }

        // ---- input and output ----
        /// <summary>Presses the first active, interactable button whose name (or path end) is name, then runs a frame.</summary>
        public static bool Click(string name)
        {
            foreach (var r in Roots().ToList())
                foreach (var b in r.GetComponentsInChildren<Button>())
                    if (b.enabled && (b.name == name || Path(b.transform).EndsWith("/" + name)))
                    {
                        try { b.onClick.Invoke(); }
                        catch (Exception e) { Debug.LogException(e); }
                        PlayerLoop.Frame();
                        return true;
                    }
            return false;
        }

        /// <summary>The scene's name, then each active text that shows something, as "parent/name: text".</summary>
        public static string Show()
        {
            var lines = new List<string> { "scene " + SceneManager.GetActiveScene().name };
            foreach (var r in Roots())
                foreach (var t in r.GetComponentsInChildren<Text>())
                    if (t.enabled && t.text.Trim() != "") lines.Add((t.transform.parent == null ? "" : t.transform.parent.name + "/") + t.name + ": " + t.text);
            return string.Join(Environment.NewLine, lines);
        }

        static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
    }
}
