/*
 * While active, fades PulseSprite between clear and mColor. A timer rises to PulseTime, falls back
 * to 0 and repeats, and its ratio to PulseTime drives the blend. While inactive the sprite is
 * hidden every frame.
 */
using UnityEngine;

public class TutorialIndicatorPulse : MonoBehaviour {

    public Color32 mColor;
    public PackedSprite PulseSprite;
    public float PulseTime;

    bool mIsPulsing;

    private float mPulseTimer;
    private bool mIsReducingPulse;

	// Use this for initialization
    void Start()
    {
        mIsReducingPulse = false;
        mIsPulsing = false;
    }

    /// <summary>
    /// Turning pulsing off keeps the timer and its direction, so turning it back on resumes
    /// mid-pulse.
    /// </summary>
    public void SetActive(bool active) { 
        mIsPulsing = active;
    }
	// Update is called once per frame
	void Update () {
        if (mIsPulsing)
        {
            if (mIsReducingPulse)
            {

                mPulseTimer -= Time.deltaTime;
                if (mPulseTimer <= 0.0f)
                {
                    mPulseTimer = 0f;
                    mIsReducingPulse = false;
                }


            }
            else
            {
                mPulseTimer += Time.deltaTime;
                if (mPulseTimer >= PulseTime)
                {
                    mIsReducingPulse = true;
                }
            }
            this.PulseSprite.Hide(false);
            // The ratio runs from 0 to 1. For example, PulseTime 2 and timer 0.5 gives a quarter
            // of mColor. The timer can pass PulseTime by one frame's delta, and Lerp clamps that
            // to 1.
            this.PulseSprite.Color = Color32.Lerp(Color.clear, mColor, mPulseTimer / PulseTime);
        }
        else {
            this.PulseSprite.Hide(true);
        }
       
	}
}
