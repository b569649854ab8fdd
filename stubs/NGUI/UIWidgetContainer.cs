// Stand-in for NGUI 3.x UIWidgetContainer: the base of NGUI's interactive controls.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
