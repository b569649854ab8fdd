// Stand-in for NGUI 3.x UISprite: holds the name of its sprite.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] private string mSpriteName;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
