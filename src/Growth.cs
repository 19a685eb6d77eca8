/*
 * After the first collision while tagged Disk_growth, grows the object's x and y scale each frame
 * up to about GrowthSize. It asks _GameManager to play the growth sound only once.
 */
using UnityEngine;

public class Growth : MonoBehaviour 
{
    private bool m_grow;
    private bool playedSound;
    public float GrowthSize;
    
    private void Start()
    {
       m_grow = false;
        playedSound = false;
    }

    public void Reset()
    {
        m_grow = false;
        playedSound = false;
    }

    private void Update()
    {
        // Update divides by timeScale, so this check also guards against dividing by zero when the
        // game is paused.
        if (Time.timeScale != 0)
        {
            if (m_grow)
            {
                // The check runs before each step, so scale can overshoot by one step. With
                // GrowthSize 1.0 and x at 0.99, one more step is added.
                if (transform.localScale.x <= GrowthSize)
                {
                    // Dividing by timeScale cancels out time scaling, so growth stays near 0.1 per
                    // real second in slow motion too.
                    transform.localScale += new Vector3(0.1f * (Time.deltaTime / Time.timeScale), 0.1f * (Time.deltaTime / Time.timeScale), 0f * (Time.deltaTime / Time.timeScale));
                }
            }
        }
    }

    private void OnCollisionEnter(Collision a_collision)
    {
        if (gameObject.tag == "Disk_growth")
        {
            m_grow = true;
            if (!playedSound)
            {
                GameObject.Find("_GameManager").GetComponent<_GameManager>().PlayGrowth();
                playedSound = true;
            }
        }
    }
}
