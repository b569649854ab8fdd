/*
 * Serializable holder for the id of the level to set up.
 */
using System;
using UnityEngine;

[Serializable]
public class GameSetup
{
	[SerializeField]
	private int levelId;

	public int LevelId
	{
		get
		{
			return levelId;
		}
		set
		{
			levelId = value;
		}
	}
}
