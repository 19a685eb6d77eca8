/*
 * Counts swipes on a brick. While it is tagged Disk_brick, each frame it shows a frame that
 * matches the count. Once the count passes maxSwipes, it hands the object to the game manager's
 * clearBrick.
 */
using UnityEngine;

public class Brick : MonoBehaviour
{
    private int mNumberOfSwipes;
    public _GameManager gameManager;
    public int maxSwipes;
    
	private void Start()
    {
        mNumberOfSwipes = 0;
    }

    public void Reset()
    {
        mNumberOfSwipes = 0;
    }

    public void TakeSwipe()
    {
        mNumberOfSwipes++;
    }

    private void Update()
    {
        if (tag == "Disk_brick")
        {
            // Counts 0 to 3 map to animations 10 to 13. Any higher count falls back to 10.
            switch (mNumberOfSwipes)
            {
                case 0:
                    GetComponent<PackedSprite>().PlayAnim(10);
                    break;
                case 1:
                    GetComponent<PackedSprite>().PlayAnim(11);
                    break;
                case 2:
                    GetComponent<PackedSprite>().PlayAnim(12);
                    break;
                case 3:
                    GetComponent<PackedSprite>().PlayAnim(13);
                    break;
                default:
                    GetComponent<PackedSprite>().PlayAnim(10);
                    break;

            }
        }

        // The test is strictly greater than. With maxSwipes 3, the fourth swipe clears the brick.
        // It keeps firing every frame until Reset or removal.
        if (mNumberOfSwipes > maxSwipes)
        {
            gameManager.clearBrick(this.gameObject);
        }
    }

}
