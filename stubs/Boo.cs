// Stand-in for Boo's runtime and the UnityScript library, which no registry serves: what the
// converted scripts call of them.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// The value as it is when it already has the type, else converted to it; throws where it can't be.
		public static object Coerce(object value, Type toType) => toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
	}
}
