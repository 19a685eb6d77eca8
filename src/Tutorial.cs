/*
 * Tracks which of three tutorial stages is current and holds a panel for each. BeginTutorial sets
 * the first stage, and Update switches on the stage every frame, with one branch per stage.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

    public UIBistateInteractivePanel mTutorialOne;
    public UIBistateInteractivePanel mTutorialTwo;

    public UIBistateInteractivePanel mTutorialThree;

    public enum TUTORIAL_STATE
    {
        TuteOne = 0,
        TuteTwo,
        TuteThree
    }

    /// <summary>
    /// Defaults to TuteOne (0) even before BeginTutorial is called.
    /// </summary>
    TUTORIAL_STATE mTuteState;
	void Start () {
        
	}

    public void BeginTutorial() {
        mTuteState = TUTORIAL_STATE.TuteOne;
    }
	// Update is called once per frame
	void Update () {
        switch (mTuteState)
        {
            case TUTORIAL_STATE.TuteOne:
                {
                } break;

            case TUTORIAL_STATE.TuteTwo:
                {

                } break;

            case TUTORIAL_STATE.TuteThree:
                {

                } break;

            default: { } break;
        }
	}

    private void TuteOne() {

    }

    private void TuteTwo() {

    }

    private void TuteThree() { 
    
    }
}
