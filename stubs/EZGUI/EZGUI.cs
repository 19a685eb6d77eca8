// Stand-in for the EZGUI sprite and panel plug-in: sprites, texts, panels, progress bars and
// toggle buttons that keep their state. Nothing is drawn; a panel's transition takes a moment of
// game time.
using UnityEngine;

[RequireComponent( typeof( Renderer ) )]
public class PackedSprite : MonoBehaviour
{
	/// <summary>The animation shown, the last one played (-1 before any).</summary>
	public int animation = -1;
	public Color Color = Color.white;
	public float width, height;

	public void PlayAnim( int index ) { animation = index; }
	public void SetSize( float width, float height ) { this.width = width; this.height = height; }
	public void Hide( bool hide ) { renderer.enabled = !hide; }
}

[RequireComponent( typeof( Renderer ) )]
public class SpriteText : MonoBehaviour
{
	public string text = "";
	public string Text { get { return text; } set { text = value; } }
}

public class UIPanel : MonoBehaviour
{
	/// <summary>The game time that a panel takes to slide in or out.</summary>
	const float TransitionTime = 0.4f;
	float mTransitionLeft;

	public bool IsShowing { get; private set; }
	public bool IsTransitioning { get { return mTransitionLeft > 0f; } }

	public void BringIn() { IsShowing = true; mTransitionLeft = TransitionTime; }
	public void Dismiss() { IsShowing = false; mTransitionLeft = TransitionTime; }

	void Update() { mTransitionLeft -= Time.deltaTime; }
}

public class UIBistateInteractivePanel : UIPanel { }

public class UIProgressBar : MonoBehaviour
{
	float mValue;
	bool mIsAnimating;

	/// <summary>Clamped to 0..1.</summary>
	public float Value { get { return mValue; } set { mValue = Mathf.Clamp01( value ); } }

	/// <summary>Animations loop, so the bar animates once one was played.</summary>
	public void PlayAnim( int index ) { mIsAnimating = true; }
	public bool IsAnimating() { return mIsAnimating; }
}

public class UIStateToggleBtn : MonoBehaviour
{
	public int State { get; private set; }

	public void SetState( int state ) { State = state; }
}
