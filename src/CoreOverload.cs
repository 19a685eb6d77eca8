/*
 * Puts a disk into an overload state when it stays inside an OverloadTrigger collider.
 * StartCoreOverload saves the current tag, retags the disk Disk_overloaded, plays animation 16 and
 * shows the child GodRays. While overloaded, Update keeps swinging the sprite colour between white
 * and mFlashColor. EndCoreOverload puts the saved tag back, picks an animation from that tag and
 * the _GameManager colour-blind flag, and hides the rays.
 */
using UnityEngine;

public class CoreOverload : MonoBehaviour 
{   public Color mFlashColor;
	public float PulseTime;
	
	private string mPreviousTag;
	private bool mIsInOverload;
	private float mPulseTimer;
	private bool mIsReducingPulse;

    public void Start()
    {
		mPreviousTag = null;
		mIsInOverload = false;
		mIsReducingPulse = false;
		mPulseTimer = 0;
		// Ending the rays at startup means they begin hidden.
		transform.FindChild("GodRays").GetComponent<GodRays>().EndCoreOverload();
    }
	
	private void Update()
	{
		// Unlike a one-shot pulse, reaching zero only turns the direction around. With PulseTime
		// 1, one white-to-flash-to-white cycle takes about two seconds and repeats until
		// EndCoreOverload.
		if(mIsInOverload)
		{
			if(mIsReducingPulse)
			{
				mPulseTimer -= Time.deltaTime;
				if(mPulseTimer <= 0)
				{
					mPulseTimer = 0.0f;
					mIsReducingPulse = false;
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
			// The colour comes from the timer, so it tracks both directions of the swing.
			GetComponent<PackedSprite>().Color = Color32.Lerp(Color.white, mFlashColor, mPulseTimer / PulseTime);
		}
		else
		{
			GetComponent<PackedSprite>().Color = Color.white;
		}
	}
	
	public void StartCoreOverload()
	{
		if(this.gameObject.tag != null)
		{
			mPreviousTag = this.gameObject.tag;
			GetComponent<PackedSprite>().PlayAnim(16);
			mIsInOverload = true;
			// The old tag must be stored before this retag, because EndCoreOverload restores from
			// mPreviousTag.
			this.gameObject.tag = "Disk_overloaded";
			transform.FindChild("GodRays").GetComponent<GodRays>().StartCoreOverload();
		}
	}
	
	public void EndCoreOverload()
	{
		// If the disk has never been overloaded, nothing happens. mPreviousTag is not cleared
		// afterwards, so a repeated call applies the same tag again.
		if(mPreviousTag != null)
		{
			this.gameObject.tag = mPreviousTag;

            // Colour-blind and normal frames are 17/0 for blue, 21/9 for yellow, 20/3 for purple
            // and 19/2 for green. Connectors use 15 either way. Any other tag keeps the current
            // animation.
            if (gameObject.tag == "Disk_blue")
            {
                if (GameObject.Find("_GameManager").GetComponent<_GameManager>().m_isColourBlindOn)
                {
                    GetComponent<PackedSprite>().PlayAnim(17);
                }
                else
                {
                    GetComponent<PackedSprite>().PlayAnim(0);
                }
            }

            else if (gameObject.tag == "Disk_yellow")
            {
                if (GameObject.Find("_GameManager").GetComponent<_GameManager>().m_isColourBlindOn)
                {
                    GetComponent<PackedSprite>().PlayAnim(21);
                }
                else
                {
                    GetComponent<PackedSprite>().PlayAnim(9);
                }
            }

            else if (gameObject.tag == "Disk_purple")
            {
                if (GameObject.Find("_GameManager").GetComponent<_GameManager>().m_isColourBlindOn)
                {
                    GetComponent<PackedSprite>().PlayAnim(20);
                }
                else
                {
                    GetComponent<PackedSprite>().PlayAnim(3);
                }
            }

            else if (gameObject.tag == "Disk_green")
            {
                if (GameObject.Find("_GameManager").GetComponent<_GameManager>().m_isColourBlindOn)
                {
                    GetComponent<PackedSprite>().PlayAnim(19);
                }
                else
                {
                    GetComponent<PackedSprite>().PlayAnim(2);
                }
            }

            else if (gameObject.tag == "Disk_connector")
            {
                GetComponent<PackedSprite>().PlayAnim(15);
            }


			// mPulseTimer is left as it is, so the next overload starts its swing from wherever
			// this one stopped.
			mIsInOverload = false;
			transform.FindChild("GodRays").GetComponent<GodRays>().EndCoreOverload();
		}
	}

	void OnTriggerStay(Collider other) 
	{
		// OnTriggerStay runs on every physics step of the overlap. The guard starts overload once,
		// and starts it again after it ends while the disk is still inside.
		if(other.transform.tag == "OverloadTrigger" && !mIsInOverload)
		{
			StartCoreOverload();
		}
	}
}
