// Stand-in for the helper that the compiled UnityScript code calls (its runtime is not served by
// NuGet).
using System.Globalization;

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
