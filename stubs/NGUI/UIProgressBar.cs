// Stand-in for NGUI 3.x UIProgressBar: holds its value; a change runs onChange, with current the bar whose change callback runs.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mValue == val)
			{
				return;
			}
			mValue = val;
			// As NGUI: only a shown bar notifies, and not from inside another bar's callback.
			if (current == null && enabled && gameObject.activeInHierarchy)
			{
				current = this;
				EventDelegate.Execute(onChange);
				current = null;
			}
		}
	}
}
