// Engine stand-in (the engine itself is not on these machines): objects, game objects, components,
// behaviours and transforms, with the engine's life cycle (Awake, OnEnable, Start, the frame calls, OnDisable)
// and its messages (SendMessage, SendMessageUpwards). Plain state only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool IsNull( Object o ) { return ReferenceEquals( o, null ) || o.destroyed; }
		public static bool operator ==( Object a, Object b ) { return IsNull( a ) ? IsNull( b ) : !IsNull( b ) && ReferenceEquals( a, b ); }
		public static bool operator !=( Object a, Object b ) { return !( a == b ); }
		public static implicit operator bool( Object o ) { return !IsNull( o ); }
		public override bool Equals( object o ) { return ReferenceEquals( this, o ); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name here, while the engine's ToString adds the type in brackets after
		/// the name.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy( Object obj ) { Destroy( obj, 0 ); }
		public static void Destroy( Object obj, float t ) { Engine.destroys.Add( Tuple.Create( Engine.time + t, obj ) ); }

		/// <summary>Clones a game object with its children and components; references inside it point at the copy.</summary>
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
		{
			var map = new Dictionary<Object, Object>();
			// The original is cast to GameObject, so passing a component throws an
			// InvalidCastException here, while the engine clones the component's game object and
			// returns the copied component.
			var copy = ( (GameObject)original ).Clone( map, null );
			foreach ( var c in map.Values.OfType<Component>() )
				for ( var t = c.GetType(); t != typeof( Component ); t = t.BaseType )
					foreach ( var f in t.GetFields( Engine.Flags | System.Reflection.BindingFlags.DeclaredOnly ) )
						if ( f.GetValue( c ) is Object o && map.ContainsKey( o ) ) f.SetValue( c, map[o] );
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is always activated here, so an inactive original yields an active clone,
			// while the engine keeps the original's active state.
			copy.SetActive( true );
			return copy;
		}

		public static Object FindObjectOfType( Type type ) { return FindObjectsOfType( type ).Cast<Object>().FirstOrDefault(); }

		public static Object[] FindObjectsOfType( Type type )
		{
			// Only components are searched, so asking for typeof(GameObject) gives an empty array
			// here, while the engine returns the active game objects.
			var found = Engine.objects.Where( o => o.activeInHierarchy ).SelectMany( o => o.components ).Where( type.IsInstanceOfType ).ToArray();
			var array = Array.CreateInstance( type, found.Length );
			Array.Copy( found, array, found.Length );
			return (Object[])array;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject( string name )
		{
			this.name = name;
			transform = (Transform)Attach( new Transform() );
			Engine.objects.Add( this );
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); } }

		public void SetActive( bool value )
		{
			if ( value == active ) return;
			var before = Subtree().Where( o => o.activeInHierarchy ).ToList();
			active = value;
			if ( value )
			{
				foreach ( var o in Subtree().Where( o => o.activeInHierarchy ).ToList() ) o.Wake();
			}
			else if ( !Engine.loading )
			{
				foreach ( var b in before.SelectMany( o => o.components.OfType<Behaviour>() ).ToList() )
					if ( b.enabled ) Engine.Call( b, "OnDisable" );
			}
		}

		internal void Wake()
		{
			if ( Engine.loading ) return;
			foreach ( var b in components.OfType<Behaviour>().ToList() ) b.Wake();
		}

		internal IEnumerable<GameObject> Subtree()
		{
			return new[] { this }.Concat( transform.children.ToList().SelectMany( c => c.gameObject.Subtree() ) );
		}

		Component Attach( Component c )
		{
			c.go = this;
			components.Add( c );
			return c;
		}

		internal GameObject Clone( Dictionary<Object, Object> map, Transform parent )
		{
			var copy = new GameObject( parent == null ? name + "(Clone)" : name );
			copy.tag = tag;
			copy.active = parent != null && active; // the copy wakes when Instantiate activates it
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach ( var c in components ) if ( !( c is Transform ) ) map[c] = copy.Attach( c.Copy() );
			foreach ( var child in transform.children ) child.gameObject.Clone( map, copy.transform );
			return copy;
		}

		internal void Remove()
		{
			foreach ( var o in Subtree().ToList() )
			{
				o.destroyed = true;
				foreach ( var c in o.components ) c.destroyed = true;
				Engine.objects.Remove( o );
			}
			if ( transform.parent != null ) transform.parent.children.Remove( transform );
		}

		public Component AddComponent( Type type )
		{
			foreach ( RequireComponent r in type.GetCustomAttributes( typeof( RequireComponent ), true ) )
				if ( GetComponent( r.m_Type0 ) == null ) AddComponent( r.m_Type0 );
			var c = Attach( (Component)Activator.CreateInstance( type ) );
			if ( c is Behaviour b && activeInHierarchy && !Engine.loading ) b.Wake();
			return c;
		}

		/// <summary>Finds the script class whose name is this one without its spaces.</summary>
		public Component AddComponent( string className )
		{
			var n = className.Replace( " ", "" );
			return AddComponent( AppDomain.CurrentDomain.GetAssemblies().SelectMany( a => a.GetTypes() ).First( t => t.Name == n && typeof( Component ).IsAssignableFrom( t ) ) );
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent( typeof( T ) ); }
		public Component GetComponent( Type type ) { return components.FirstOrDefault( type.IsInstanceOfType ); }
		public Component GetComponent( string type ) { return components.FirstOrDefault( c => c.GetType().Name == type.Replace( " ", "" ) ); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent( typeof( T ) ); }
		public Component[] GetComponents( Type type ) { return components.Where( type.IsInstanceOfType ).ToArray(); }

		public Component GetComponentInChildren( Type type )
		{
			return Subtree().Where( o => o.activeInHierarchy ).SelectMany( o => o.components ).FirstOrDefault( type.IsInstanceOfType );
		}

		public void SendMessage( string methodName, SendMessageOptions options ) { SendMessage( methodName, null, options ); }
		public void SendMessage( string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver )
		{
			Engine.Send( new[] { this }, methodName, value == null ? new object[0] : new[] { value }, options );
		}

		public void SendMessageUpwards( string methodName, SendMessageOptions options ) { SendMessageUpwards( methodName, null, options ); }
		public void SendMessageUpwards( string methodName, object value, SendMessageOptions options )
		{
			var chain = new List<GameObject>();
			for ( var t = transform; t != null; t = t.parent ) chain.Add( t.gameObject );
			Engine.Send( chain, methodName, value == null ? new object[0] : new[] { value }, options );
		}

		/// <summary>
		/// Matches the object's own name only, while the engine also accepts a path such as
		/// "Parent/Child" and walks the hierarchy for it.
		/// </summary>
		public static GameObject Find( string name ) { return Engine.objects.FirstOrDefault( o => o.name == name && o.activeInHierarchy ); }
		public static GameObject FindWithTag( string tag ) { return FindGameObjectsWithTag( tag ).FirstOrDefault(); }
		/// <summary>
		/// A tag that is not defined simply matches nothing here, unlike the engine, which throws
		/// for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag( string tag ) { return Engine.objects.Where( o => o.tag == tag && o.activeInHierarchy ).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;

		public override string name { get { return go.name; } set { go.name = value; } }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		internal Component Copy()
		{
			var c = (Component)MemberwiseClone();
			if ( c is Behaviour b ) b.awoken = b.started = false;
			return c;
		}

		public Component GetComponent( Type type ) { return go.GetComponent( type ); }
		public Component GetComponent( string type ) { return go.GetComponent( type ); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponentInChildren( Type type ) { return go.GetComponentInChildren( type ); }
		public void SendMessage( string methodName, SendMessageOptions options ) { go.SendMessage( methodName, options ); }
		public void SendMessageUpwards( string methodName, SendMessageOptions options ) { go.SendMessageUpwards( methodName, options ); }
		public void SendMessageUpwards( string methodName, object value, SendMessageOptions options ) { go.SendMessageUpwards( methodName, value, options ); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if ( value == isEnabled ) return;
				isEnabled = value;
				if ( awoken && go.activeInHierarchy ) Engine.Call( this, value ? "OnEnable" : "OnDisable" );
			}
		}

		internal void Wake()
		{
			if ( !awoken )
			{
				awoken = true;
				Engine.Call( this, "Awake" );
			}
			if ( isEnabled ) Engine.Call( this, "OnEnable" );
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine( IEnumerator routine ) { return Engine.Run( this, routine ); }
		public Coroutine StartCoroutine_Auto( IEnumerator routine ) { return Engine.Run( this, routine ); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world pose, as the engine does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var p = position;
				var r = rotation;
				if ( parentTransform != null ) parentTransform.children.Remove( this );
				parentTransform = value;
				if ( value != null ) value.children.Add( this );
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint( localPosition ); }
			set { localPosition = parent == null ? value : Quaternion.Inverse( parent.rotation ) * ( value - parent.position ); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse( parent.rotation ) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler( value ); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformPoint( Vector3 point ) { return position + rotation * point; }
		public void LookAt( Transform target ) { rotation = Quaternion.LookRotation( target.position - position ); }
		/// <summary>
		/// Looks only at direct children by exact name, while the engine also accepts a
		/// slash-separated path down the hierarchy.
		/// </summary>
		public Transform FindChild( string name ) { return children.FirstOrDefault( c => c.name == name ); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
