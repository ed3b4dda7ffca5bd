// What a Unity scene file holds for the host: objects by name, and the inspector fields of the
// scripts wired to them. UI objects a script names and the scene has not built yet are made on
// the canvas, named after the field, under the panel the scene puts them in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class SceneBuild
{
    static readonly Type[] uiTypes = { typeof(GameObject), typeof(Text), typeof(Slider), typeof(Toggle), typeof(Button) };
    readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    readonly Dictionary<string, string> parents = new Dictionary<string, string>();
    readonly HashSet<string> hidden, on;
    readonly Func<string, string> parentRule;
    public readonly GameObject canvas;

    /// <summary>
    /// layout: "panel: child child; panel2: ..."; hidden: UI objects inactive at start; on: toggles
    /// that start on; parentRule: the panel of a UI object the layout does not name, or null.
    /// </summary>
    public SceneBuild(string layout, string hidden, string on, Func<string, string> parentRule = null)
    {
        foreach (string group in layout.Split(';'))
        {
            string[] parts = group.Split(':');
            foreach (string child in Words(parts[1]))
            {
                parents[child] = parts[0].Trim();
            }
        }
        this.hidden = new HashSet<string>(Words(hidden));
        this.on = new HashSet<string>(Words(on));
        this.parentRule = parentRule ?? (name => null);
        canvas = Obj("Canvas", Vector3.zero);
    }

    static string[] Words(string s)
    {
        return s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
    }

    public GameObject this[string name] => named[name];

    public GameObject Obj(string name, Vector3 position, Transform parent = null, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        go.transform.position = position;
        go.SetActive(active);
        if (!named.ContainsKey(name))
        {
            named[name] = go;
        }
        return go;
    }

    public T Obj<T>(string name, Vector3 position, Transform parent = null, string tag = "Untagged", bool active = true) where T : Component, new()
    {
        return Obj(name, position, parent, tag, active).AddComponent<T>();
    }

    /// <summary>A sound prefab or source: an AudioSource with a clip of half a second.</summary>
    public GameObject Sound(string name)
    {
        GameObject go = Obj(name, Vector3.zero);
        go.AddComponent<AudioSource>().clip = new AudioClip { length = 0.5f };
        return go;
    }

    public GameObject Box(string name, Vector3 position, Vector3 size, Transform parent = null, string tag = "Untagged", bool active = true)
    {
        GameObject go = Obj(name, position, parent, tag, active);
        go.AddComponent<BoxCollider>().size = size;
        return go;
    }

    /// <summary>A UI object on the canvas, under its panel, with the widget of the given type.</summary>
    public GameObject Ui(string name, Type type)
    {
        if (named.TryGetValue(name, out GameObject existing))
        {
            return existing;
        }
        string parent = parents.TryGetValue(name, out string p) ? p : parentRule(name);
        GameObject go = Obj(name, Vector3.zero, parent == null ? canvas.transform : Ui(parent, typeof(GameObject)).transform, "Untagged", !hidden.Contains(name));
        if (type != typeof(GameObject))
        {
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
        }
        if (type == typeof(Toggle))
        {
            go.GetComponent<Toggle>().isOn = on.Contains(name);
        }
        return go;
    }

    /// <summary>Sets every unset GameObject or component field of a script to the scene's object of that name.</summary>
    public T Wire<T>(T script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (!(f.GetValue(script) is null) || !(f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component))))
            {
                continue;
            }
            GameObject go;
            if (!named.TryGetValue(f.Name, out go))
            {
                if (!uiTypes.Contains(f.FieldType))
                {
                    continue;
                }
                go = Ui(f.Name, f.FieldType);
            }
            f.SetValue(script, f.FieldType == typeof(GameObject) ? go : typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(f.FieldType).Invoke(go, null));
        }
        return script;
    }
}
