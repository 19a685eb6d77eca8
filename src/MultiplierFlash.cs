/*
 * Flash moves the effect to a position, picks a display frame for multipliers 2, 4, 8 or 12, and
 * starts the child PulseWave. Update then shows both children for mTime seconds. The display stays
 * solid white for the first third, then fades to clear.
 */
using UnityEngine;

public class MultiplierFlash : MonoBehaviour 
{
	private float mTimer;
	private bool mIsFlashing;
	public float mTime;

	
	private void Start()
	{
		mIsFlashing = false;
		mTimer = 0.0f;
	}

	private void Update()
	{
		if(mIsFlashing)
		{
			transform.FindChild("Display").renderer.enabled = true;
			transform.FindChild("PulseWave").renderer.enabled = true;
			mTimer += Time.deltaTime;
			if(mTimer >= mTime/3)
			{
				// The fade fraction is measured from the one-third mark. With mTime 3 and a timer
				// of 2, it is (2-1)/(3-1) = 0.5, so the display is half faded.
				transform.FindChild("Display").GetComponent<PackedSprite>().Color = Color32.Lerp(Color.white, Color.clear, (mTimer-(mTime/3))/(mTime - (mTime/3)));
			}
			else
			{
				transform.FindChild("Display").GetComponent<PackedSprite>().Color = Color.white;
			}
			if(mTimer >= mTime)
			{
				mIsFlashing = false;
				mTimer = 0.0f;
			}
		}
		else
		{
			transform.FindChild("Display").renderer.enabled = false;
			transform.FindChild("PulseWave").renderer.enabled = false;
		}
	}
	
	public void Flash(Vector3 aPosition, int aMultiplier)
	{
		switch(aMultiplier)
		{
			case 2:
					transform.FindChild("Display").GetComponent<PackedSprite>().PlayAnim(0);
					break;
			case 4:
					transform.FindChild("Display").GetComponent<PackedSprite>().PlayAnim(1);
					break;
			case 8:
					transform.FindChild("Display").GetComponent<PackedSprite>().PlayAnim(2);
					break;
			case 12:
					transform.FindChild("Display").GetComponent<PackedSprite>().PlayAnim(3);
					break;
			default:
					transform.FindChild("Display").renderer.enabled = false;
					break;
		}
		transform.position = aPosition;
		mIsFlashing = true;
		// Resetting the timer lets a new Flash restart the effect mid-flash.
		mTimer = 0;
		transform.FindChild("PulseWave").GetComponent<PulseWave>().Pulse();
	}
}
