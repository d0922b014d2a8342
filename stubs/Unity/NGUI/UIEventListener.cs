// Stand-in for NGUI's UIEventListener and UICamera (no touch input): the host calls Click(), Press(bool) or Drag(Vector2) where a touch would land.
using System.Linq;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    public bool Click()
    {
        if (!Press(true)) return false;
        Press(false);
        gameObject.SendMessage("OnClick");
        return true;
    }

    public bool Press(bool isPressed)
    {
        if (!gameObject.activeInHierarchy) return false;
        Collider c = gameObject.collider;
        if (c != null && (!c.enabled || c is BoxCollider && ((BoxCollider)c).size.x * ((BoxCollider)c).size.y == 0f)) return false;
        UICamera.lastHit = new RaycastHit(transform);
        gameObject.SendMessage("OnPress", isPressed);
        return true;
    }

    /// <summary>
    /// A touch that moves before it lifts: OnPress(true), OnDrag(delta), OnPress(false). A
    /// UIDraggablePanel above the object is dragged along with it and released after it.
    /// </summary>
    public bool Drag(Vector2 delta)
    {
        if (!Press(true)) return false;
        UIDraggablePanel panel = null;
        for (Transform t = transform; t != null && panel == null; t = t.parent)
            panel = t.gameObject.GetComponents<UIDraggablePanel>().FirstOrDefault();
        gameObject.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        if (panel != null) panel.Drag(delta);
        Press(false);
        if (panel != null) panel.Release();
        return true;
    }

    void OnClick() { if (onClick != null) onClick(gameObject); }

    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
}

public class UICamera : MonoBehaviour
{
    public static RaycastHit lastHit;
}
