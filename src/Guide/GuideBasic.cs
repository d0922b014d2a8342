using UnityEngine;

/// <summary>
/// What one guide sequence shares: the overlay, the main logic, its counters, and the key object
/// (the button it points at), which is lifted onto the overlay while it is pointed at and whose
/// tap sends ButtonNextStep to the sequence.
/// </summary>
public class GuideBasic : MonoBehaviour
{
    protected GuidePlayer player;
    protected MainUILogic mainLogic;
    protected int curstep;
    protected int labelIndex;
    /// <summary>Seconds a text stays before the overlay can be tapped on.</summary>
    protected float waitSecond = 1.0f;
    protected GameObject keyObject;
    private Transform keyParent;
    private Vector3 keyPosition;

    protected void InitGuide(GuidePlayer gp, MainUILogic mul)
    {
        player = gp;
        mainLogic = mul;
    }

    protected void SetKeyObj(GameObject target)
    {
        keyObject = target;
    }

    protected void UpdateKeyObject()
    {
        keyParent = keyObject.transform.parent;
        keyPosition = keyObject.transform.localPosition;
        keyObject.transform.parent = player.transform;
        UIEventListener.Get(keyObject).onClick += OnKeyObjectClick;
    }

    protected void RecoverKeyObject()
    {
        if (!keyObject)
        {
            return;
        }
        UIEventListener.Get(keyObject).onClick -= OnKeyObjectClick;
        keyObject.transform.parent = keyParent;
        keyObject.transform.localPosition = keyPosition;
        keyObject = null;
    }

    private void OnKeyObjectClick(GameObject go)
    {
        SendMessage("ButtonNextStep", go, SendMessageOptions.DontRequireReceiver);
    }
}
