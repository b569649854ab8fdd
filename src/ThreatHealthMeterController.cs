using UnityEngine;

/// <summary>
/// Threat health controller.
/// </summary>
public class ThreatHealthMeterController : MonoBehaviour
{
    [SerializeField]
    private UISprite sprite;

    protected ThreatHealthMeter healthMeter;
    public ThreatHealthMeter HealthMeter {
        get { return healthMeter; }
        set { healthMeter = value; }
    }

    private float maxHealth;

    private float overallDamage;

    private bool isInitialised;

    /// <summary>
    /// Init also hides the bar; it is shown only once damage is first applied.
    /// </summary>
    private void Init()
    {
        maxHealth = HealthMeter.MaxHealth;
        overallDamage = 0f;
        sprite.fillAmount = 1f;

        isInitialised = true;

        gameObject.SetActive(false);
    }

    public void Reset()
    {
        Init();
    }

    public void SetValue(float zDamage)
    {
        if(!isInitialised)
        {
            Init();
        }

        if(!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        // Damage taken is added up; for example max 100 with hits of 30 and 20 gives a
        // fill of 0.5. The fill can go below zero if damage passes the maximum.
        overallDamage += zDamage;

        float healthRemaining = maxHealth - overallDamage;
        // A MaxHealth of zero makes this a division by zero.
        float healthProportion = healthRemaining /  maxHealth;

        sprite.fillAmount = healthProportion;
    }
}
