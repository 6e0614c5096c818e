/*
 * Checks the wave flow on Map_1: which wave the CurrentMap pref starts, the HUD countdown, failure
 * on timeout, completion when the progress bar fills, the end menu's buttons, direct wave
 * skipping, checkpoints and the intro gate. Several tests wait just short of a timed change and
 * then just past it, to pin down when it happens.
 */
using UnityEngine;
using Xunit;

public class WaveTests : Play
{
	[Fact]
	public void WaveStartsFromTheCurrentMapAndTheHudCountsDown()
	{
		// With CurrentMap 2 the second wave runs with its objective, post count and player
		// position. The timer starts at 45 and drops to 44 after one second.
		Start( "Map_1", ( "CurrentMap", 2 ), ( "Cash", 70 ) );
		Assert.True( O( "Wave_2" ).activeSelf );
		Assert.False( O( "Wave_1" ).activeSelf );
		Assert.Equal( "Hold the bridge", Text( "Objective" ) );
		Assert.Equal( "0/1", Text( "Posts" ) );
		Assert.Equal( new Vector3( 0, 1, 5 ), O( "Player" ).transform.position );
		Assert.Equal( "70", Text( "CashText" ) );
		Assert.Equal( "45", Text( "Time" ) );
		Do( "wait 1" );
		Assert.Equal( "44", Text( "Time" ) );
	}

	[Fact]
	public void TimedOutWaveFailsAndUnlocksNothing()
	{
		Start( "Map_1" );
		// The failure menu appears between 61 and 63 s, with no score, no Next button and no
		// unlock of map 2.
		Do( "wait 61" );
		Assert.False( O( "WaveEndMenu" ).activeSelf );
		Do( "wait 2" );
		Assert.True( O( "WaveEndMenu" ).activeSelf );
		Assert.True( O( "WaveEndCamera" ).activeSelf );
		Assert.False( O( "Wave_1" ).activeSelf );
		Assert.Equal( "level_failed", Picture( "Background" ) );
		Assert.Equal( "Score earned: 0", C<GUIText>( "WaveMessageTxt" ).text );
		Assert.False( O( "Next" ).activeSelf );
		Assert.True( O( "Restart" ).activeSelf && O( "Home" ).activeSelf );
		Assert.Equal( 0, PlayerPrefs.GetInt( "Map_2_Available" ) );
		Assert.True( Logged( "ad: a video ad was asked for" ) );
	}

	[Fact]
	public void WaveCompletesExactlyWhenTheBarIsFull()
	{
		Start( "Map_1", ( "Cash", 10 ) );
		// The kill fills half the bar, which alone does not end the wave. The checkpoint's half
		// fills it, and the menu shows within 2.1 s.
		Do( "send Enemy GotHit 100", "wait 3" );
		Assert.Equal( 0.5f, Bar() );
		Assert.False( O( "WaveEndMenu" ).activeSelf );
		Do( "enter Checkpoint Player", "enter CheckpointProgress Player", "wait 2.1" );
		Assert.True( O( "WaveEndMenu" ).activeSelf );
		Assert.Equal( "level_complete", Picture( "Background" ) );
		Assert.Equal( "Score earned: 100", C<GUIText>( "WaveMessageTxt" ).text );
		// The expected 160 equals the starting 10 plus the checkpoint's 50 and the 100 score
		// earned.
		Assert.Equal( 160, PlayerPrefs.GetInt( "Cash" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "Map_2_Available" ) );
		Assert.True( O( "WaveMessage" ).activeSelf );
		Assert.Equal( "Wave 1", C<GUIText>( "WaveNumber" ).text );
		Assert.True( O( "Next" ).activeSelf );
	}

	[Fact]
	public void NextGoesToTheNextMapOrAfterTheLastWaveToLevelSelection()
	{
		Start( "Map_1" );
		// From map 1, Next advances CurrentMap to 2. From map 3 it returns to LevelSelection.
		Do( "send WaveManager AllEnemiesDied", "wait 3", "click Next" );
		Assert.Equal( 2, PlayerPrefs.GetInt( "CurrentMap" ) );
		Assert.True( O( "Wave_2" ).activeSelf );
		Start( "Map_1", ( "CurrentMap", 3 ) );
		Do( "send WaveManager AllEnemiesDied", "wait 3", "click Next" );
		Assert.Equal( "LevelSelection", Application.loadedLevelName );
	}

	[Fact]
	public void RestartQuitHomeAndTheMissionBeginView()
	{
		Start( "Map_1" );
		var manager = O( "WaveManager" );
		Do( "send WaveManager SetObjects false", "click Restart" );
		// Restart reloads Map_1 and destroys the old manager object, so Unity's bool conversion of
		// the old reference gives false.
		Assert.False( manager );
		Assert.Equal( "Map_1", Application.loadedLevelName );
		Do( "send WaveManager SetObjects false", "click Quit" );
		Assert.True( Engine.quit );
		Do( "click Home" );
		Assert.Equal( "Story", Application.loadedLevelName );
		Assert.False( GameStarter.showStory );
		Start( "Map_1" );
		// Wave number 0 shows the mission-begin view, with Restart, Home and the wave number
		// hidden.
		Do( "set WaveManager WaveManager.WaveNum 0", "send WaveManager SetObjects false" );
		Assert.Equal( "mission_begin", Picture( "Background" ) );
		Assert.False( O( "Restart" ).activeSelf || O( "Home" ).activeSelf || O( "WaveNumber" ).activeSelf );
	}

	[Fact]
	public void DirectStartNextWaveRefillsHealthWhereListedAndLeavesAfterTheLast()
	{
		Start( "Map_1" );
		// The first jump refills health from 10 to 100 for wave 2. The second leaves it at 10. The
		// third leaves for LevelSelection with map 2 unlocked.
		Do( "set Player Player.health 10", "send WaveManager DirectStartNextWave" );
		Assert.True( C<GUITexture>( "NextWave" ).enabled );
		Assert.True( O( "Wave_2" ).activeSelf );
		Assert.False( O( "Wave_1" ).activeSelf );
		Assert.Equal( "Hold the bridge", Text( "Objective" ) );
		Assert.Equal( "45", Text( "Time" ) );
		Assert.Equal( 100, C<Player>( "Player" ).health );
		Do( "set Player Player.health 10", "send WaveManager DirectStartNextWave" );
		Assert.Equal( 10, C<Player>( "Player" ).health );
		Do( "send WaveManager DirectStartNextWave" );
		Assert.Equal( "LevelSelection", Application.loadedLevelName );
		Assert.Equal( 1, PlayerPrefs.GetInt( "Map_2_Available" ) );
	}

	[Fact]
	public void AllEnemiesDiedCompletesTheWaveAndNextWaveStartsTheNext()
	{
		Start( "Map_1" );
		// The completion menu shows between 2.4 and 2.6 s after all enemies die. NextWave then
		// hides it and starts wave 2 with two enemies.
		Do( "send WaveManager AllEnemiesDied", "wait 2.4" );
		Assert.False( O( "WaveEndMenu" ).activeSelf );
		Do( "wait 0.2" );
		Assert.Equal( "level_complete", Picture( "Background" ) );
		Do( "send WaveManager NextWave" );
		Assert.True( O( "Wave_2" ).activeSelf );
		Assert.False( O( "WaveEndMenu" ).activeSelf );
		Assert.True( O( "Hud" ).activeSelf && O( "Player" ).activeSelf );
		Assert.Equal( "Hold the bridge", Text( "Objective" ) );
		Assert.Equal( 2, C<WaveManager>( "WaveManager" ).NumEnemyInWave );
	}

	[Fact]
	public void CheckpointAddsProgressOnce()
	{
		Start( "Map_1" );
		// The checkpoint disables its collider and shows the progress trigger. That trigger adds
		// half a bar and 50 cash once, and a second entry adds nothing.
		Do( "enter Checkpoint Player" );
		Assert.True( O( "CheckpointProgress" ).activeSelf );
		Assert.False( C<Collider>( "Checkpoint" ).enabled );
		Do( "enter CheckpointProgress Player" );
		Assert.Equal( 0.5f, Bar() );
		Assert.True( O( "WellDone" ).activeSelf );
		Assert.True( Logged( "sound: CheckpointProgress plays checkpoint" ) );
		Assert.Equal( 50, PlayerPrefs.GetInt( "Cash" ) );
		Assert.Equal( "1/1", Text( "Posts" ) );
		Do( "enter CheckpointProgress Player", "wait 1.5" );
		Assert.Equal( 0.5f, Bar() );
		Assert.Equal( 50, PlayerPrefs.GetInt( "Cash" ) );
		Assert.False( O( "WellDone" ).activeSelf );
	}

	[Fact]
	public void WaveIntroHoldsItsEnemiesUntilProceed()
	{
		Start( "Map_1" );
		Assert.False( O( "IntroEnemy" ).activeSelf );
		// Proceed releases the intro enemies, while the moving enemy's raycaster stays off until
		// EnableEnemiesToFire.
		Do( "click Proceed" );
		Assert.True( O( "IntroEnemy" ).activeSelf );
		Assert.False( O( "IntroText" ).activeSelf || O( "Proceed" ).activeSelf );
		var ray = O( "MovingEnemy" ).transform.FindChild( "Raycaster" ).GetComponent<EnemyRaycaster>();
		Assert.False( ray.enabled );
		Do( "send Wave_1 EnableEnemiesToFire" );
		Assert.True( ray.enabled );
	}
}
