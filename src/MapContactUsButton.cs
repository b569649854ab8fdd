/*
 * Slides a map contact button between two local positions, and opens a web page when it is
 * clicked. While the conversation context object is active, the button eases back towards its min
 * position; otherwise it eases towards max. The position follows an eased fraction of slideTime.
 */
using UnityEngine;

public class MapContactUsButton : MenuButton
{
    [System.Serializable]
    public class Pair
    {
        public Vector2 min, max;

        /// <summary>
        /// Linear blend from min to max. The amount is not clamped, so curve values outside 0 to 1
        /// place the button beyond either end.
        /// </summary>
        public Vector2 Get(float zAmount)
        {
            return min + (max - min) * zAmount;
        }
    }

    enum eState
    {
        ON,
        OFF
    };

    /// <summary>
    /// Unitless progress of the slide from 0 (min) to 1 (max).
    /// </summary>
    private float prop;

#pragma warning disable 649
    // Unity UI system serializable fields

    [SerializeField]
    private float slideTime;

    [SerializeField]
    private AnimationCurve slideCurve;

    [SerializeField]
    private Pair transition;

    [SerializeField]
    private GameObject conversationContext;

    eState state = eState.OFF;

    public bool convo = true;
#pragma warning restore 649

    //called when the visibility of MonoBehaviour is changed.
    void OnEnable()
    {
        // Snaps back to the hidden min position each time the object is enabled.
        state = eState.OFF;
        prop = 0.0f;
        SetSlide(0.0f);
    }

    // Update is called once per frame
    void Update()
    {
#pragma warning disable 649
        // State is recomputed from the conversation context every frame, so it always wins over
        // any earlier value.
        convo = conversationContext.activeSelf;
#pragma warning restore 649

        if (convo)
        {
            state = eState.OFF;
        }
        else
        {
            state = eState.ON;
        }

        // Turns the fraction into seconds. For example, with slideTime 0.5 and prop 0.4 this gives
        // 0.2; adding a 0.016 frame gives 0.216, which becomes prop 0.432.
        float propTime = prop * slideTime;

        switch (state)
        {
            case eState.ON:
                propTime += Time.deltaTime;
                break;

            case eState.OFF:
                propTime -= Time.deltaTime;
                break;
        }

        // Clamping stops the slide at either end instead of overshooting.
        propTime = Mathf.Clamp(propTime, 0.0f, slideTime);
        prop = propTime / slideTime;

        SetSlide(prop);
    }

    private void SetSlide(float zProp)
    {
        // The curve eases the linear fraction before it is mapped onto the two positions.
        float finalAmount = slideCurve.Evaluate(zProp);
        transform.localPosition = transition.Get(finalAmount);
    }

    /// <summary>
    /// Function triggered when the mapContactUs button is clicked
    /// 
    /// Plays a sound and opens the security website
    /// </summary>
    protected override void OnButtonClick()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("urlLinkSelected", string.Empty);
        // Opens the page in the system handler and reports the same address to analytics.
        Application.OpenURL("http://www.vendor.example/go/security");

        // Track button click
        Analytics.ReportHandbookLinkClicked("http://www.vendor.example/go/security");
    }
}
