// Stand-in for NGUI's UIPanel, UIDraggablePanel and UICenterOnChild (no clipping): they keep their values; a drag moves the UIDraggablePanel, and UICenterOnChild.Recenter() centres the nearest child and reports it.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
    public Vector4 clipRange;
}

public class UIDraggablePanel : MonoBehaviour
{
    public enum DragonMode { Up, Down }

    public Vector3 scale = Vector3.one;

    /// <summary>A drag of its content moves the panel by the delta, along the axes that scale allows.</summary>
    public void Drag(Vector2 delta)
    {
        transform.localPosition = transform.localPosition + new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
    }

    /// <summary>The touch lifts: a UICenterOnChild under the panel recenters.</summary>
    public void Release()
    {
        foreach (UICenterOnChild center in gameObject.GetComponentsInChildren<UICenterOnChild>()) center.Recenter();
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnFinished();

    public OnFinished onFinished;

    public void Recenter()
    {
        Transform panel = transform.parent;
        float offset = transform.localPosition.x + panel.localPosition.x;
        Transform nearest = null;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform child = transform.GetChild(i);
            if (nearest == null || Mathf.Abs(child.localPosition.x + offset) < Mathf.Abs(nearest.localPosition.x + offset))
                nearest = child;
        }
        if (nearest != null)
            panel.localPosition = new Vector3(-(nearest.localPosition.x + transform.localPosition.x), panel.localPosition.y, panel.localPosition.z);
        if (onFinished != null) onFinished();
    }
}
