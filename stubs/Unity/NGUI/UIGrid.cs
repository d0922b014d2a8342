// Stand-in for NGUI's UIGrid (no renderer): Reposition orders the active children (by name when sorted) and lays them out by cell size.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays the active children out in one row or column only, unlike NGUI's UIGrid, which can wrap
/// after maxPerLine cells.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted;
    public bool repositionNow;

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
            if (transform.GetChild(i).gameObject.activeSelf) children.Add(transform.GetChild(i));
        if (sorted) children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < children.Count; ++i)
        {
            Transform t = children[i];
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * i, 0f, t.localPosition.z)
                : new Vector3(0f, -cellHeight * i, t.localPosition.z);
        }
    }
}
