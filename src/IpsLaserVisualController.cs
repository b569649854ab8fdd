/*
 * Draws the IPS laser each frame. UpdateVisuals first moves the two beam sprites toward each other
 * as the attack ages. It then turns the projectile container to face the target. Last, the base
 * class raises the container by the projectile's elevation, so all three steps read the same
 * attack state in the same frame.
 */
using UnityEngine;

public class IpsLaserVisualController : ProjectileElevationVisualController
{
    [SerializeField] private UISprite leftSprite;
    [SerializeField] private UISprite rightSprite;
    [SerializeField] private float initialSeparation = 10.0f;
    
    public override void UpdateVisuals(float zDeltaTime)
    {
        RefreshSpriteSeparation();
        RefreshProjectileRotation(zDeltaTime);
        base.UpdateVisuals(zDeltaTime);
    }

    private void RefreshSpriteSeparation()
    {
        // The separation shrinks linearly from initialSeparation to 0 as the attack's life
        // fraction goes from 0 to 1. With the default 10 at a quarter of the lifetime it is 7.5,
        // so the sprites sit at y = 4 and y = -4 after rounding to whole units.
        float separation = Mathf.Lerp(initialSeparation, 0, Owner.TowerAttack.LifeTimeProportion);
        Vector3 localPos = leftSprite.transform.localPosition;
        localPos.y = Mathf.RoundToInt(separation / 2);
        leftSprite.transform.localPosition = localPos;
        localPos = rightSprite.transform.localPosition;
        localPos.y = Mathf.RoundToInt(-separation / 2);
        rightSprite.transform.localPosition = localPos;
    }

    private void RefreshProjectileRotation(float zDeltaTime)
    {
        // Adds the current elevation so the start point matches the height the base class gives
        // the container.
        Vector2 projectilePosition = transform.GetLocalPosition2D() + (Owner.ProjectileAttack.CurrentElevation * Vector2.up);
        // Decrease the length of the laser by roughly the length of the sprites that make up the end of the beam
        // of the IPS laser sprite.
        Vector2 targetPosition = Owner.ProjectileAttack.TargetsLastKnownPosition + 40.0f * Vector2.up;
        Vector2 fromProjectileToTarget = targetPosition - projectilePosition;

        // Prevent small projectile.
        if (fromProjectileToTarget.magnitude > 10.0f)
        {
            // The angle is measured from the negative x axis to the target direction and converted
            // from radians to degrees for the z Euler angle.
            float angle = UnityVectorHelper.AngleFromTo(-Vector2.right, fromProjectileToTarget.normalized) * Mathf.Rad2Deg;
            projectileContainer.localEulerAngles = new Vector3(0, 0, angle);
        }
    }
}
