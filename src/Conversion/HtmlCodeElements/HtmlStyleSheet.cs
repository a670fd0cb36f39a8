using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ConvertSourceToHtml;

namespace ConvertSourceToHtml.Conversion.HtmlCodeElements
{
   /// <summary>
   /// This class represents a style sheet containing CSS style definitions.
   /// Style information added by the AddStyle() method is directly rendered
   /// into the generated HTML file. This information is used to supply
   /// information about the C# syntax layout.
   /// 
   /// Style information added by the AddReusableStyle() method is separated
   /// from the generated HTML code. This style information is used for code
   /// blocks that don't depend on the current C# syntax layout.
   /// </summary>
   public sealed class HtmlStyleSheet
   {
      #region Public constructors

      /// <summary>
      /// Both lists are sorted by class name, so GetHtml writes styles in name order, not in the
      /// order they were added.
      /// </summary>
      public HtmlStyleSheet()
      {
         _addedStyles = new SortedList<string, HtmlStyle>();
         _reusableStyles = new SortedList<string, HtmlStyle>();
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Adds the given style to the style sheet, using the given style
      /// class name..
      /// </summary>
      /// <param name="name">The name of the style class to add.</param>
      /// <param name="style">The style definition to add.</param>
      public void AddStyle(string name, HtmlStyle style)
      {
         Safety.AssertArgumentNotNull("name", name);
         Safety.AssertArgumentNotNull("style", style);

         // Throws ArgumentException if the name is already present, so each direct style name may
         // be added only once.
         _addedStyles.Add(name, style);
      }

      /// <summary>
      /// Adds the given style to the style sheet and returns the name of the
      /// style class. The class name is returned for later use within HTML
      /// tags.
      /// </summary>
      /// <param name="prefix">The prefix to use to generate a class name
      /// for the given style.</param>
      /// <param name="style">The style definition to add.</param>
      /// <returns>The generated name of the style class.</returns>
      public string AddReusableStyle(string prefix, HtmlStyle style)
      {
         // Returns the existing class if an equal style already uses this prefix. Otherwise the
         // name is the prefix plus one more than the number of differing matches, e.g. "s1" and
         // "s2" present with a new style gives "s3".
         Safety.AssertArgumentNotNull("prefix", prefix);
         Safety.AssertArgumentNotNull("style", style);

         int counter = 1;
         foreach (KeyValuePair<string, HtmlStyle> pair in _reusableStyles)
         {
            // Matching is by ordinal prefix, so prefix "s" also counts keys such as "str1", which
            // shifts the counter.
            if (pair.Key.StartsWith(prefix, StringComparison.Ordinal))
            {
               if (pair.Value.Equals(style))
               {
                  return pair.Key;
               }
               else
               {
                  counter++;
               }
            }
         }

         string styleId = String.Format(CultureInfo.InvariantCulture, "{0}{1}", prefix, counter);
         // The indexer overwrites any existing entry with the same generated name rather than
         // throwing.
         this._reusableStyles[styleId] = style;
         return styleId;
      }

      /// <summary>
      /// Gets the generated HTML code for the currently added style
      /// definitions.
      /// </summary>
      /// <param name="stripLineBreaks">True if the HTML code shouldn't contain
      /// unnessesary line breaks; otherwise false.</param>
      /// <returns>The generated HTML code.</returns>
      public string GetHtml(bool stripLineBreaks)
      {
         // Direct styles come first, then reusable ones, each as ".name { body }". With
         // stripLineBreaks the whole block is one line.
         var builder = new StringBuilder();

         // Add styles
         builder.Append("<style type=\"text/css\">");
         if (!stripLineBreaks)
         {
            builder.Append("\r\n");
         }

         // Add directly included styles
         foreach (string styleName in this._addedStyles.Keys)
         {
            builder.AppendFormat(".{0} {{ {1} }}", styleName, this._addedStyles[styleName]);
            if (!stripLineBreaks)
            {
               builder.AppendLine();
            }
         }

         // Add reusable styles
         foreach (string styleName in _reusableStyles.Keys)
         {
            builder.AppendFormat(".{0} {{ {1} }}", styleName, this._reusableStyles[styleName]);
            if (!stripLineBreaks)
            {
               builder.AppendLine();
            }
         }

      	builder.Append("</style>");
         if (!stripLineBreaks)
         {
            builder.AppendLine();
         }

      	return builder.ToString();
      }

      #endregion

      #region Private fields

      private SortedList<string, HtmlStyle> _addedStyles;
      private SortedList<string, HtmlStyle> _reusableStyles;

      #endregion
   }
}
