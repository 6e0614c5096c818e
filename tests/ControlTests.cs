using System.Linq;
using UnityEngine;
using Xunit;

public class ControlTests : Play
{
	[Fact]
	public void PauseFreezesAndTheMenuResumesRestartsOrGoesHome()
	{
		Start( "Map_1" );
		Do( "click Pause" );
		Assert.True( Logged( "ad: a HeyZap ad was asked for" ) );
		Assert.Equal( 0, Time.timeScale );
		Assert.True( O( "PauseMenu" ).activeSelf );
		Assert.False( O( "Hud" ).activeSelf || O( "Controls" ).activeSelf );
		var time = Text( "Time" );
		Do( "wait 2" );
		// With the time scale at 0 the two seconds of waiting must leave the shown time unchanged.
		Assert.Equal( time, Text( "Time" ) );
		Do( "click Resume" );
		Assert.Equal( 1, Time.timeScale );
		Assert.True( O( "Hud" ).activeSelf );
		Assert.False( O( "PauseMenu" ).activeSelf );
		Do( "click Reload" );
		Assert.True( Logged( "log: reload" ) );
		var manager = O( "WaveManager" );
		Do( "click Pause", "click PauseRestart" );
		// The old manager's implicit bool turns false once it is destroyed, so this shows that
		// restarting replaced the wave manager.
		Assert.False( manager );
		Assert.Equal( 1, Time.timeScale );
		Do( "click Pause", "click PauseHome" );
		Assert.Equal( "Story", Application.loadedLevelName );
		Assert.False( GameStarter.showStory );
		Assert.Equal( 1, Time.timeScale );
	}

	[Fact]
	public void ZoomByMouseOrTouchTogglesAim()
	{
		Start( "Map_1" );
		Do( "click Zoom" );
		Assert.Equal( "zoom_offNorml", Picture( "Zoom" ) );
		Assert.Equal( 30, C<Camera>( "PlayerCamera" ).fieldOfView );
		Do( "touch Zoom began" );
		Assert.Equal( "zoom_offClick", Picture( "Zoom" ) );
		Do( "touch Zoom ended" );
		Assert.Equal( "zoom_onNorml", Picture( "Zoom" ) );
		Assert.Equal( 60, C<Camera>( "PlayerCamera" ).fieldOfView );
	}

	[Fact]
	public void OnScreenPauseMenuAndAFadingMessage()
	{
		Start( "Map_1" );
		Do( "gui Pause", "wait 0.02" );
		Assert.Contains( "box Mainmenu", GUI.drawn );
		Assert.Contains( "button QUIT", GUI.drawn );
		Do( "gui RESUME", "wait 0.02" );
		Assert.DoesNotContain( "box Mainmenu", GUI.drawn );
		Assert.True( Logged( "sound: menu_click at (0, 0, 0)" ) );
		Do( "send GameUI ShowMessage Ready 1", "wait 0.9" );
		// Takes the last space-separated word of the single drawn "label Ready" entry as the
		// alpha, parsed with the invariant culture so that a comma decimal separator cannot break
		// it.
		float Alpha() { return float.Parse( GUI.drawn.Single( d => d.StartsWith( "label Ready" ) ).Split( ' ' ).Last(), System.Globalization.CultureInfo.InvariantCulture ); }
		var shown = Alpha();
		Do( "wait 1" );
		// The message must still be clearly visible after 0.9 s and fainter one second later.
		Assert.True( shown > 0.3f && Alpha() < shown );
		// With both skins cleared the menu and the message must still be drawn.
		C<GameUI>( "GameUI" ).skin = null;
		C<LabelText>( "GameUI" ).skin = null;
		Do( "gui Pause", "wait 0.02" );
		Assert.Contains( "box Mainmenu", GUI.drawn );
		Assert.Contains( GUI.drawn, d => d.StartsWith( "label Ready" ) );
		Do( "gui QUIT" );
		Assert.True( Engine.quit );
	}

	[Fact]
	public void CarDrivesSteersRollsAndItsWheelsAndCameraFollow()
	{
		Start( "Map_1" );
		Do( "axis Vertical 1", "axis Horizontal 0.5" );
		Assert.Equal( 50, C<WheelCollider>( "WheelBack" ).motorTorque );
		Assert.Equal( 5, C<WheelCollider>( "WheelFront" ).steerAngle );
		// A roll of -7.5 degrees reads back as 352.5 because the stub's eulerAngles wrap every
		// angle into 0 to 360.
		Assert.Equal( 352.5f, O( "Car" ).transform.eulerAngles.z, 2 );
		Do( "axis Horizontal 0", "set WheelFront WheelCollider.rpm 60", "wait 0.04" );
		Assert.Equal( 0, O( "Car" ).transform.eulerAngles.z, 2 );
		Assert.Equal( 7.2f, O( "FrontWheel" ).transform.eulerAngles.x, 2 );
		Assert.Equal( 0.5f, O( "FrontWheel" ).transform.position.y, 3 );
		Do( "set Car Transform.position 25,1,3", "wait 0.02" );
		// Assert.Equal goes through Vector3.Equals, so positions match when they lie within 1e-5
		// of each other.
		Assert.Equal( new Vector3( 25, 5, 3 ), O( "CarCamera" ).transform.position );
	}

	[Fact]
	public void SlippingWheelLaysASkidStripThatEndsWhenItGrips()
	{
		Start( "Map_1" );
		Assert.NotNull( O( "WheelFront" ).GetComponent( "Wheel Skidmarks" ) );
		Do( "set WheelBack WheelCollider.sidewaysSlip 1", "wait 0.1" );
		var mesh = C<MeshFilter>( "Skidmarks" ).mesh;
		Assert.Equal( 4 * 4, mesh.vertices.Length );
		Assert.Equal( 0.6f, mesh.colors[0].a, 3 );
		Do( "set WheelBack WheelCollider.sidewaysSlip 0", "wait 0.1", "set WheelBack WheelCollider.sidewaysSlip 1", "wait 0.04" );
		// Slipping again after gripping adds one more group of four vertices instead of extending
		// the earlier strip.
		Assert.Equal( 5 * 4, mesh.vertices.Length );
	}

	[Fact]
	public void SkidMarkRingBufferWrapsAndNegativeIntensityStoresNothing()
	{
		Start( "Map_1" );
		var marks = C<Skidmarks>( "Skidmarks" );
		// A negative intensity stores no mark and returns -1.
		Assert.Equal( -1, marks.AddSkidMark( Vector3.zero, Vector3.up, -0.5f, -1 ) );
		var last = -1;
		for ( var i = 0; i < 1030; i++ ) last = marks.AddSkidMark( new Vector3( 0, 0, i * 0.1f ), Vector3.up, 2, last );
		Assert.Equal( 1029, last );
		Do( "wait 0.02" );
		var mesh = C<MeshFilter>( "Skidmarks" ).mesh;
		// The returned index keeps counting up to 1029, but the mesh holds fewer than four
		// vertices per added mark, which shows the buffer wrapped.
		Assert.Equal( 4 * 1022, mesh.vertices.Length );
		// An intensity of 2 gives full alpha, so the alpha cannot rise above 1.
		Assert.Equal( 1, mesh.colors[0].a );
	}

	[Fact]
	public void MoveTowardsStepsToItsTarget()
	{
		Start( "Map_1" );
		Do( "wait 1" );
		Assert.Equal( 24, O( "MovingEnemy" ).transform.position.z, 1 );
		Do( "wait 10" );
		// After ten more seconds the enemy sits exactly on its target, because MoveTowards returns
		// the target once the remaining distance is no more than one step.
		Assert.Equal( new Vector3( 10, 1, 15 ), O( "MovingEnemy" ).transform.position );
	}
}
