/*
 * A visual controller owned by a tower, whose update and reset overrides all do nothing.
 */
using UnityEngine;

public class TowerIPSUpgradeVisualController : OwnedWorldEntityVisualController<TowerController>
{
    public override void UpdateVisuals(float zDeltaTime)
    {
    }

    public override void UpdateLogic(float zDeltaTime)
    {
    }

    public override void Reset()
    {
    }
}
