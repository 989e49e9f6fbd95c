// Reads the "R, G, B" colour values that ApplicationSettings gives as defaults.
using System;
using System.Drawing;

namespace AutoStandByUi
{
	public static class ColorParser
	{
		public static Color Parse(string value)
		{
			string[] parts = value.Split(',');
			return Color.FromArgb(Convert.ToInt32(parts[0].Trim()), Convert.ToInt32(parts[1].Trim()), Convert.ToInt32(parts[2].Trim()));
		}
	}
}
