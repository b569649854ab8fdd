/*
 * Popup body that Activate fills with a title and a description; the easter egg info buttons show
 * and hide it.
 */
using UnityEngine;

public class HandbookEasterEggInfoPopup : MonoBehaviour
{
	[UnityEngine.SerializeField]
	private UILabel infoText;

	[UnityEngine.SerializeField]
	private UILabel titleText;

	public void Activate(string zTitle, string zDescription)
	{
		titleText.text = zTitle;
		infoText.text = zDescription;
	}
}
