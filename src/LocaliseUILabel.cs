/*
 * Keeps a UILabel's text set to a localisation key in the active language. It refreshes on Start
 * and whenever the active language or the key changes. Each refresh optionally upper-cases the
 * text, resizes the label's collider and rescales the object by the language's text scale.
 */
using UnityEngine;

public class LocaliseUILabel : MonoBehaviour
{
	public string LocalisationKey = string.Empty;

	public bool forceCaps;

	private Languages language;

	private string previousLocalisationKey = string.Empty;

	private Vector3 baseScale = Vector3.one;

	private void Start()
	{
		// Captured before the first refresh so the text scale is applied to the authored scale.
		this.baseScale = base.gameObject.transform.localScale;
		this.Refresh();
	}

	private void GetLocalisedText()
	{
		// Without a UILabel on the object, a refresh only records the language and key.
		UILabel label = base.GetComponent<UILabel>();
		if (label != null)
		{
			string text = LocalisationManager.GetLocalisedString(this.LocalisationKey);
			if (this.forceCaps)
			{
				text = LocalisationManager.LocalisedToUpper(text);
			}
			label.text = text;
			label.ResizeCollider();
			// The text scale is applied to the original scale, so repeated language or key changes do
			// not compound it.
			base.gameObject.transform.localScale = this.baseScale * LocalisationManager.GetTextScale();
		}
	}

	private void Update()
	{
		if (this.language != LocalisationManager.ActiveLanguage || this.previousLocalisationKey != this.LocalisationKey)
		{
			this.Refresh();
		}
	}

	private void Refresh()
	{
		this.language = LocalisationManager.ActiveLanguage;
		this.previousLocalisationKey = this.LocalisationKey;
		this.GetLocalisedText();
	}
}
