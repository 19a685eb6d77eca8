/*
 * Turns off this object's TrailRenderer 2.5 seconds after its first collision. Restart clears the
 * timer and the hit flag but leaves the renderer's enabled state as it is.
 */
using UnityEngine;

public class Disc_Trail : MonoBehaviour
{
   private float m_trailTimer;
   private bool m_hasHit;

   private void Start()
   {
      m_trailTimer = 0.0f;
      m_hasHit = false;
   }

   public void Restart()
   {
      m_trailTimer = 0.0f;
      m_hasHit = false;
   }

   private void Update()
   {
      if (m_hasHit)
      {
         m_trailTimer += Time.deltaTime;
         // Past 2.5 seconds the renderer is disabled again on every frame.
         if(m_trailTimer > 2.5f)
         {
            TrailRenderer trail = gameObject.GetComponent<TrailRenderer>();
            trail.enabled = false;
         }
      }
   }
   private void OnCollisionEnter(Collision a_collision)
   {
      m_hasHit = true;
   }
}
