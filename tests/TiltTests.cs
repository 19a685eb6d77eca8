/*
 * Checks tilt control: turning tilt on starts a two-step calibration, left pose then right pose,
 * after which tilt readings steer the sideways gravity; turning it off brings back straight-down
 * gravity and clears the saved flag.
 */
using UnityEngine;
using Xunit;

public class TiltTests : GameTest
{
	/// <summary>
	/// Turns tilt on and confirms both calibration poses in order, the left pose first.
	/// </summary>
	void Calibrate( string left, string right )
	{
		Do( "press ToggleTilt", "tilt " + left, "press CalibrateOKPressed", "tilt " + right, "press CalibrateOKPressed" );
	}

	[Fact]
	public void CalibratedTiltSteersGravityUntilItIsTurnedOff()
	{
		Do( "press ToggleTilt" );
		Assert.True( Game.m_calibratePanel.IsShowing );
		Assert.True( Game.GetComponent<TiltController>().enabled );
		Assert.True( PreviewLabs.PlayerPrefs.GetBool( "tiltOn" ) );
		Do( "tilt -0.5 0 0", "press CalibrateOKPressed" );
		Assert.False( Game.m_tiltLeftInstructions.renderer.enabled );
		Do( "tilt 0.5 0 0", "press CalibrateOKPressed" );
		Assert.False( Game.m_calibratePanel.IsShowing );
		Do( "tilt 0.2 0 0" );
		// A reading of 0.2 on the calibrated axis gives an x gravity of -150, while y stays at
		// -500.
		Assert.Equal( -150f, Physics.gravity.x, 3 );
		Assert.Equal( -500f, Physics.gravity.y );
		Do( "press ToggleTilt", "tilt 0.4 0 0" );
		Assert.Equal( new Vector3( 0f, -500f, 0f ), Physics.gravity );
		Assert.False( PreviewLabs.PlayerPrefs.GetBool( "tiltOn" ) );
	}

	[Fact]
	public void CalibrationPicksTheAxisThatChangesSign()
	{
		// A pair that changes sign on x saves axis 1, a pair that changes sign on y saves axis 0,
		// and a pair on z with no sign change saves axis 2.
		Calibrate( "-0.5 0 0", "0.5 0 0" );
		Assert.Equal( 1, Saved( "tiltAxis" ) );
		Do( "press ToggleTilt" );
		Calibrate( "0.1 -0.5 0", "0.2 0.5 0" );
		Assert.Equal( 0, Saved( "tiltAxis" ) );
		Do( "press ToggleTilt" );
		Calibrate( "0 0 -0.5", "0 0 -0.4" );
		Assert.Equal( 2, Saved( "tiltAxis" ) );
		Launch();
		// After the relaunch the saved axis 2 is used, so a reading on the third component alone
		// moves gravity.
		Do( "tilt 0 0 0.2" );
		Assert.Equal( -150f, Physics.gravity.x, 3 );
	}
}
