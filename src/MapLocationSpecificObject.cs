using UnityEngine;

/// <summary>
/// Tags a GameObject with a map location; MapLocationInfoScreen activates it only while that
/// location is open.
/// </summary>
public class MapLocationSpecificObject : MonoBehaviour
{
#pragma warning disable 649
    [SerializeField]
    private eMapLocation location;
#pragma warning restore 649

    public eMapLocation Location
    {
        get { return location; }
    }
}
