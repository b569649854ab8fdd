// Stand-in for NGUI 3.x UIFont: a reference font that points at the font to use instead.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	[SerializeField] private UIFont mReplacement;

	public UIFont replacement
	{
		get { return mReplacement; }
		set { mReplacement = value; }
	}
}
