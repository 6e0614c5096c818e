// The start: a console host that does the engine's part. It builds the scenes, starts in Story, and takes
// one typed command a line (the README's "Start" lists them) until the input ends or the game quits.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Scene builders must be registered before the first load, because Engine.Load calls the
	/// builder stored under the scene name. The loop ends when a script quits or standard input
	/// runs out.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Engine.Load( "Story" );
		string line;
		while ( !Engine.quit && ( line = Console.ReadLine() ) != null ) Do( line );
	}

	/// <summary>Runs one command; what acts on the game is followed by one frame, and a new scene by its first.</summary>
	public static void Do( string line )
	{
		// Empty entries are dropped, so extra spaces never shift the argument positions. A blank
		// line does nothing and runs no frame.
		var w = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
		if ( w.Length == 0 ) return;
		var needsObject = new[] { "click", "touch", "enter", "send", "set", "show" }.Contains( w[0] );
		// The object is looked up before the switch, so every case below can use o without its own
		// null check.
		var o = needsObject && w.Length > 1 ? Find( w[1] ) : null;
		if ( needsObject && o == null )
		{
			Console.WriteLine( "no object named " + ( w.Length > 1 ? w[1] : "(none)" ) );
			return;
		}
		try
		{
			switch ( w[0] )
			{
				case "load": Application.LoadLevel( w[1] ); break;
				case "wait":
					// Seconds become whole frames. With frameLength 0.02, "wait 1" runs 50 frames
					// and "wait 0.5" runs 25. The case returns directly, so no extra frame
					// follows.
					for ( var i = Math.Round( float.Parse( w[1], CultureInfo.InvariantCulture ) / Engine.frameLength ); i > 0 && !Engine.quit; i-- ) Engine.Step();
					return;
				case "click":
					if ( !o.activeInHierarchy )
					{
						Console.WriteLine( o.name + " is not active" );
						return;
					}
					// Both mouse messages go out in one command, so a handler sees a whole click
					// before the frame that follows.
					o.SendMessage( "OnMouseDown", SendMessageOptions.DontRequireReceiver );
					o.SendMessage( "OnMouseUp", SendMessageOptions.DontRequireReceiver );
					break;
				case "touch":
					var inset = o.GetComponent<GUITexture>().pixelInset;
					// The touch lands at the centre of the GUITexture's pixel inset, so an inset
					// of (700, 20, 80, 80) gives (740, 60). The phase name is parsed ignoring
					// case, and Step clears the touch after one frame.
					Input.touchList.Add( new Touch { position = new Vector2( inset.x + inset.width / 2, inset.y + inset.height / 2 ), phase = (TouchPhase)Enum.Parse( typeof( TouchPhase ), w[2], true ) } );
					break;
				case "key": Input.keys.Add( (KeyCode)Enum.Parse( typeof( KeyCode ), w[1] ) ); break;
				case "axis": Input.axes[w[1]] = float.Parse( w[2], CultureInfo.InvariantCulture ); break;
				case "enter": Engine.Send( new[] { o }, "OnTriggerEnter", new object[] { Find( w[2] ).GetComponent<Collider>() }, SendMessageOptions.DontRequireReceiver ); break;
				// Words after the method name go as strings, and Engine.Send converts each one to
				// its parameter type. With RequireReceiver, an object that lacks the method logs
				// an error.
				case "send": Engine.Send( new[] { o }, w[2], w.Skip( 3 ).ToArray<object>(), SendMessageOptions.RequireReceiver ); break;
				// GUI.Button returns true for this label during the next frame's OnGUI, and Step
				// clears it afterwards.
				case "gui": GUI.pressed = string.Join( " ", w.Skip( 1 ) ); break;
				case "set":
					var names = w[2].Split( '.' );
					// The component is found by its type name, and the member by the part after
					// the dot, a field before a property. Values are written as 1,2,3 for Vector3,
					// as names for enums, and as invariant-culture text for the rest. No frame
					// follows.
					var target = o.GetComponent( names[0] );
					var member = (MemberInfo)target.GetType().GetField( names[1] ) ?? target.GetType().GetProperty( names[1] );
					var type = member is FieldInfo f ? f.FieldType : ( (PropertyInfo)member ).PropertyType;
					var value = type == typeof( Vector3 ) ? Vector( w[3] ) : type.IsEnum ? Enum.Parse( type, w[3] ) : Convert.ChangeType( w[3], type, CultureInfo.InvariantCulture );
					if ( member is FieldInfo field ) field.SetValue( target, value );
					else ( (PropertyInfo)member ).SetValue( target, value );
					return;
				case "show": Show( o ); return;
				case "screen": ShowScreen(); return;
				case "prefs":
					foreach ( var p in PlayerPrefs.ints ) Console.WriteLine( p.Key + " = " + p.Value );
					return;
				default:
					Console.WriteLine( "unknown command " + w[0] );
					return;
			}
			// A scene loaded at the end of this frame starts in the next one.
			var loads = Engine.loads;
			// Engine.Load raises loads, so a change means this frame ended in a new scene, which
			// then gets its own first frame.
			Engine.Step();
			if ( Engine.loads != loads ) Engine.Step();
		}
		catch ( Exception e )
		{
			// Bad arguments, such as a missing word or a number that does not parse, are reported
			// here and leave the host running.
			Console.WriteLine( "cannot " + line + ": " + e.Message );
		}
	}

	/// <summary>The active object of that name, else an inactive one.</summary>
	public static GameObject Find( string name )
	{
		// Sorting on !activeInHierarchy puts active objects first. OrderBy is stable, so among
		// equals the earliest object in the scene list wins, and null comes back when no name
		// matches.
		return Engine.Objects.Where( x => x.name == name ).OrderBy( x => !x.activeInHierarchy ).FirstOrDefault();
	}

	static Vector3 Vector( string text )
	{
		// The text must hold three comma-separated numbers, as in 0,1,2.5. Fewer parts throw, and
		// Do reports that.
		var v = text.Split( ',' ).Select( s => float.Parse( s, CultureInfo.InvariantCulture ) ).ToArray();
		return new Vector3( v[0], v[1], v[2] );
	}

	static string Format( object value )
	{
		if ( value is Mesh m ) return "mesh of " + m.vertices.Length + " vertices";
		// Unity objects go through their bool conversion first, so one that tests false prints as
		// null rather than by its name.
		if ( value is UnityEngine.Object u ) return u ? u.name : "null";
		// Strings are left out because they are enumerable too. Other collections print element by
		// element, nested ones recursively.
		if ( value is IEnumerable list && !( value is string ) ) return "[" + string.Join( ", ", list.Cast<object>().Select( Format ) ) + "]";
		return value == null ? "null" : Convert.ToString( value, CultureInfo.InvariantCulture );
	}

	static void Show( GameObject o )
	{
		Console.WriteLine( o.name + ( o.activeInHierarchy ? " (active)" : " (inactive)" ) + " tag " + o.tag + " at " + o.transform.position + " rotation " + o.transform.eulerAngles );
		foreach ( var c in o.GetComponents( typeof( Component ) ) )
		{
			// The transform is skipped because the header line already printed position and
			// rotation.
			if ( c is Transform ) continue;
			var fields = c.GetType().GetFields( BindingFlags.Public | BindingFlags.Instance ).Select( f => f.Name + "=" + Format( f.GetValue( c ) ) );
			if ( c is Behaviour b ) fields = new[] { "enabled=" + b.enabled }.Concat( fields );
			// fillAmount is a property, not a public field, so it would be missing from the field
			// list without this.
			if ( c is Image i ) fields = fields.Concat( new[] { "fillAmount=" + Format( i.fillAmount ) } );
			Console.WriteLine( "  " + c.GetType().Name + ": " + string.Join( " ", fields ) );
		}
	}

	static void ShowScreen()
	{
		// Only active objects are scanned. GUITexture and GUIText print only when enabled, while
		// Text and Image print regardless. The gui lines are what OnGUI drew in the last frame.
		foreach ( var c in Engine.Objects.Where( x => x.activeInHierarchy ).SelectMany( x => x.GetComponents( typeof( Component ) ) ) )
		{
			if ( c is GUITexture t && t.enabled ) Console.WriteLine( "picture " + t.name + ": " + Format( t.texture ) );
			if ( c is GUIText g && g.enabled ) Console.WriteLine( "text " + g.name + ": " + g.text );
			if ( c is Text x ) Console.WriteLine( "text " + x.name + ": " + x.text );
			if ( c is Image i ) Console.WriteLine( "bar " + i.name + ": " + Format( i.fillAmount ) );
		}
		foreach ( var d in GUI.drawn ) Console.WriteLine( "gui " + d );
	}
}
