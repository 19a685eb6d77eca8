/*
 * Turns device tilt into Physics.gravity each frame. One accelerometer axis drives the x component
 * while the y component stays fixed downward. The axis is chosen by calibration, CalibrateLeft
 * then CalibrateRight, and is saved as tiltAxis so Start can reload it.
 */
using UnityEngine;

public class TiltController : MonoBehaviour {

    private Vector3 GRAVITY = new Vector3(0f,500f, 0f);

    enum TiltAxis {
        TILT_Y = 0,
        TILT_X,
        TILT_Z
    }

    TiltAxis mTiltAxis;

    Vector3 mAcceleration;
    DeviceOrientation mCurrentOrientation;
    Vector3 mTiltLeftOrientation;
    Vector3 mTiltRightOrientation;

    bool mIsLeftDown;
    bool mIsRightDown;
	// Use this for initialization
	void Start () {
        mAcceleration = Vector3.zero;

        // With no saved value, mTiltAxis keeps its default, TILT_Y (0).
        if (PreviewLabs.PlayerPrefs.HasKey("tiltAxis")) { mTiltAxis = (TiltAxis)PreviewLabs.PlayerPrefs.GetInt("tiltAxis"); }
	}

    public void Update() {
        if (mTiltAxis == TiltAxis.TILT_X) { mAcceleration.x = Input.acceleration.x;}
        else if (mTiltAxis == TiltAxis.TILT_Z) { mAcceleration.x = Input.acceleration.z;}
        else { mAcceleration.x = Input.acceleration.y; }

        // Scaled by -750 and clamped to ±500. For example, a reading of 0.4 gives -300, and 0.8
        // gives -600, which is clamped to -500.
        mAcceleration.x *= -GRAVITY.y * 1.5f;

        if (mAcceleration.x > 500) { mAcceleration.x = 500; }
        else if (mAcceleration.x < -500) { mAcceleration.x = -500; }

        mAcceleration.z = 0f;

        mAcceleration.y = -GRAVITY.y;

        // Gravity is divided by the time scale, so at 0.5 a -500 downward pull becomes -1000. At
        // scale 0 the previous gravity is kept, which avoids dividing by zero.
        if (Time.timeScale > 0f)
        {
        Physics.gravity = mAcceleration / Time.timeScale;
        }
       
    }

    /// <summary>
    /// Returns the vector before the division by time scale.
    /// </summary>
    public Vector3 GetGravtiy() {
        return mAcceleration;
    }

    /// <summary>
    /// Must run before CalibrateRight, which uses this reading to choose the axis.
    /// </summary>
    public void CalibrateLeft() {
        mTiltLeftOrientation = Input.acceleration;
    }

    public void CalibrateRight() { 
        mTiltRightOrientation = Input.acceleration;
        SetupCalibration();
    }

    private void SetupCalibration() {
        // X is chosen if its sign differs between the two readings, then Y. If neither differs, or
        // a reading is exactly 0, Z is used. For example, left x -0.3 and right x 0.4 selects
        // TILT_X.
        if ((mTiltLeftOrientation.x < 0f && mTiltRightOrientation.x > 0f) || (mTiltLeftOrientation.x > 0f && mTiltRightOrientation.x < 0f))
        {
            mTiltAxis = TiltAxis.TILT_X;
        } else if ((mTiltLeftOrientation.y < 0f && mTiltRightOrientation.y > 0f) || (mTiltLeftOrientation.y > 0f && mTiltRightOrientation.y < 0f))
        {
            mTiltAxis = TiltAxis.TILT_Y;
        }
        else {
            mTiltAxis = TiltAxis.TILT_Z;
        }

        PreviewLabs.PlayerPrefs.SetInt("tiltAxis", (int)mTiltAxis);
        PreviewLabs.PlayerPrefs.Flush();
    }
}
