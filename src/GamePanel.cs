/*
 * Gives a static way to rebuild every draw call of the singleton's panel. This runs once at Start,
 * and in every frame when not playing or when debugUpdate is set in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(UIPanel))]
public class GamePanel : SingletonMonoBehaviour<GamePanel>
{
	private UIPanel panel;
	[SerializeField]
	private bool debugUpdate;
	[SerializeField]
	public Material GlobalMaterial;

	void Awake()
	{
		panel = GetComponent<UIPanel>();
	}

	void Start ()
	{
		RebuildAllDrawCalls();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!Application.isPlaying || (debugUpdate && Application.isEditor)) {
			RebuildAllDrawCalls ();
		}
	}

	public static void RebuildAllDrawCalls ()
	{
		Instance.panel.RebuildAllDrawCalls();
	}
}
