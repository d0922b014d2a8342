using UnityEngine;
using Games.LogicObject;

/// <summary>
/// The guide overlay: a dimming mask ("zhao"), a text box, a pointing arrow ("row") and a
/// full-screen button that calls nextStep when tapped.
/// </summary>
public class GuidePlayer : MonoBehaviour
{
    public delegate void NextStepHandler();

    public NextStepHandler nextStep;
    public UILabel label;
    public GameObject zhao;
    public GameObject row;
    public GameObject button;

    void Start()
    {
        UIEventListener.Get(button).onClick = OnButtonClick;
    }

    private void OnButtonClick(GameObject go)
    {
        if (nextStep != null)
        {
            nextStep();
        }
    }

    public void SetPlayerActive(bool active)
    {
        gameObject.SetActive(active);
    }

    public void ShowLabel(int languageId)
    {
        label.text = LanguageManger.GetWords(languageId);
    }

    public void SetZhaoActive(bool active)
    {
        zhao.SetActive(active);
    }

    public void SetButtonEnable(bool enable)
    {
        button.SetActive(enable);
    }

    public void SetRowActive(bool active)
    {
        row.SetActive(active);
    }

    public void SetRowPositionPS(GameObject target)
    {
        row.transform.position = target.transform.position;
    }
}
