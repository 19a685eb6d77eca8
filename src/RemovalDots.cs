/*
 * Holds a used flag that Use sets and Reset clears. Reset also plays animation 1 on the sprite.
 */
using UnityEngine;

public class RemovalDots : MonoBehaviour 
{
   private bool m_isUsed;
   private float m_coolDown;
   private static float m_coolDownTime = 30.0f;
   
    private void Start()
   {
      m_isUsed = false;
      m_coolDown = 0.0f;
   }

   private void Update()
   {
   }

   public void Use()
   {
      m_isUsed = true;
   }

   public void Reset()
   {
      m_isUsed = false;
      m_coolDown = 0.0f;
      gameObject.GetComponent<PackedSprite>().PlayAnim(1);
   }

   public bool isUsed()
   {
      return m_isUsed;
   }
}
