using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lives across scenes: switches scenes, keeps the running clock the tips time out on and the
/// stamina clock, and stores the protected (locked) cards of the account.
/// </summary>
public class GameManager : MonoBehaviour
{
    private static GameManager m_instance;

    public static GameManager Instance
    {
        get
        {
            if (!m_instance)
            {
                m_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
                if (!m_instance)
                {
                    GameObject go = new GameObject("GameManager");
                    m_instance = go.AddComponent(typeof(GameManager)) as GameManager;
                }
                DontDestroyOnLoad(m_instance.gameObject);
            }
            return m_instance;
        }
    }

    public string sceneName;
    /// <summary>Seconds of real time, advanced every frame.</summary>
    public double m_GlobalTimeCount;
    /// <summary>When stamina was last regenerated; one point comes every 300 s after it.</summary>
    public DateTime lastPowerTime = DateTime.Now;

    void Update()
    {
        m_GlobalTimeCount = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Start of the program, from the login scene.
    /// </summary>
    public void initGame()
    {
        sceneName = Application.loadedLevelName;
        m_GlobalTimeCount = Time.realtimeSinceStartup;
    }

    public void LoadLevel(string name)
    {
        sceneName = name;
        Application.LoadLevel(name);
    }

    /// <summary>
    /// True while the player goes through the tutorial: started and the dungeon guide not done.
    /// </summary>
    public bool isGuideMode()
    {
        GuideManager guide = GuideManager.Instance;
        return guide.currentStep != (GuideManager.GUIDE_STEP)GuideManager.GuideSetup.STEP_START && !guide.IsFinishGuideMode;
    }

    /// <summary>
    /// A successful login reply, before the player data is filled in: counts the login.
    /// </summary>
    public static void userLoginDone()
    {
        PlayerPrefsX.StatisticsIncrease("Login");
    }

    private static string ProtectedScope()
    {
        card.PlayerAccount.PlayerAccountManager account = card.PlayerAccount.PlayerAccountManager.Instance();
        return account.LastServerID + account.AccountID;
    }

    /// <summary>
    /// The ids saved for this account and server; empty when none. Every entry is a number.
    /// </summary>
    public static string[] getProtectedCardsID()
    {
        List<string> ids = new List<string>();
        foreach (string id in PlayerPrefsX.GetStringByScope(ProtectedScope(), "ProtectedCards").Split(','))
        {
            long value;
            if (long.TryParse(id, out value))
            {
                ids.Add(id);
            }
        }
        return ids.ToArray();
    }

    public static void saveProtectedCardsID(string[] cardIds)
    {
        PlayerPrefsX.SetStringByScope(ProtectedScope(), "ProtectedCards", string.Join(",", cardIds));
    }
}
