using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ConvertSourceToHtml.Conversion
{
   /// <summary>
   /// This class provides various small tool functions needed for conversion.
   /// </summary>
   internal static class HtmlTools
   {
      /// <summary>
      /// Encodes the given value to be compliant to the HTML standard.
      /// </summary>
      /// <param name="value">The value to encode.</param>
      /// <returns>The HTML encoded value.</returns>
      public static string HtmlEncode(string value)
      {
         // Throws ArgumentNullException for null; an empty string gives an empty result.
         Safety.AssertArgumentNotNull("value", value);

         StringBuilder builder = new StringBuilder();
         foreach (char c in value)
         {
            builder.Append(HtmlEncode(c));
         }

         return builder.ToString();
      }

      /// <summary>
      /// Encodes the given character to be compliant to the HTML standard.
      /// </summary>
      /// <param name="value">The character to encode.</param>
      /// <returns>The HTML encoded character.</returns>
      public static string HtmlEncode(char value)
      {
         // HTML special characters become entities; printable ASCII passes through; other
         // non-control characters become numeric references, e.g. 'é' (233) gives "&#233;";
         // control characters, tab and newline included, become "?".
         switch (value)
         {
            case '<':
               return "&lt;";
            case '>':
               return "&gt;";
            case '"':
               return "&quot;";
            case '&':
               return "&amp;";
            default:
               if (value >= 32 && value <= 126)
                  return value.ToString();
               if (!Char.IsControl(value))
                  return "&#" + ((int)value).ToString(
                     NumberFormatInfo.InvariantInfo) + ";";
               return "?";
         }
      }
   }
}
