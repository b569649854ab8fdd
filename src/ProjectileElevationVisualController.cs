/*
 * Lifts the projectile container vertically by the attack's current elevation on each visual
 * update. The logic update and Reset do nothing here.
 */
using UnityEngine;

public class ProjectileElevationVisualController : OwnedWorldEntityVisualController<ProjectileAttackController>
{
    [SerializeField] protected Transform projectileContainer;
    
    public override void UpdateLogic(float zDeltaTime)
    {
    }

    public override void UpdateVisuals(float zDeltaTime)
    {
        // Only y is replaced, so the container keeps its own x and z offsets.
        var localPos = projectileContainer.localPosition;
        localPos.y = Owner.ProjectileAttack.CurrentElevation;
        projectileContainer.localPosition = localPos;
    }

    public override void Reset()
    {
    }
}
