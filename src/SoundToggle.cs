/*
 * Each frame, copies the game manager's m_isSoundOn to the click sound. When on, it restores the
 * volume captured in Start; when off, it mutes.
 */
using UnityEngine;

public class SoundToggle : MonoBehaviour
{
    public GameObject gameManager;

    float clickVolume;

	public AudioSource m_clickSound;

    private void Start()
    {
        clickVolume = m_clickSound.volume;
    }

    private void Update()
    {
        if (gameManager.GetComponent<_GameManager>().m_isSoundOn)
        {
			m_clickSound.volume = clickVolume;
        }
        else
        {
			m_clickSound.volume = 0;
        }   
    }
}
