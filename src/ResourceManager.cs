using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using game.message;

/// <summary>
/// Loads prefabs from their Resources folder and returns a new instance of each; sounds are
/// returned as the asset itself.
/// </summary>
public class ResourceManager
{
    private static ResourceManager m_instance;

    public static ResourceManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ResourceManager();
            }
            return m_instance;
        }
    }

    public GameObject LoadWindow(string windowName)
    {
        return Load("Window/" + windowName);
    }

    public GameObject loadWidget(string prefabName)
    {
        return Load("Widget/" + prefabName);
    }

    public GameObject LoadPopUp(string popupName)
    {
        return Load("PopUp/" + popupName);
    }

    public GameObject loadActivity(string path)
    {
        return Load("Activity/" + path);
    }

    public UnityEngine.Object LoadSound(string soundName)
    {
        return Resources.Load("Sound/" + soundName, typeof(AudioClip));
    }

    private GameObject Load(string path)
    {
        GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("Resource not found: " + path);
            return null;
        }
        return UnityEngine.Object.Instantiate(prefab) as GameObject;
    }

    /// <summary>
    /// The scripted first battle, read from the text asset Guide/GuideBattle (see the file for
    /// its form).
    /// </summary>
    public SCBattleData LoadGuideBattle()
    {
        TextAsset asset = Resources.Load("Guide/GuideBattle", typeof(TextAsset)) as TextAsset;
        string[] lines = asset.text.Split('\n');
        int index = 0;
        return (SCBattleData)ReadMessage(typeof(SCBattleData), lines, ref index);
    }

    /// <summary>
    /// One field a line: "Name value" calls SetName or AddName with the value; "Name {" reads the
    /// lines up to the matching "}" as a message of that field's type. '#' starts a comment line.
    /// </summary>
    private static object ReadMessage(Type type, string[] lines, ref int index)
    {
        object message = Activator.CreateInstance(type);
        for (; index < lines.Length; index++)
        {
            string line = lines[index].Trim();
            if (line.Length == 0 || line[0] == '#')
            {
                continue;
            }
            if (line == "}")
            {
                return message;
            }
            string[] parts = line.Split(new char[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
            MethodInfo setter = type.GetMethod("Set" + parts[0]) ?? type.GetMethod("Add" + parts[0]);
            if (setter == null || parts.Length < 2)
            {
                throw new FormatException("GuideBattle line " + (index + 1) + ": " + line);
            }
            Type fieldType = setter.GetParameters()[0].ParameterType;
            object value;
            if (parts[1].Trim() == "{")
            {
                index++;
                value = ReadMessage(fieldType, lines, ref index);
            }
            else
            {
                value = Convert.ChangeType(parts[1].Trim(), fieldType, CultureInfo.InvariantCulture);
            }
            setter.Invoke(message, new object[] { value });
        }
        return message;
    }
}
