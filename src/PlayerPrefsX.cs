using UnityEngine;

/// <summary>
/// PlayerPrefs with scoped keys: the stored key is scope + key, so DeleteByKey takes the joined
/// key. Absent values read as "" and 0.
/// </summary>
public static class PlayerPrefsX
{
    public static string GetStringByScope(string scope, string key)
    {
        return PlayerPrefs.GetString(scope + key);
    }

    public static void SetStringByScope(string scope, string key, string value)
    {
        PlayerPrefs.SetString(scope + key, value);
    }

    public static int GetIntByScope(string scope, string key)
    {
        return PlayerPrefs.GetInt(scope + key, 0);
    }

    public static void SetIntByScope(string scope, string key, int value)
    {
        PlayerPrefs.SetInt(scope + key, value);
    }

    public static bool GetBool(string key, bool defaultValue = false)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static void DeleteByKey(string fullKey)
    {
        PlayerPrefs.DeleteKey(fullKey);
    }

    /// <summary>
    /// Local click counter: "Btn-1" is kept under "StatisticsBtn-1".
    /// </summary>
    public static void StatisticsIncrease(string counterKey)
    {
        SetIntByScope("Statistics", counterKey, GetIntByScope("Statistics", counterKey) + 1);
    }
}
