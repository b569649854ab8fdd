/*
 * Exposes a serialized width and height, 2048 by 1536 unless changed in the inspector.
 */
using UnityEngine;

public class LevelBackground : MonoBehaviour 
{
	[SerializeField]
	private int width = 2048;
	
	[SerializeField]
	private int height = 1536;
	
	public int Width
	{
		get { return width; }
	}
	
	public int Height
	{
		get { return height; }
	}
}
