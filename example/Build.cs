/*
 * Static helpers that create GameObjects and attach components in code. Obj names, parents, tags
 * and activates a new object, and most other helpers start from it, add one component, set its
 * first values and return that component. Button, Wire and Trigger connect a click or an
 * EventTrigger entry to a method, named as a string, on a target component, reusing a Button or
 * EventTrigger already on the object. Sprites and Clips build arrays named from a list name and an
 * index, and Prefab passes a finished tree to EngineHost.MakeAsset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// What the editor does by hand: objects with their components, texts, buttons wired to a method,
/// blank sprites and sounds.
/// </summary>
static class Build
{
    public static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name);
        // SetParent with worldPositionStays false keeps the new object's local values, so a later
        // At places it relative to the parent.
        if (parent != null)
            go.transform.SetParent(parent, false);
        if (tag != null)
            go.tag = tag;
        // Activity is set after parenting and tagging; with active false the object stays off
        // until something calls SetActive(true), as quest markers need.
        go.SetActive(active);
        return go;
    }

    public static GameObject At(GameObject go, float x, float y)
    {
        // The position is local and z is always 0; under a canvas scaled by 0.01 a caller must
        // pass values a hundred times the world distance, as MapScene.Place does.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Image(string name, Transform parent, bool active = true)
    {
        return Obj(name, parent, active).AddComponent<Image>();
    }

    public static Slider Slider(string name, Transform parent, float min, float max)
    {
        Slider s = Obj(name, parent).AddComponent<Slider>();
        s.maxValue = max;
        s.minValue = min;
        return s;
    }

    public static AudioSource Audio(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<AudioSource>();
    }

    /// <summary>A button whose click runs target.method(argument), as wired in the editor.</summary>
    public static Button Button(string name, Transform parent, Component target, string method, object argument = null, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        return Wire(go, target, method, argument);
    }

    public static Button Wire(GameObject go, Component target, string method, object argument = null)
    {
        // An existing Button is reused, so calling Wire again on the same object adds another
        // listener to the same onClick instead of adding a second Button.
        Button b = go.GetComponent<Button>() ?? go.AddComponent<Button>();
        // A null target gives a Button that has no listener.
        if (target != null)
            b.onClick.AddPersistentListener(target, method, argument);
        return b;
    }

    /// <summary>An EventTrigger entry of the given kind, wired in the editor.</summary>
    public static void Trigger(GameObject go, EventTriggerType kind, Component target, string method, object argument = null)
    {
        // Each call appends a new entry even when one of the same kind exists, so two calls with
        // Drag give two Drag entries, and both run when Commands fires that kind.
        EventTrigger trigger = go.GetComponent<EventTrigger>() ?? go.AddComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = kind };
        entry.callback.AddPersistentListener(target, method, argument);
        trigger.triggers.Add(entry);
    }

    public static CircleCollider2D Circle(GameObject go, float radius)
    {
        CircleCollider2D c = go.AddComponent<CircleCollider2D>();
        c.radius = radius;
        return c;
    }

    // Art and sound are blank placeholders named after the list that holds them.
    public static Sprite[] Sprites(string list, int count)
    {
        // A count of 0 gives an empty array; Sprites("listFlag", 12) gives sprites named
        // listFlag[0] through listFlag[11].
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = new Sprite(list + "[" + i + "]");
        return sprites;
    }

    public static AudioClip[] Clips(string list, int count, float length = 1f)
    {
        // Every clip in one call gets the same length, 1 s unless length is given.
        AudioClip[] clips = new AudioClip[count];
        for (int i = 0; i < count; i++)
            clips[i] = new AudioClip(list + "[" + i + "]", length);
        return clips;
    }

    public static List<Dropdown.OptionData> Options(params string[] texts)
    {
        // The order of texts sets the option indices, so the first text becomes option 0.
        List<Dropdown.OptionData> list = new List<Dropdown.OptionData>();
        foreach (string t in texts)
            list.Add(new Dropdown.OptionData(t));
        return list;
    }

    /// <summary>Takes a tree out of the scene, as a prefab asset.</summary>
    public static GameObject Prefab(GameObject root)
    {
        return EngineHost.MakeAsset(root);
    }
}
