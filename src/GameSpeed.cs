/*
 * Each SpeedUp adds speedUp to the multiplier; with speedUp 1 it goes 2, then 3; Normalise
 * restores 1.
 */
using UnityEngine;

public class GameSpeed : MonoBehaviour
{
	[SerializeField]
	private float speedUp = 1f;

	private float speedMultiplier = 1f;

	public float SpeedMultiplier
	{
		get
		{
			return speedMultiplier;
		}
	}

	public void SpeedUp()
	{
		speedMultiplier += speedUp;
	}

	public void Normalise()
	{
		speedMultiplier = 1f;
	}
}
