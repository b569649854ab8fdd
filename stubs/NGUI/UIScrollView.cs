// Stand-in for NGUI 3.x UIScrollView: nothing is drawn, so there is nothing to scroll.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public void SetDragAmount(float zX, float zY, bool zUpdateScrollbars)
	{
	}

	public void ResetPosition()
	{
	}
}
