// Engine stand-in (the engine itself is not on these machines): assets, GUI, sound, animation, rendering,
// plain box physics and the UI components. No rendering, no physics engine, no audio device: plain state,
// and one printed line for each sound and animation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Material : Object { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals;
		public Vector4[] tangents;
		public Color[] colors;
		public Vector2[] uv;
		public int[] triangles = new int[0];

		public void Clear()
		{
			vertices = new Vector3[0];
			triangles = new int[0];
		}
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>Records what OnGUI drew this frame; Button is true for the label that the host pressed.</summary>
	public static class GUI
	{
		public static Color color = new Color( 1, 1, 1, 1 );
		public static int depth;
		public static GUISkin skin;
		public static string pressed;
		public static readonly List<string> drawn = new List<string>();

		public static bool Button( Rect position, string text )
		{
			drawn.Add( "button " + text );
			return text == pressed;
		}

		public static void Box( Rect position, string text ) { drawn.Add( "box " + text ); }
		public static void Label( Rect position, string text ) { drawn.Add( "label " + text + " alpha " + color.a.ToString( "0.00" ) ); }
		public static void DrawTexture( Rect position, Texture image ) { drawn.Add( "texture " + image + " alpha " + color.a.ToString( "0.00" ) ); }
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color( 0.5f, 0.5f, 0.5f, 0.5f );
		public Rect pixelInset;
		public bool HitTest( Vector2 screenPosition ) { return pixelInset.Contains( screenPosition ); }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>A disabled source, or one on an inactive object, stays silent.</summary>
		public void Play() { if ( enabled && gameObject.activeInHierarchy ) Engine.Print( "sound: " + name + " plays " + clip ); }
		public void PlayOneShot( AudioClip shot ) { if ( enabled && gameObject.activeInHierarchy ) Engine.Print( "sound: " + name + " plays " + shot ); }
		public static void PlayClipAtPoint( AudioClip shot, Vector3 position ) { Engine.Print( "sound: " + shot + " at " + position ); }
	}

	public enum WrapMode { Default, Once }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			get
			{
				if ( !states.ContainsKey( clip ) ) states[clip] = new AnimationState();
				return states[clip];
			}
		}

		string playing;

		/// <summary>Playing the clip that already plays goes on with it, so only a change prints a line.</summary>
		public bool Play( string clip )
		{
			if ( clip != playing ) Engine.Print( "animation: " + name + " plays " + clip );
			playing = clip;
			return true;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
	}

	/// <summary>A box of the given size around its object's position (plus center), not rotated.</summary>
	public class Collider : Behaviour
	{
		public Vector3 center;
		public Vector3 size = new Vector3( 1, 1, 1 );
	}

	/// <summary>What a physics engine would compute (rpm, slips) is plain state that the host sets.</summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public float motorTorque;
		public float steerAngle;
		public float rpm;
		public float forwardSlip;
		public float sidewaysSlip;

		public bool GetGroundHit( out WheelHit hit )
		{
			hit = default( WheelHit );
			if ( !Physics.Raycast( transform.TransformPoint( center ), -transform.up, out RaycastHit ray, suspensionDistance + radius ) ) return false;
			hit.point = ray.point;
			hit.normal = ray.normal;
			hit.forwardSlip = forwardSlip;
			hit.sidewaysSlip = sidewaysSlip;
			return true;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float forwardSlip;
		public float sidewaysSlip;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box that the ray enters within the distance; a box holding the start is skipped.</summary>
		public static bool Raycast( Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance )
		{
			hitInfo = default( RaycastHit );
			var d = direction.normalized;
			foreach ( var c in Engine.Objects.Where( o => o.activeInHierarchy ).SelectMany( o => o.components.OfType<Collider>() ).ToList() )
			{
				if ( !c.enabled || c is WheelCollider ) continue;
				Vector3 low = c.transform.position + c.center - c.size / 2, high = low + c.size, normal = Vector3.zero;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for ( var i = 0; i < 3; i++ )
				{
					if ( System.Math.Abs( d[i] ) < 1e-6f )
					{
						if ( origin[i] < low[i] || origin[i] > high[i] ) far = float.NegativeInfinity;
						continue;
					}
					float t1 = ( low[i] - origin[i] ) / d[i], t2 = ( high[i] - origin[i] ) / d[i];
					if ( t1 > t2 ) { var t = t1; t1 = t2; t2 = t; }
					if ( t1 > near )
					{
						near = t1;
						normal = new Vector3( i == 0 ? -System.Math.Sign( d.x ) : 0, i == 1 ? -System.Math.Sign( d.y ) : 0, i == 2 ? -System.Math.Sign( d.z ) : 0 );
					}
					if ( t2 < far ) far = t2;
				}
				if ( near > far || near < 0 || near > maxDistance || ( hitInfo.collider && near >= hitInfo.distance ) ) continue;
				hitInfo = new RaycastHit { point = origin + d * near, normal = normal, distance = near, collider = c };
			}
			return hitInfo.collider;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01( value ); } }
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class RawImage : MonoBehaviour { }
}
