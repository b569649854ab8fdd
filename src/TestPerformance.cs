using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fills a square grid with copies of the prefab for performance testing. Cheats add copies and
/// re-lay them out.
/// </summary>
public class TestPerformance : MonoBehaviour 
{
	// VARIABLES
	#region variables

	// prefab we'll make copies of
	[SerializeField] private GameObject prefab;

	// value that determines how spaced out the copies will be
	public float spacing = 10f;

	// list of instantiated game objects
	private List<GameObject> list = new List<GameObject>();

	// starting number of game objects
	public int startnum = 10;

	#endregion


	// MONOBEHAVIOURS
	#region monobehaviours

	/// <summary>
	/// Awake is called when the script instance is being loaded.
	/// </summary>
	void Awake()
	{
		StaticCheatObject.RegisterForCheat("CreateTower", CreateTower, KeyCode.Escape );
		StaticCheatObject.RegisterForCheat("Reposition", Reposition, KeyCode.Escape );

		// add current object to list
		list.Add(prefab);

		// create the rest of the objects
		for(int i=0; i<startnum-1; i++)
		{
			// The prefab itself is the first list entry, so startnum-1 copies give startnum
			// objects in total.
			CreateTower();
		}

		Reposition();
	}
	#endregion


	private void CreateTower()
	{
		GameObject go = Instantiate(prefab) as GameObject;
		go.transform.parent = transform;
		go.transform.localScale = prefab.transform.localScale;
		list.Add(go);
	}

	private void Reposition()
	{
		int count = list.Count;
		// The grid side is ceil(sqrt(count)). For example, 10 objects with spacing 10 give a 4x4
		// grid starting at -20, so positions run from -10 to 20.
		float root = Mathf.Sqrt(count);
		int root2 = Mathf.CeilToInt(root);
		float size = -1f * spacing * root2 / 2f;

		float ypos = size;
		float xpos = size;
		float yposreset = ypos;

		for(int i=0; i<root2; i++)
		{
			xpos += spacing;
			ypos = yposreset;
			
			for(int j=0; j<root2; j++)
			{	
				ypos += spacing;
				
				// The outer counter feeds x and the inner counter feeds y.
				Vector3 newpos = new Vector3(xpos,ypos,0f);
				int index = i*root2+j;

				// Cells past the object count stay empty.
				if( list.Count > index ) list[index].transform.localPosition = newpos;
			}
		}
	}
}
