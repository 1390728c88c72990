// Stand-in for Boo's runtime, which no registry serves: what the converted scripts call of it.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// The value as it is when it already has the type, else converted to it; throws where it can't be.
		public static object Coerce(object value, Type toType) => toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}
