// Stand-in for 2D Toolkit's tk2dTextMesh (no renderer): keeps its text; Commit has nothing to build.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";

    public void Commit() { }
}
