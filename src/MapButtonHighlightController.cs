/*
 * Each frame, turns the new-level highlight for the office, data centre and mobile workforce map
 * locations on or off to match whether that location has any new levels.
 */
using UnityEngine;

public class MapButtonHighlightController : MonoBehaviour
{
    [SerializeField]
    private MapLocationInfoScreen screen;
    [SerializeField]
    private MapScreen mapScreen;
    [SerializeField]
    private GameObject officeNewLevelHighlight;

    [SerializeField]
    private GameObject dataCentreNewLevelHighlight;

    [SerializeField]
    private GameObject mobileNewLevelHighlight;

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the highlights follow player progress without any event wiring.
        RefreshNewLevelHighlights();
    }

    void RefreshNewLevelHighlights()
    {
        officeNewLevelHighlight.SetActive(mapScreen.HasNewLevelsInMapLocation(eMapLocation.OFFICE));
        dataCentreNewLevelHighlight.SetActive(mapScreen.HasNewLevelsInMapLocation(eMapLocation.DATA_CENTER));
        mobileNewLevelHighlight.SetActive(mapScreen.HasNewLevelsInMapLocation(eMapLocation.MOBILE_WORKFORCE));
    }


}
