// Stand-in for NGUI 3.x UIPanel: holds its clip region; there are no draw calls to rebuild.
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] private Vector4 mClipRange;

	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public void Refresh()
	{
	}

	public void RebuildAllDrawCalls()
	{
	}
}
