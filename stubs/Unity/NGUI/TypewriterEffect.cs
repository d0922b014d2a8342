// Stand-in for NGUI's TypewriterEffect: the label keeps its whole text at once.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour { }
