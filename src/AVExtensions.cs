using System.Globalization;

namespace AVExtensions
{
	public static class AVStringExtensions
	{
		/// <summary>
		/// Reads a float written with a point, whatever the machine's culture; an empty string throws.
		/// </summary>
		public static float FloatForeignCharacterParse(this string value)
		{
			return float.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}
}
