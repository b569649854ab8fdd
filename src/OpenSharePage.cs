/*
 * Slides a context-changing button between two local positions. Each frame it moves toward max
 * while the conversation context object is inactive, and back toward min while that object is
 * active. Update steps a 0–1 progress value by frame time over slideTime seconds. SetSlide shapes
 * that value through the curve, and Pair turns it into a position. A click plays a sound after the
 * base class handles it.
 */
using System;
using UnityEngine;

public class OpenSharePage : ChangeContextButton
{
    [SerializeField]
    private float slideTime;
    [SerializeField]
    private AnimationCurve slideCurve;
    [SerializeField]
    private Pair transition;

    [SerializeField]
    private GameObject conversationContext;

    public bool convo = true;

    [Serializable]
    public class Pair
    {
        public Vector2 min;
        public Vector2 max;

        /// <summary>
        /// Linear interpolation with no clamping: min (0,0), max (100,40) and 0.5 give (50,20).
        /// Curve values outside 0 to 1 extrapolate past the ends.
        /// </summary>
        public Vector2 Get(float zAmount)
        {
            return min + (max - min) * zAmount;
        }
    }

    private enum eState
    {
        ON,
        OFF
    }

    private eState state = eState.OFF;

    private float prop;

    private void OnEnable()
    {
        state = eState.OFF;
        prop = 0;
        SetSlide(0);
    }

    private void Update()
    {
        convo = conversationContext.activeSelf;

        if (convo)
        {
            //No sharing from conversation exit pages
            state = eState.OFF;
        }
        else
        {
            state = eState.ON;
        }

        // Progress is turned back into seconds and stepped. For example, slideTime 0.5, prop 0.2
        // and a 0.02 s frame give 0.12 s, so prop becomes 0.24.
        float time = prop * slideTime;
        switch (state)
        {
            case eState.ON:
                time += Time.deltaTime;
                break;
            case eState.OFF:
                time -= Time.deltaTime;
                break;
        }

        time = Mathf.Clamp(time, 0, slideTime);
        prop = time / slideTime;

        SetSlide(prop);
    }

    private void SetSlide(float zProp)
    {
        float splinePoint = slideCurve.Evaluate(zProp);
        transform.localPosition = transition.Get(splinePoint);
    }

    protected override void OnButtonClick()
    {
        base.OnButtonClick();

        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("openLocationPage");
    }
}
