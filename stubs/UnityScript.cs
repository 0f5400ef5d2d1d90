// Stand-in for the UnityScript runtime helpers (Boo.Lang.Runtime.RuntimeServices and
// UnityScript.Lang) that the converted scripts call; the registry serves no Boo.Lang package.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// String addition joins the text of the right-hand value.
		public static string op_Addition (string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static object Coerce (object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType (value) ? value : Convert.ChangeType (value, toType);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator (object obj)
		{
			return ((IEnumerable)obj).GetEnumerator ();
		}

		// Writes a changed value-type element back into the collection; the elements enumerated
		// here are objects, changed in place, so there is nothing to copy.
		public static void Update (IEnumerator e, object newValue)
		{
		}
	}

	public static class UnityBuiltins
	{
		// Text that is not a number gives 0.
		public static int parseInt (string value)
		{
			int result;
			return int.TryParse (value, out result) ? result : 0;
		}
	}
}
