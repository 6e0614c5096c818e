/*
 * Checks the Story scene's timed sequence and its menu, plus the LevelSelection screen, by driving
 * them with clicks, keys and waits. Start resets prefs to CurrentMap 1 plus any pairs given and
 * clears the log, so a second Start within one test discards everything logged before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests : Play
{
	[Fact]
	public void StoryStepsThroughEachPoseAndEndsInTheMenu()
	{
		Start( "Story" );
		// Eight seconds in, the second environment and its camera pose are active. By 20 s the
		// story has ended on the menu with Skip hidden.
		Do( "wait 8" );
		Assert.True( O( "Environment_2" ).activeSelf );
		Assert.False( O( "Environment_1" ).activeSelf );
		Assert.Equal( new Vector3( 20, 3, -10 ), O( "MainCamera" ).transform.position );
		Do( "wait 12" );
		Assert.True( O( "Controls" ).activeSelf );
		Assert.False( O( "Skip" ).activeSelf );
		Assert.False( C<GUITexture>( "story_3" ).enabled );
		Assert.False( C<GUIText>( "Text_3" ).enabled );
		Assert.Equal( new Vector3( 40, 2, -5 ), O( "MainCamera" ).transform.position );
	}

	[Fact]
	public void StoryTextTypesItselfWithAClickWhileMusicIsOn()
	{
		Start( "Story" );
		Do( "wait 0.5" );
		// Half a second of typing shows three characters.
		Assert.Equal( "Sto", C<GUIText>( "Text_1" ).text );
		Assert.True( Logged( "sound: Text_1 plays typing" ) );
		// This second Start clears the log, so the check below sees only the run with Music 1,
		// which means music off.
		Start( "Story", ( "Music", 1 ) );
		Do( "wait 0.5" );
		Assert.False( Logged( "sound: Text_1 plays typing" ) );
	}

	[Fact]
	public void StoryPicturesPulse()
	{
		Start( "Story" );
		Do( "wait 1" );
		Assert.Equal( 0.2f, C<GUITexture>( "story_1" ).color.a, 2 );
		Do( "wait 6.4" );
		Assert.InRange( C<GUITexture>( "story_1" ).color.a, 0.7f, 0.79f );
	}

	[Fact]
	public void SkipEndsTheStoryAndComingBackOpensTheMenu()
	{
		Start( "Story" );
		Do( "click Skip" );
		Assert.True( O( "Controls" ).activeSelf );
		Assert.False( O( "Skip" ).activeSelf );
		Assert.True( O( "Environment_3" ).activeSelf );
		// After Skip the timed sequence no longer advances: eight more seconds leave Environment_3
		// in place.
		Do( "wait 8" );
		Assert.True( O( "Environment_3" ).activeSelf );
		Assert.False( O( "Environment_2" ).activeSelf );
		Start( "LevelSelection" );
		// Back from LevelSelection reopens Story straight on the menu, even though Start set
		// showStory to true.
		Do( "click back" );
		Assert.Equal( "Story", Application.loadedLevelName );
		Assert.True( O( "Controls" ).activeSelf );
		Assert.False( O( "Skip" ).activeSelf );
	}

	[Fact]
	public void MainMenuStartsFromThePrefsAndButtonsShowHoverAndPress()
	{
		// CurrentMap 3 is passed in, yet the menu is expected to reset it to 1. Music 1 hides the
		// music player.
		Start( "Story", ( "Music", 1 ), ( "Cash", 250 ), ( "CurrentMap", 3 ) );
		Assert.False( O( "Music_Player" ).activeSelf );
		Assert.Equal( 1, PlayerPrefs.GetInt( "CurrentMap" ) );
		Assert.Equal( "250", C<GUIText>( "Cash" ).text );
		Do( "send Skip OnMouseEnter" );
		Assert.Equal( "btn_Skip_pressed", Picture( "Skip" ) );
		Do( "send Skip OnMouseExit" );
		Assert.Equal( "btn_Skip", Picture( "Skip" ) );
	}

	[Fact]
	public void MainMenuButtonsActAndEscapeQuits()
	{
		Start( "Story" );
		Do( "key Escape" );
		Assert.Equal( 2, Engine.log.Count( l => l == "quit" ) );
		// Skip first reaches the menu. The other three clicks together are expected to log two
		// video ad requests and open two different store pages.
		Do( "click Skip", "click More", "click Rate", "click Buy" );
		Assert.Contains( Engine.log, l => l.StartsWith( "open url: https://play.google.com/store/apps/developer" ) );
		Assert.Contains( Engine.log, l => l.StartsWith( "open url: https://play.google.com/store/apps/details" ) );
		Assert.Equal( 2, Engine.log.Count( l => l == "ad: a video ad was asked for" ) );
		Do( "click Play" );
		Assert.Equal( "LevelSelection", Application.loadedLevelName );
	}

	[Fact]
	public void MusicAndSoundTogglesWriteThePrefs()
	{
		Start( "Story" );
		Do( "click Skip", "click Music" );
		Assert.Equal( 1, PlayerPrefs.GetInt( "Music" ) );
		Assert.Equal( "Music_offNorml", Picture( "Music" ) );
		// Turning Sound off and back on is expected to clear Music too, which leaves both at 0.
		Do( "click Sound" );
		Assert.Equal( 1, PlayerPrefs.GetInt( "Sound" ) );
		Assert.False( O( "Sounds" ).activeSelf );
		Do( "click Sound" );
		Assert.Equal( 0, PlayerPrefs.GetInt( "Sound" ) );
		Assert.Equal( 0, PlayerPrefs.GetInt( "Music" ) );
		Assert.True( O( "Sounds" ).activeSelf );
		Assert.Equal( "Sound_onNorml", Picture( "Sound" ) );
	}

	[Fact]
	public void LevelSelectionStartsAndPlayLoadsTheMap()
	{
		Start( "LevelSelection", ( "Cash", 40 ) );
		Assert.True( Logged( "ad: an AdMob interstitial was asked for" ) );
		Assert.False( O( "Loading" ).activeSelf );
		Assert.Equal( "40", C<GUIText>( "Cash" ).text );
		// Play loads Map_1 because Start set CurrentMap to 1.
		Do( "click btnPlay" );
		Assert.Equal( "Map_1", Application.loadedLevelName );
	}

	[Fact]
	public void UnlockedMapSelectsAndLockedMapOnlyShowsItsInstructions()
	{
		Start( "LevelSelection", ( "Map_3_Available", 1 ) );
		Assert.False( O( "Map_3_Lock" ).activeSelf );
		Assert.True( O( "Map_2_Lock" ).activeSelf );
		Assert.Equal( "map_1_instructions", Picture( "InstructionDetails" ) );
		// Selecting the unlocked Map_3 sets CurrentMap and shows Play. Clicking the locked Map_2
		// only swaps the instructions: CurrentMap stays at 3, Map_3 is deselected and Play is
		// hidden.
		Do( "click Map_3" );
		Assert.Equal( 3, PlayerPrefs.GetInt( "CurrentMap" ) );
		Assert.Equal( "map_3_instructions", Picture( "InstructionDetails" ) );
		Assert.Equal( "map_3_selected", Picture( "Map_3" ) );
		Assert.True( O( "btnPlay" ).activeSelf );
		Do( "click Map_2" );
		Assert.Equal( 3, PlayerPrefs.GetInt( "CurrentMap" ) );
		Assert.Equal( "map_2_instructions", Picture( "InstructionDetails" ) );
		Assert.Equal( "map_3", Picture( "Map_3" ) );
		Assert.False( O( "btnPlay" ).activeSelf );
	}
}
