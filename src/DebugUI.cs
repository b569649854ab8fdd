/*
 * Each frame once a provider is set, writes its currency into the first child UILabel; nothing is
 * written while the provider is null.
 */
using UnityEngine;

public class DebugUI : MonoBehaviour
{
	private IScoreInformationProvider scoreInformationProvider;

	public IScoreInformationProvider ScoreInformationProvider
	{
		set
		{
			scoreInformationProvider = value;
		}
	}

	private void Update()
	{
		if (scoreInformationProvider != null)
		{
			UILabel currencyLabel = GetComponentInChildren<UILabel>();
			currencyLabel.text = "Currency: " + scoreInformationProvider.Currency;
		}
	}
}
