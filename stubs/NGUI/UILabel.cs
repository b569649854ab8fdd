// Stand-in for NGUI 3.x UILabel: holds its text and colours; no wrapping, so processedText is the text.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] private string mText = "";
	[SerializeField] private Color mGradientTop = Color.white;
	[SerializeField] private Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
	[SerializeField] private Color mEffectColor = Color.black;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public string processedText
	{
		get { return mText; }
	}

	public Color gradientTop
	{
		get { return mGradientTop; }
		set { mGradientTop = value; }
	}

	public Color gradientBottom
	{
		get { return mGradientBottom; }
		set { mGradientBottom = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}
}
