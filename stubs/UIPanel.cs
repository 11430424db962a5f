// Stand-in for NGUI's UIPanel, the clipping panel of a scroll list: only the clip offset the scripts set.
using UnityEngine;

public class UIPanel : MonoBehaviour {
    public Vector2 clipOffset;
}
