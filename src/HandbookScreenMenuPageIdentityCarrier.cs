/*
 * Page identity that carries the entry index to preselect in each handbook category.
 */
using UnityEngine;

public class HandbookScreenMenuPageIdentityCarrier : MenuPageIdentityCarrier
{
	public int easterEggId;

	public int characterId;

	public int defenceId;

	public int threatId;

	public int trafficId;
}
