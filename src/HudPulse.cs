/*
 * Fades PulseSprite from clear to mColor and back. Pulse does this once. CoreOverloadPulse repeats
 * it until EndCoreOverloadPulse.
 */
using UnityEngine;

public class HudPulse : MonoBehaviour 
{   public Color32 mColor;
	public PackedSprite PulseSprite;
	public float PulseTime;
	
	private bool mIsPulsing;
	private float mPulseTimer;
	private bool mIsReducingPulse;
	private bool mIsCoreOverloadPulse;

	private void Start()
	{
		mIsReducingPulse = false;
		mIsPulsing = false;
		mIsCoreOverloadPulse = false;
	}
	
	private void Update()
	{
		// This branch is tested first and ignores mIsPulsing. When the timer reaches zero it just
		// rises again, so the overload pulse loops.
		if(mIsCoreOverloadPulse)
		{
			if(mIsReducingPulse)
			{
				mPulseTimer -= Time.deltaTime;
				if(mPulseTimer <= 0)
				{
					mPulseTimer = 0.0f;
					mIsReducingPulse = false;
					mIsPulsing = false;
				}
			}
			else
			{
				mPulseTimer += Time.deltaTime;
				if(mPulseTimer >= PulseTime)
				{
					mIsReducingPulse = true;
				}
			}
			// The fraction is mPulseTimer / PulseTime. With PulseTime 0.4 and a timer of 0.1, the
			// sprite is a quarter of the way to mColor.
			PulseSprite.Color = Color32.Lerp(Color.clear, mColor, mPulseTimer / PulseTime);
		}
		else if(mIsPulsing)
		{
			if(mIsReducingPulse)
			{
				mPulseTimer -= Time.deltaTime;
				if(mPulseTimer <= 0)
				{
					mPulseTimer = 0.0f;
					mIsReducingPulse = false;
					mIsPulsing = false;
				}
			}
			else
			{
				mPulseTimer += Time.deltaTime;
				if(mPulseTimer >= PulseTime)
				{
					mIsReducingPulse = true;
				}
			}
			PulseSprite.Color = Color32.Lerp(Color.clear, mColor, mPulseTimer / PulseTime);
		}
		else
		{
			// The idle branch resets only the timer and leaves the sprite colour unchanged.
			mPulseTimer = 0.0f;
		}
	}
	public void Pulse()
	{
		mIsPulsing = true;
		mIsReducingPulse = false;
	}
	
	public void CoreOverloadPulse()
	{
		mIsPulsing = true;
		mIsReducingPulse = false;
		mIsCoreOverloadPulse = true;
	}
	
	public void EndCoreOverloadPulse()
	{
		mIsPulsing = false;
		mIsReducingPulse = false;
		mIsCoreOverloadPulse = false;
		// The sprite must be cleared here, because idle Update frames never touch its colour.
		PulseSprite.Color = Color.clear;
	}
}
