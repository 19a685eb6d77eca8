/*
 * Plays this object's AudioSource when it collides. ToggleSounds mutes by setting the volume to
 * zero and restores the volume captured in Start.
 */
using UnityEngine;

public class Disc_Sounds : MonoBehaviour
{
    private bool mhasBeenHit;
    private bool m_isSoundOn;
    private float volume;


    private void Start()
    {
        mhasBeenHit = false;
        m_isSoundOn = true;
        volume = GetComponent<AudioSource>().volume;
    }

    private void Update()
    {
      

    }

    private void OnCollisionEnter(Collision a_collision)
    {
        // The first hit on one of these disk tags plays the sound and latches mhasBeenHit. After
        // that, nothing plays until Reset.
        if (a_collision.gameObject.tag == "Disk_yellow" ||
           a_collision.gameObject.tag == "Disk_red" ||
           a_collision.gameObject.tag == "Disk_green" ||
           a_collision.gameObject.tag == "Disk_blue" ||
           a_collision.gameObject.tag == "Disk_purple" ||
           a_collision.gameObject.tag == "Disk_growth" ||
           a_collision.gameObject.tag == "Disk_spawn" ||
           a_collision.gameObject.tag == "Disk_freeze" ||
           a_collision.gameObject.tag == "Disk_detonator")
        {
            if (!mhasBeenHit)
            {
				GetComponent<AudioSource>().Play();
                mhasBeenHit = true;
            }
        }

		else if (!mhasBeenHit)
        {
			GetComponent<AudioSource>().Play();
        }
    }

    public void Reset()
    {
        mhasBeenHit = false;
    }

    public void ToggleSounds()
    {
        // m_isSoundOn starts true whatever the source's volume is, so the first call always mutes.
        if (m_isSoundOn)
        {
			GetComponent<AudioSource>().volume = 0.0f;
            m_isSoundOn = false;
        }
        else if (!m_isSoundOn)
        {
			GetComponent<AudioSource>().volume = volume;
            m_isSoundOn = true;
        }
    }
}
