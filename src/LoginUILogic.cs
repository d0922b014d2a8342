using UnityEngine;
using System.Collections.Generic;
using card.PlayerAccount;

/// <summary>
/// Entry of the login scene, on the object named and tagged "LoginUILogic": starts the game and
/// shows one login window at a time, each loaded by ChildIndex name under windowPanel.
/// </summary>
public class LoginUILogic : MonoBehaviour
{
    public enum ChildIndex
    {
        NONE = -1,
        GateController = 0,
        GuideController,
        CharacterSelectController,
    }

    public GameObject windowPanel;
    private Dictionary<ChildIndex, GameObject> controllers = new Dictionary<ChildIndex, GameObject>();

    /// <summary>
    /// After the tutorial battle the scene opens on the hero choice; otherwise on the server and
    /// start window.
    /// </summary>
    void Start()
    {
        GameManager.Instance.initGame();
        PlayerAccountManager.Instance().Init();
        if (GuideManager.Instance.currentStep == GuideManager.GUIDE_STEP.CARD_CHOOSE)
        {
            ShowWindow(ChildIndex.CharacterSelectController);
        }
        else
        {
            ShowWindow(ChildIndex.GateController);
        }
    }

    public GameObject getController(ChildIndex index)
    {
        GameObject controller;
        return controllers.TryGetValue(index, out controller) ? controller : null;
    }

    private void ShowWindow(ChildIndex index)
    {
        foreach (KeyValuePair<ChildIndex, GameObject> window in controllers)
        {
            window.Value.SetActive(false);
        }
        GameObject controller = getController(index);
        if (controller == null)
        {
            controller = ResourceManager.Instance.LoadWindow(index.ToString());
            controller.transform.parent = windowPanel.transform;
            controller.transform.localScale = Vector3.one;
            controllers.Add(index, controller);
        }
        controller.SetActive(true);
    }

    /// <summary>
    /// The account panel's login button: the gate window closes its server list.
    /// </summary>
    void OnLoginClick()
    {
        GameObject gate = getController(ChildIndex.GateController);
        if (gate != null)
        {
            gate.GetComponent<GateController>().OnLoginClick();
        }
    }

    /// <summary>
    /// A new player: the opening movie and the tutorial battle.
    /// </summary>
    void OnGuideWindow()
    {
        ShowWindow(ChildIndex.GuideController);
    }
}
