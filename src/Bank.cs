/*
 * Keeps a player's credit total in memory. AddCredits also writes the new total under the key
 * "Credits" through PreviewLabs.PlayerPrefs and flushes it. TakeCredits changes only the in-memory
 * value, so a deduction is stored only when a later AddCredits writes it.
 */
using UnityEngine;

public class Bank
{
	public enum PERKS_ACTIVE
	{
		CLEAR_SCREEN,
		INSTANT_STAR_POWER
	}

	public enum PERKS_PASSIVE
	{
		COLOR_CHANCE,
		EXTRA_10SECONDS
	}

	public enum PACK_SIZE
	{
		SIZE1,
		SIZE2,
		SIZE3,
		SIZE4,
		SIZE5,
		SIZE9001
	}
	
	private int mCredits;
	
    public Bank(int aCredits)
    {
		mCredits = aCredits;
    }

    private void Start()
    {

    }

    private void Update()
    {
    }

	public void PurchaseCredits(PACK_SIZE aPackSize)
	{
		switch(aPackSize)
		{
		case PACK_SIZE.SIZE1:
			break;
			
		case PACK_SIZE.SIZE2:
			break;
			
		case PACK_SIZE.SIZE3:
			break;
			
		case PACK_SIZE.SIZE4:
			break;
			
		case PACK_SIZE.SIZE5:
			break;
			
		case PACK_SIZE.SIZE9001:
			break;
		}
	}

	public void SetActivePerk(PERKS_ACTIVE aPerk)
	{
		switch(aPerk)
		{
			case PERKS_ACTIVE.CLEAR_SCREEN:
				break;
			case PERKS_ACTIVE.INSTANT_STAR_POWER:
				break;
		}
	}

	public void SetPassivePerk(PERKS_PASSIVE aPerk)
	{
		switch(aPerk)
		{
			case PERKS_PASSIVE.COLOR_CHANCE:
				break;
			case PERKS_PASSIVE.EXTRA_10SECONDS:
				break;
		}
	}

	/// <summary>
	/// Flushing straight after SetInt writes the value out now, without waiting for a later save.
	/// </summary>
	public void AddCredits(int aCredits)
	{
		mCredits += aCredits;
		PreviewLabs.PlayerPrefs.SetInt("Credits", mCredits);
		PreviewLabs.PlayerPrefs.Flush();
	}

	public int GetCredits()
	{
		return mCredits;
	}

	/// <summary>
	/// There is no lower bound: taking 8 from 5 leaves -3.
	/// </summary>
	public void TakeCredits(int aCompensation)
	{
		mCredits -= aCompensation;
	}
}
