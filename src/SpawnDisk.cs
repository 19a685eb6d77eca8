/*
 * Counts down a four-second delay after something collides with an idle object tagged Disk_spawn,
 * then has the game manager object's _GameManager spawn a Disk_blue at this transform. The combo
 * flag pauses the countdown but does not clear it, and Arm, Disarm and Reset let other code set
 * the flags directly.
 */
using UnityEngine;

public class SpawnDisk : MonoBehaviour {
    public GameObject a_GameManager;
    public string a_tag;  
   
    bool m_isArmed;
    private float m_timer;
 
    private bool m_isInCombo;


	void Start() {
        
        m_timer = 0;
        m_isArmed = false;
        m_isInCombo = false;

        
	}

    public void Reset() {
        m_timer = 0;
        m_isArmed = false;
        m_isInCombo = false;
    }

    public void Arm() {
        m_isArmed = true;
        m_isInCombo = false;
    }

    public void Disarm() {
        m_isArmed = false;
        m_isInCombo = true;
    }

    public void IsInCombo() {
        m_isInCombo = true;
    }

    public void NotInCombo() {
        m_isInCombo = false;
    }
	// Update is called once per frame
	void Update () {
        if (m_isArmed == true && m_isInCombo == false) {
            // At time scales of 1 or more, the scaled delta is divided back out, so the countdown
            // follows real time. For example, at scale 2 a deltaTime of 0.04 takes off 0.02. Below
            // 1, including 0, the countdown uses scaled time.
            if (Time.timeScale >= 1.0f) 
                m_timer -= Time.deltaTime / Time.timeScale;
            else
                m_timer -= Time.deltaTime;   
            if (m_timer < 0) {
                if (this.gameObject.tag == "Disk_spawn") {
                    this.a_GameManager.GetComponent<_GameManager>().SpawnDiscSpawn("Disk_blue",this.transform);
                }
                this.m_isArmed = false;
                this.m_timer = 0;
            }
        }	
	}

    void OnCollisionEnter(Collision a_collision) {
        if (this.gameObject.tag == "Disk_spawn") {
            // A hit while armed or in a combo does not restart the timer.
            if (m_isArmed == false && m_isInCombo == false) {
                m_isArmed = true;
                m_timer = 4f; 
            }
        }
    }
}
