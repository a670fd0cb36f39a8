using System;
using System.Globalization;
using System.Text;
using ConvertSourceToHtml;

namespace ConvertSourceToHtml.Conversion.HtmlCodeElements
{
   /// <summary>
   /// This class represents a CSS style definition.
   /// </summary>
   public class HtmlStyle
   {
      #region Public constructors

      public HtmlStyle()
      {
         this._style = new StringBuilder();
      }

      #endregion

      #region Public properties

      /// <summary>
      /// Setting the body replaces everything appended so far; a null value gives an empty style.
      /// </summary>
      public string Body
      {
         get
         {
            return this._style.ToString();
         }
         set
         {
            this._style = new StringBuilder(value);
         }
      }

      /// <summary>
      /// Gets the length of the style value in the HTML code.
      /// </summary>
      public virtual int Length
      {
         get 
         { 
            return _style.Length; 
         }
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Appends the given style value to this style definition.
      /// </summary>
      /// <param name="value">The style value to append.</param>
      public void Append(string value)
      {
         // Surrounding whitespace is trimmed and empty values are dropped, and pieces are joined
         // by a single space, e.g. "a;" then "  b; " gives "a; b;".
         Safety.AssertArgumentNotNull("value", value);

         value = value.Trim();
         if (value.Length > 0)
         {
            if (this._style.Length > 0)
            {
               _style.Append(' ');
            }
            _style.Append(value);
         }
      }

      public void AppendFormat(string format, params object[] arguments)
      {
         Safety.AssertArgumentNotNull("format", format);

         // Invariant culture keeps numbers such as 1.5 from being written as "1,5" in the CSS.
         Append(String.Format(CultureInfo.InvariantCulture, format, arguments));
      }

      /// <summary>
      /// Gets the generated CSS style definitions.
      /// </summary>
      /// <returns>The generated CSS styles definitions.</returns>
      public override string ToString()
      {
         return this._style.ToString();
      }

      /// <summary>
      /// Determines whether a style definition is equal to this object.
      /// </summary>
      /// <param name="obj">The object to compare to.</param>
      /// <returns>True if both are equal; otherwise false.</returns>
      public override bool Equals(object obj)
      {
         // Equality compares generated CSS text, which AddReusableStyle relies on to reuse
         // classes. GetHashCode is not overridden, so these objects do not work as hash keys.
         var style = obj as HtmlStyle;

         return (style != null) && (ToString().Equals(style.ToString()));
      }

      #endregion

      #region Private fields

      private StringBuilder _style;

      #endregion
   }
}
