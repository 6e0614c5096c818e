using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in keeps static state (prefs, time, the scene), so the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>Each test starts a fresh scene from the example host's builders, with cleared prefs but the CurrentMap that the menu sets, and drives it with the host's commands.</summary>
public abstract class Play
{
	protected static void Start( string scene, params (string key, int value)[] prefs )
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt( "CurrentMap", 1 );
		foreach ( var p in prefs ) PlayerPrefs.SetInt( p.key, p.value );
		Time.timeScale = 1;
		GameStarter.showStory = true;
		WaveManager.isWaveComplete = false;
		Engine.quit = false;
		Engine.log.Clear();
		Input.axes.Clear();
		Scenes.Register();
		Engine.Load( scene );
		Engine.Step();
	}

	protected static void Do( params string[] lines ) { foreach ( var line in lines ) Host.Do( line ); }
	protected static GameObject O( string name ) { return Host.Find( name ); }
	protected static T C<T>( string name ) where T : Component { return O( name ).GetComponent<T>(); }
	protected static bool Logged( string line ) { return Engine.log.Contains( line ); }
	protected static string Last( string prefix ) { return Engine.log.Last( l => l.StartsWith( prefix ) ); }
	protected static string Text( string name ) { return C<UnityEngine.UI.Text>( name ).text; }
	protected static string Picture( string name ) { return C<GUITexture>( name ).texture.name; }
	protected static float Bar() { return C<UnityEngine.UI.Image>( "ProgressBar" ).fillAmount; }
}
