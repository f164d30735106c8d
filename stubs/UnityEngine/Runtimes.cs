// Stand-ins for the two helpers that the compiled Boo and UnityScript code calls (their runtimes
// are not served by NuGet).
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (object lhs, object rhs)
		{
			return string.Concat (lhs, rhs);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>NaN when the text holds no number.</summary>
		public static float parseFloat (string value)
		{
			float result;
			return float.TryParse (value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : float.NaN;
		}
	}
}
