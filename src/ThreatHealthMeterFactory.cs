using UnityEngine;

/// <summary>
/// Threat health meter factory.
/// </summary>
public static class ThreatHealthMeterFactory
{
    /// <summary>
    /// Build the specified zThreatController.
    /// </summary>
    /// <param name='zThreatController'>
    /// Z threat controller.
    /// </param>
    public static ThreatHealthMeterController Build(ThreatController zThreatController)
    {
        // Only the maximum is stored; the current health is tracked by the controller as damage.
        ThreatHealthMeter healthMeter = new ThreatHealthMeter(zThreatController.Threat.MaxHealth);

        GameObject prefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab("HealthBar");
        ThreatHealthMeterController controller = prefab.InstantiateClone<ThreatHealthMeterController>();
        // Parenting to the threat makes the bar follow it and go back to the pool with it;
        // identity local transform keeps the prefab's own layout.
        controller.transform.parent = zThreatController.transform;
        controller.transform.localPosition = new Vector3(0f, 0f, 0f);
        controller.transform.localScale = new Vector3(1f, 1f, 1f);
        controller.HealthMeter = healthMeter;

        return controller;
    }
}
