/*
 * Draws a scan beam from the tower toward the scanned traffic. Each logic tick it turns the beam
 * toward the last known target position and shows the good or bad beam sprite according to the
 * trashed flag. It also fades both sprites by a curve over the attack's lifetime.
 */
using UnityEngine;

public class ScanAttackVisualController : OwnedWorldEntityVisualController<ScanAttackController>
{
    [SerializeField]
    private Transform depthContainer;
    [SerializeField]
    private Transform beamContainer;
    [SerializeField]
    private GameObject goodBeamSprite;
    [SerializeField]
    private GameObject badBeamSprite;

    [SerializeField]
    private float zeroAlpha;
    [SerializeField]
    private float oneAlpha = 1.0f;

    [SerializeField]
    private AnimationCurve fadeCurve;

    [SerializeField]
    private float towerDepthObjectYOffset = -26.0f;

    public override void UpdateLogic(float zDeltaTime)
    {
        RefreshRotation(Owner.ScanAttack.TargetsLastKnownPosition);
        RefreshSprite(Owner.ScanAttack.HasTrashedTraffic);
    }

    public override void UpdateVisuals(float zDeltaTime)
    {
    }

    public override void Reset()
    {
        goodBeamSprite.SetActive(false);
        badBeamSprite.SetActive(false);
        RefreshRotation(Vector2.zero);
    }

    private void RefreshRotation(Vector2 zTargetPosition)
    {
        Vector2 towerPosition = transform.GetLocalPosition2D();

        Vector2 vectorToTarget = zTargetPosition - towerPosition;
        // The helper's result is multiplied by Rad2Deg, and the angle is measured from the
        // positive x axis.
        float angleToTarget = UnityVectorHelper.AngleFromTo(Vector2.right, vectorToTarget) * Mathf.Rad2Deg;

        beamContainer.localEulerAngles = Vector3.forward * angleToTarget;
        Vector2 localDepthPosition = depthContainer.GetLocalPosition2D();
        // The depth container sits at the offset nudged by 0.01 toward the target's side. With the
        // default offset, a target above gives -25.99 and a target below gives -26.01; Mathf.Sign
        // treats a y of zero as above.
        localDepthPosition.y = towerDepthObjectYOffset + (Mathf.Sign(vectorToTarget.y) * 0.01f);
        depthContainer.localPosition = localDepthPosition;
    }

    private void RefreshSprite(bool zHasTrashed)
    {
        goodBeamSprite.SetActive(!zHasTrashed);
        badBeamSprite.SetActive(zHasTrashed);

        float lifeTimeProportion = Owner.ScanAttack.LifeTimeProportion;
        float fadeAmount = fadeCurve.Evaluate(lifeTimeProportion);
        // The curve output is remapped: with zeroAlpha 0.2 and oneAlpha 1, a curve value of 0.5
        // gives an alpha of 0.6.
        fadeAmount = Mathf.Lerp(zeroAlpha, oneAlpha, fadeAmount);

        SetAlpha(fadeAmount);
    }

    private void SetAlpha(float alpha)
    {
        UIWidget wgtGood = goodBeamSprite.GetComponent<UIWidget>();
        wgtGood.alpha = alpha;

        UIWidget wgtBad = badBeamSprite.GetComponent<UIWidget>();
        wgtBad.alpha = alpha;
    }
}
