// Stand-in for NGUI's UIPanel: only the height that the pause menu scripts read.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float height;
}
