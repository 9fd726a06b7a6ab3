using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// What the editor does for a scene: makes the objects, sets the inspector fields and wires the
// persistent listeners.
public static class Kit
{
    public static GameObject Ui(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.SetActive(active);
        return go;
    }

    public static GameObject Panel(string name, GameObject parent, bool active = true)
    {
        GameObject go = Ui(name, parent, active);
        go.AddComponent<Image>();
        return go;
    }

    public static TextMeshProUGUI Label(string name, GameObject parent, string text, bool active = true)
    {
        TextMeshProUGUI label = Ui(name, parent, active).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    public static Text Plain(string name, GameObject parent, string text, bool active = true)
    {
        Text label = Ui(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static Button Btn(string name, GameObject parent, params UnityAction[] onClick)
    {
        Button button = Panel(name, parent).AddComponent<Button>();
        foreach (UnityAction call in onClick)
        {
            button.onClick.AddPersistentListener(call);
        }
        return button;
    }

    public static TMP_InputField Field(string name, GameObject parent, UnityAction<string> onChanged = null)
    {
        TMP_InputField field = Panel(name, parent).AddComponent<TMP_InputField>();
        if (onChanged != null)
        {
            field.onValueChanged.AddPersistentListener(onChanged);
        }
        return field;
    }

    public static Toggle Tog(string name, GameObject parent, ToggleGroup group, bool on)
    {
        Toggle toggle = Panel(name, parent).AddComponent<Toggle>();
        toggle.group = group;
        toggle.isOn = on;
        return toggle;
    }

    // Tab moves through the fields in order; a click on one makes Tab go on from the field after it.
    public static void TabOrder(GameObject panel, params TMP_InputField[] fields)
    {
        TabToNext tab = panel.AddComponent<TabToNext>();
        tab.inputFields = new List<TMP_InputField>(fields);
        for (int i = 0; i < fields.Length; i++)
        {
            int next = i + 1;
            EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerClick };
            entry.callback.AddPersistentListener(data => tab.SetT(next));
            fields[i].gameObject.AddComponent<EventTrigger>().triggers.Add(entry);
        }
    }

    // A page of a window and the button that opens it; wire sets up the button's component for the
    // page and gives the call that opens it.
    public static GameObject Page(string name, string buttonName, GameObject parent, bool open, List<GameObject> pages, Func<Button, GameObject, UnityAction> wire)
    {
        GameObject page = Ui(name, parent, open);
        pages.Add(page);
        Button button = Btn(buttonName, parent);
        button.onClick.AddPersistentListener(wire(button, page));
        return page;
    }

    public static UnityAction Show(GameObject go)
    {
        return () => go.SetActive(true);
    }

    public static UnityAction Hide(GameObject go)
    {
        return () => go.SetActive(false);
    }

    // A private field that the inspector shows through [SerializeField].
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static RectTransform Size(GameObject go, float width, float height, float x = 0, float y = 0)
    {
        RectTransform rect = (RectTransform)go.transform;
        rect.sizeDelta = new Vector2(width, height);
        rect.anchoredPosition = new Vector2(x, y);
        return rect;
    }

    // The canvas every UI scene draws on, 1920 by 1080.
    public static GameObject Canvas()
    {
        GameObject canvas = Ui("Canvas", null);
        canvas.AddComponent<Canvas>();
        Size(canvas, 1920, 1080);
        return canvas;
    }

    public static Camera MainCamera()
    {
        return Ui("Main Camera", null).AddComponent<Camera>();
    }
}
