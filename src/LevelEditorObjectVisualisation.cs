/*
 * Positions an editor marker and keeps one instantiated child visual, which is rebuilt only when a
 * different prefab is passed.
 */
using UnityEngine;

public class LevelEditorObjectVisualisation : MonoBehaviour
{
	private GameObject lastUsedPrefab;
	protected GameObject visual;

	public void SetData( GameObject zPrefab, Vector2 zPosition )
	{
		// Passing the same prefab again skips re-instantiation, so only the position is updated.
		if( zPrefab != lastUsedPrefab )
		{
			if( visual != null ) DestroyImmediate( visual );
			visual = zPrefab.InstantiateClone();
			visual.Reparent( gameObject );

			lastUsedPrefab = zPrefab;
		}

		RefreshPosition( zPosition );
	}

	protected void RefreshPosition( Vector2 zPosition )
	{
		transform.localPosition = zPosition;
	}
}
