// Engine stand-in (the engine itself is not on these machines): the frame loop, scenes, coroutines,
// messages, time, input, prefs and the log. The host registers a builder for each scene and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const BindingFlags Flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> log = new List<string>();
		public static float frameLength = 0.02f;
		public static bool quit;
		public static int loads;
		internal static double time;
		internal static int frameCount;
		internal static bool loading;
		internal static string pendingLevel;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Tuple<double, Object>> destroys = new List<Tuple<double, Object>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

		public static void Print( string line )
		{
			log.Add( line );
			Console.WriteLine( line );
		}

		/// <summary>Ends the old scene and builds the named one; its objects wake when the builder is done.</summary>
		public static void Load( string level )
		{
			pendingLevel = null;
			foreach ( var o in objects.ToList() ) o.Remove();
			coroutines.Clear();
			destroys.Clear();
			loading = true;
			Application.loadedLevelName = level;
			try { scenes[level](); }
			finally { loading = false; }
			foreach ( var o in objects.ToList() ) if ( o.activeInHierarchy ) o.Wake();
			loads++;
			Print( "scene: " + level );
		}

		/// <summary>One frame: Start (also for what woke during Start), Update, coroutines, LateUpdate, OnGUI, then destroys and a pending load.</summary>
		public static void Step()
		{
			frameCount++;
			time += Time.deltaTime;
			foreach ( var b in Live() ) if ( Alive( b ) ) StartOnce( b );
			foreach ( var b in Live() ) if ( Alive( b ) )
			{
				StartOnce( b );
				Call( b, "Update" );
			}
			foreach ( var c in coroutines.ToList() )
			{
				if ( !c.owner || !c.owner.gameObject.activeInHierarchy ) coroutines.Remove( c );
				else if ( frameCount >= c.frame && time >= c.until - 1e-6 ) Resume( c );
			}
			foreach ( var b in Live() ) if ( Alive( b ) && b.started ) Call( b, "LateUpdate" );
			GUI.drawn.Clear();
			foreach ( var b in Live() ) if ( Alive( b ) && b.started ) Call( b, "OnGUI" );
			GUI.pressed = null;
			foreach ( var d in destroys.Where( d => d.Item1 <= time + 1e-6 ).ToList() )
			{
				destroys.Remove( d );
				if ( d.Item2 is GameObject g ) g.Remove();
				else if ( d.Item2 is Component c && c.gameObject )
				{
					c.destroyed = true;
					c.gameObject.components.Remove( c );
				}
			}
			Input.keys.Clear();
			Input.touchList.Clear();
			if ( pendingLevel != null )
			{
				if ( scenes.ContainsKey( pendingLevel ) ) Load( pendingLevel );
				else Debug.LogError( "Level '" + pendingLevel + "' couldn't be loaded" );
				pendingLevel = null;
			}
		}

		static void StartOnce( Behaviour b )
		{
			if ( b.started ) return;
			b.started = true;
			Call( b, "Start" );
		}

		static List<Behaviour> Live() { return objects.Where( o => o.activeInHierarchy ).SelectMany( o => o.components.OfType<Behaviour>() ).Where( b => b.awoken ).ToList(); }
		static bool Alive( Behaviour b ) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>Calls a method as the engine would; an exception is logged and play goes on.</summary>
		static object Invoke( object target, MethodInfo method, object[] args )
		{
			try { return method.Invoke( target, args ); }
			catch ( TargetInvocationException e )
			{
				Debug.LogError( e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + method.Name + ")" );
				return null;
			}
		}

		internal static void Call( Behaviour b, string name )
		{
			var m = b.GetType().GetMethod( name, Flags, null, Type.EmptyTypes, null );
			if ( m != null && Invoke( b, m, null ) is IEnumerator e && b is MonoBehaviour mb ) mb.StartCoroutine( e );
		}

		/// <summary>Calls the named method on every behaviour of the targets; one that returns IEnumerator starts as a coroutine.</summary>
		public static void Send( IEnumerable<GameObject> targets, string name, object[] args, SendMessageOptions options )
		{
			var received = false;
			foreach ( var b in targets.ToList().SelectMany( o => o.components.OfType<MonoBehaviour>() ).ToList() )
			{
				var m = b.GetType().GetMethods( Flags ).Where( x => x.Name == name && x.GetParameters().Length <= args.Length ).OrderByDescending( x => x.GetParameters().Length ).FirstOrDefault();
				if ( m == null ) continue;
				received = true;
				var ps = m.GetParameters();
				var values = ps.Select( ( p, i ) => args[i] == null || p.ParameterType.IsInstanceOfType( args[i] ) ? args[i] : Convert.ChangeType( args[i], p.ParameterType, CultureInfo.InvariantCulture ) ).ToArray();
				if ( Invoke( b, m, values ) is IEnumerator e ) b.StartCoroutine( e );
			}
			if ( !received && options == SendMessageOptions.RequireReceiver ) Debug.LogError( "SendMessage " + name + " has no receiver!" );
		}

		internal static Coroutine Run( MonoBehaviour owner, IEnumerator routine )
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add( c );
			Resume( c );
			return c;
		}

		static void Resume( Coroutine c )
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch ( Exception e )
			{
				Debug.LogError( e.GetType().Name + ": " + e.Message + " (coroutine of " + c.owner.GetType().Name + ")" );
				more = false;
			}
			if ( !more )
			{
				coroutines.Remove( c );
				return;
			}
			var wait = c.routine.Current as WaitForSeconds;
			c.until = time + ( wait == null ? 0 : wait.seconds );
			c.frame = frameCount + 1;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds( float seconds ) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// deltaTime here is the fixed frameLength times timeScale, unlike Unity, where it is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.frameLength * timeScale; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel( string name ) { Engine.pendingLevel = name; }
		/// <summary>
		/// OpenURL only prints the address, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL( string url ) { Engine.Print( "open url: " + url ); }

		public static void Quit()
		{
			// Quit prints and sets the flag the host loop checks, unlike Unity, which closes the
			// running player.
			Engine.Print( "quit" );
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
		public static int GetInt( string key ) { return ints.TryGetValue( key, out var v ) ? v : 0; }
		public static void SetInt( string key, int value ) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log( object message ) { Engine.Print( "log: " + message ); }
		public static void LogError( object message ) { Engine.Print( "error: " + message ); }
		/// <summary>
		/// DrawRay has an empty body, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawRay( Vector3 start, Vector3 dir ) { }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets axes, keys and touches; keys and touches last one frame.</summary>
	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<KeyCode> keys = new List<KeyCode>();
		public static readonly List<Touch> touchList = new List<Touch>();
		public static float GetAxis( string axisName ) { return axes.TryGetValue( axisName, out var v ) ? v : 0; }
		public static bool GetKey( KeyCode key ) { return keys.Contains( key ); }
		/// <summary>
		/// GetKeyDown checks the same list as GetKey, unlike Unity, where it is true only in the
		/// frame the key goes down. Because Step clears the keys each frame, both give true for
		/// exactly one frame here.
		/// </summary>
		public static bool GetKeyDown( KeyCode key ) { return keys.Contains( key ); }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch( int index ) { return touchList[index]; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is a fixed, settable 800 by 480 here, unlike Unity, where these are
		/// read-only values taken from the actual window.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
		public static bool lockCursor;
	}

	public class HideInInspector : Attribute { }

	public class Tooltip : Attribute
	{
		public Tooltip( string tooltip ) { }
	}

	[AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent( Type requiredComponent ) { m_Type0 = requiredComponent; }
	}
}
