using System;
using System.Globalization;
using ConvertSourceToHtml.Interop;

namespace ConvertSourceToHtml.Conversion.HtmlCodeElements
{
	/// <summary>
	/// Defines an HTML color with individual levels for red, green, and blue.
	/// </summary>
	public class HtmlColor
	{
		/// <summary>
		/// Adjust a color by the specified amount.
		/// </summary>
		/// <param name="original">The original color.</param>
		/// <param name="adjustment">The adjustment value.</param>
		/// <returns>The adjusted color.</returns>
		internal static HtmlColor AdjustColor(HtmlColor original, double adjustment)
		{
			return new HtmlColor(
				AdjustLevel(original.RedLevel, adjustment),
				AdjustLevel(original.GreenLevel, adjustment),
				AdjustLevel(original.BlueLevel, adjustment));
		}
		private static byte AdjustLevel(byte original, double adjustment)
		{
			// The adjustment is a fraction of the full 255 range, e.g. 255 with -0.07 gives 255 -
			// 17.85 = 237.15, truncated to 237; results are clamped to 0..255.
			double result = original + (255 * adjustment);

			if (result < 0)
			{
				result = 0;
			}
			else if (result > 255)
			{
				result = 255;
			}

			return (byte)result;
		}

		/// <summary>
		/// Converts an OLE color to an HTML color.
		/// </summary>
		/// <param name="oleColor">The OLE color.</param>
		/// <returns>The HTML color.</returns>
		internal static HtmlColor ConvertOleColor(uint oleColor)
		{
			uint rgb = 0;

			uint oleTranslateColorReturn = NativeMethods.OleTranslateColor(oleColor, 0, ref rgb);
			if (oleTranslateColorReturn != 0)
			{
				throw new ArgumentException(
					String.Format(CultureInfo.InvariantCulture, "OleTranslateColor returned {0} for OLE color {1}.", oleTranslateColorReturn, oleColor));
			}

			// The translated value holds red in the low byte, then green, then blue.
			byte redLevel = (byte)(rgb & 0xFF);
			byte greenLevel = (byte)((rgb >> 8) & 0xFF);
			byte blueLevel = (byte)((rgb >> 16) & 0xFF);

			return new HtmlColor(redLevel, greenLevel, blueLevel);
		}

		/// <summary>
		/// Initializes a new HtmlColor object.
		/// Used by the ConvertOleColor and AdjustColor static methods.
		/// </summary>
		/// <param name="redLevel">The red level.</param>
		/// <param name="greenLevel">The green level.</param>
		/// <param name="blueLevel">The blue level.</param>
		public HtmlColor(byte redLevel, byte greenLevel, byte blueLevel)
		{
			this.RedLevel = redLevel;
			this.GreenLevel = greenLevel;
			this.BlueLevel = blueLevel;
		}
		private HtmlColor()
		{
		}

		/// <summary>
		/// Returns the red level property.
		/// </summary>
		public byte RedLevel { get; set; }

		/// <summary>
		/// Gets the green level property.
		/// </summary>
		public byte GreenLevel { get; set; }

		/// <summary>
		/// Gets the blue level property.
		/// </summary>
		public byte BlueLevel { get; set; }

		/// <summary>
		/// Returns a string value of the color.
		/// </summary>
		/// <returns>The string value.</returns>
		public override string ToString()
		{
			// Levels are written as lowercase two-digit hex, e.g. 255, 128, 0 gives "#ff8000",
			// which the switch below compares against.
			string result = String.Format(
				CultureInfo.InvariantCulture,
				"#{0:x2}{1:x2}{2:x2}",
				this.RedLevel,
				this.GreenLevel,
				this.BlueLevel);

			// Replace this string with a name if possible to reduce size of output.
			switch (result)
			{
			case "#00ffff":
				result = "aqua";
				break;
			case "#000000":
				result = "black";
				break;
			case "#0000ff":
				result = "blue";
				break;
			case "#ff00ff":
				result = "fuchsia";
				break;
			case "#808080":
				result = "gray";
				break;
			case "#008000":
				result = "green";
				break;
			case "#00ff00":
				result = "lime";
				break;
			case "#800000":
				result = "maroon";
				break;
			case "#000080":
				result = "navy";
				break;
			case "#808000":
				result = "olive";
				break;
			case "#800080":
				result = "purple";
				break;
			case "#ff0000":
				result = "red";
				break;
			case "#c0c0c0":
				result = "silver";
				break;
			case "#008080":
				result = "teal";
				break;
			case "#ffffff":
				result = "white";
				break;
			case "#ffff00":
				result = "yellow";
				break;
			}
			return result;
		}

		/// <summary>
		/// Returns whether the specified object is equal to this object.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns><see langword="true"/> if the objects are equal; otherwise <see langword="false"/>.</returns>
		public override bool Equals(object obj)
		{
			HtmlColor objSameType = obj as HtmlColor;

			// Equality compares the rendered strings, so colors with the same levels are equal.
			return objSameType != null
				&& this.ToString().Equals(objSameType.ToString());
		}
	}
}
