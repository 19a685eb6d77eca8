/*
 * Pulse restarts an expanding ring from zero scale. While pulsing, each frame grows x and y by
 * mEnergy and fades the sprite. After mTime seconds the ring collapses back to zero.
 */
using UnityEngine;

public class PulseWave : MonoBehaviour 
{   private bool mIsPulsing;
    public float mTime;
    private float mTimer;
    public float mEnergy;

    private void Start()
    {
    }

    private void Update()
    {
        if(mIsPulsing)
        {
            if(mTimer >= mTime)
            {
                mIsPulsing = false;
                mTimer = 0.0f;
                transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            }
            else
            {
                mTimer += Time.deltaTime;
                float scale = transform.localScale.x;
                // The growth is per frame, not per second, so the final size depends on the frame
                // rate.
                scale += mEnergy;
                transform.localScale = new Vector3(scale, scale, 0);
                if(mTimer > 0)
                {
                    // Color32.Lerp clamps its fraction to 0..1, so subtracting 0.5 keeps the ring
                    // fully white for the first half. With mTime 1 and a timer of 0.75, the
                    // fraction is 0.25.
                    gameObject.GetComponent<PackedSprite>().Color = Color32.Lerp(Color.white, Color.clear, (mTimer / mTime) - 0.5f);
                }
            }
        }
        else
        {	
            transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    public void Pulse()
    {
        mIsPulsing = true;
        transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        mTimer = 0;
    }

}
