// Stand-in for the UnityScript runtime services that the scripts were converted with.
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator( object obj ) { return ( (IEnumerable)obj ).GetEnumerator(); }

		/// <summary>Writes a changed value-type element back into its collection; the scripts pass references, so nothing is owed.</summary>
		public static void Update( IEnumerator iterator, object newValue ) { }
	}
}
