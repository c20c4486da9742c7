// Stand-in for NGUI's UILabel: only the text that ButtonTouch sets.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}
