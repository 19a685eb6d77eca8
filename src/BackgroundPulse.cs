/*
 * Fades a background sprite from clear up to a colour chosen by a disk tag and back down, once for
 * each Pulse call. Pulse only selects the colour and restarts the rise. Update moves mPulseTimer
 * up to PulseTime and then down to zero, and derives the sprite colour from that timer.
 */
using UnityEngine;

public class BackgroundPulse : MonoBehaviour 
{	public Color32 BLUE;
	public Color32 GREEN;
	public Color32 YELLOW;
	public Color32 ORANGE;
	public Color32 PURPLE;
	public Color32 WHITE;
	public Color32 CLEAR;
	public Color32 RED;
	public PackedSprite PulseSprite;
	public float PulseTime;
	
	public enum COLOR
	{
		BLUE,
		GREEN,
		YELLOW,
		ORANGE,
		PURPLE,
		RED,
		WHITE
	};

	private Color32 mColor;
	private bool mIsPulsing;
	private float mPulseTimer;
	private COLOR mCurrentPulseColour;
	private bool mIsReducingPulse;

	private void Start()
	{
		mIsReducingPulse = false;
		mIsPulsing = false;
	}
	
	private void Update()
	{
		if(mIsPulsing)
		{
			if(mIsReducingPulse)
			{
				mPulseTimer -= Time.deltaTime;
				// Clamping at zero ends the pulse on a fully clear sprite. With PulseTime 0.5 a
				// full pulse lasts about one second.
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
			// The blend fraction is mPulseTimer / PulseTime. With PulseTime 0.5 and a timer of
			// 0.25, the sprite sits halfway between CLEAR and the chosen colour.
			switch(mCurrentPulseColour)
			{
			case (COLOR.BLUE) :
				PulseSprite.Color = Color32.Lerp(CLEAR, BLUE, mPulseTimer / PulseTime);
				break;
			case (COLOR.GREEN) :
				PulseSprite.Color = Color32.Lerp(CLEAR, GREEN, mPulseTimer / PulseTime);
				break;
			case (COLOR.YELLOW) :
				PulseSprite.Color = Color32.Lerp(CLEAR, YELLOW, mPulseTimer / PulseTime);
				break;
			case (COLOR.ORANGE) :
				PulseSprite.Color = Color32.Lerp(CLEAR, ORANGE, mPulseTimer / PulseTime);
				break;
			case (COLOR.PURPLE) :
				PulseSprite.Color = Color32.Lerp(CLEAR, PURPLE, mPulseTimer / PulseTime);
				break;
			case (COLOR.RED) :
				PulseSprite.Color = Color32.Lerp(CLEAR, RED, mPulseTimer / PulseTime);
				break;
			case (COLOR.WHITE) :
				PulseSprite.Color = Color32.Lerp(CLEAR, WHITE, mPulseTimer / PulseTime);
				break;
			}
		}
		else
		{
			// Holding the timer at zero while idle makes the next pulse rise from clear.
			mPulseTimer = 0.0f;
		}
	}
	/// <summary>
	/// A tag matching none of these keeps the previous colour but still restarts the pulse. The
	/// timer is not reset here, so a call made mid-fade rises again from the current brightness.
	/// </summary>
	public void Pulse(string aColor)
	{
		if(aColor == "Disk_blue")
		{
			mCurrentPulseColour = COLOR.BLUE;
		}
		else if(aColor == "Disk_green")
		{
			mCurrentPulseColour = COLOR.GREEN;
		}
		else if(aColor == "Disk_yellow")
		{
			mCurrentPulseColour = COLOR.YELLOW;
		}
		else if(aColor == "Disk_red")
		{
			mCurrentPulseColour = COLOR.RED;
		}
		else if(aColor == "Disk_purple")
		{
			mCurrentPulseColour = COLOR.PURPLE;
		}
		else if(aColor == "Disk_orange")
		{
			mCurrentPulseColour = COLOR.ORANGE;
		}
		else if(aColor == "Disk_white")
		{
			mCurrentPulseColour = COLOR.WHITE;
		}
		mIsPulsing = true;
		mIsReducingPulse = false;
	}
}
