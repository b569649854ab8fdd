/*
 * Hub-specific visualisation type; all of its behaviour is inherited.
 */
using UnityEngine;

public class LevelEditorHubVisualisation : LevelEditorObjectVisualisation
{
}
