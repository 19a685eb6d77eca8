using UnityEngine;

public class TutorialAnimationScript : MonoBehaviour {

    public PackedSprite TuteAnimation;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Always plays the sprite's first animation, index 0.
    /// </summary>
    public void PlayTuteAnim() {
        TuteAnimation.PlayAnim(0);
    }
}
