/*
 * Empty payload signalling that player data changed and should be saved.
 */
using UnityEngine;

public class DataUpdatedNeedSaveEvent
{
}
