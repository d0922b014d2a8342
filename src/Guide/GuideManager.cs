using UnityEngine;
using card.net;

/// <summary>
/// The tutorial. currentStep is the step to run next; the server keeps the last finished one and
/// the login replies turn it back into the next (most steps: finished + 1). In the main scene the
/// guide of the current step plays on the GuidePlayer overlay.
/// </summary>
public class GuideManager : MonoBehaviour
{
    /// <summary>
    /// Server step numbers. The dungeon guide (COPY) is moved on by the server's battle steps:
    /// BATTLE3 sends it back to COPY, BATTLE4 ends it (COPY_END).
    /// </summary>
    public enum GUIDE_STEP
    {
        FIRST_COPY = 1,
        CARD_CHOOSE = 2,
        CRAFT = 3,
        LOTTERY = 4,
        COPY = 5,
        BATTLE3 = 102,
        BATTLE4 = 107,
        COPY_END = 108,
        WLSCOPY = 109,
        STAGE2_END = 2001,
        END = 3000,
        SKIP_GUIDE = 3001,
    }

    public enum GuideSetup
    {
        STEP_START = 0,
    }

    private static GuideManager m_instance;

    public static GuideManager Instance
    {
        get
        {
            if (!m_instance)
            {
                m_instance = FindObjectOfType(typeof(GuideManager)) as GuideManager;
                if (!m_instance)
                {
                    GameObject go = new GameObject("GuideManager");
                    m_instance = go.AddComponent(typeof(GuideManager)) as GuideManager;
                }
                DontDestroyOnLoad(m_instance.gameObject);
            }
            return m_instance;
        }
    }

    public GUIDE_STEP currentStep;
    /// <summary>True while the guide of playingStep runs; cleared to play it again.</summary>
    public bool isInSubStep;
    public int selectedTempletID;
    private GUIDE_STEP playingStep;
    private GuidePlayer player;

    public bool IsFinishGuideMode
    {
        get { return currentStep >= GUIDE_STEP.COPY_END; }
    }

    public void SetTempletID(int cardTemplateId)
    {
        selectedTempletID = cardTemplateId;
    }

    /// <summary>
    /// Reports a finished step and goes on to the next. END comes from the server's guide reply
    /// and is only recorded.
    /// </summary>
    public void FinishedStep(GUIDE_STEP step)
    {
        isInSubStep = false;
        if (step == GUIDE_STEP.END)
        {
            currentStep = GUIDE_STEP.END;
            return;
        }
        NetworkSender.Instance().guideFinishStep(OnFinishStepSaved, step);
        currentStep = step + 1;
    }

    private void OnFinishStepSaved(bool isSuccess)
    {
        Debug.Log("guide step saved: " + isSuccess + ", now " + currentStep);
    }

    /// <summary>
    /// The hero choice opens: no overlay, and the guide stands at the choice.
    /// </summary>
    public void checkGuideState()
    {
        HidePlayer();
        if (currentStep < GUIDE_STEP.CARD_CHOOSE)
        {
            currentStep = GUIDE_STEP.CARD_CHOOSE;
        }
    }

    /// <summary>
    /// Back to the login screen: the guide stops; the next login reply sets the step again.
    /// </summary>
    public void guideTimeOut()
    {
        HidePlayer();
        currentStep = (GUIDE_STEP)GuideSetup.STEP_START;
        selectedTempletID = 0;
    }

    /// <summary>
    /// A new main scene: the overlay goes under its UI root, and the current guide starts anew.
    /// </summary>
    public void resetRootPanel()
    {
        if (!player)
        {
            player = ResourceManager.Instance.loadWidget("GuidePlayer").GetComponent<GuidePlayer>();
        }
        GameObject root = GameObject.Find("UI Root (2D)");
        if (root != null)
        {
            player.transform.parent = root.transform;
            player.transform.localPosition = new Vector3(0, 0, -550);
            player.transform.localScale = Vector3.one;
        }
        HidePlayer();
    }

    private void HidePlayer()
    {
        isInSubStep = false;
        if (player)
        {
            player.nextStep = null;
            player.SetPlayerActive(false);
        }
    }

    void Update()
    {
        if (!player || (isInSubStep && playingStep == currentStep))
        {
            return;
        }
        GameObject main = GameObject.Find("MainUILogic");
        if (main == null)
        {
            return;
        }
        MainUILogic mainLogic = main.GetComponent<MainUILogic>();
        if (currentStep == GUIDE_STEP.COPY_END)
        {
            currentStep = GUIDE_STEP.WLSCOPY;
        }
        playingStep = currentStep;
        isInSubStep = true;
        switch (currentStep)
        {
            case GUIDE_STEP.CRAFT:
                GuideUpdate.Instance.Init(player, mainLogic);
                GuideUpdate.Instance.PlayGuide();
                break;
            case GUIDE_STEP.LOTTERY:
                GuideLottery.Instance.Init(player, mainLogic);
                GuideLottery.Instance.PlayGuide();
                break;
            case GUIDE_STEP.COPY:
                GuideCopy.Instance.Init(player, mainLogic);
                GuideCopy.Instance.PlayGuide();
                break;
            case GUIDE_STEP.WLSCOPY:
                GuideAfterWLS.Instance.Init(player, mainLogic);
                GuideAfterWLS.Instance.PlayGuide();
                break;
            default:
                player.SetPlayerActive(false);
                break;
        }
    }
}
