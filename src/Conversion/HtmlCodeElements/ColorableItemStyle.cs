/*
 * Builds a CSS declaration string from a foreground color, a background color and a bold flag. The
 * values come either from an EnvDTE colorable item, through OLE color conversion, or are passed in
 * directly. When a parent style is set, ToString writes only the declarations that differ from the
 * parent, so a nested element inherits the rest. Any text added through the HtmlStyle base is
 * appended after these declarations. Length is the length of this rendered text.
 */
using System;
using System.Text;
using ConvertSourceToHtml;

namespace ConvertSourceToHtml.Conversion.HtmlCodeElements
{
   /// <summary>
   /// This class represents a style definition based on the VS colorable
   /// items.
   /// </summary>
   public sealed class ColorableItemStyle : HtmlStyle
   {
      #region Public constructors

      public ColorableItemStyle(EnvDTE.ColorableItems colorItem)
         : this(
            HtmlColor.ConvertOleColor(colorItem.Foreground),
            HtmlColor.ConvertOleColor(colorItem.Background),
            colorItem.Bold,
            null)
      {
      }

      public ColorableItemStyle(EnvDTE.ColorableItems colorItem, ColorableItemStyle parentStyle)
         : this(
            HtmlColor.ConvertOleColor(colorItem.Foreground),
            HtmlColor.ConvertOleColor(colorItem.Background),
            colorItem.Bold,
            parentStyle)
      {
      }

      public ColorableItemStyle(HtmlColor foregroundColor, HtmlColor backgroundColor, bool bold)
         : this(foregroundColor, backgroundColor, bold, null)
      {
      }

      /// <summary>
      /// Every other public constructor chains here. A null color throws ArgumentNullException, but
      /// a null parent is allowed and makes ToString write every declaration.
      /// </summary>
      public ColorableItemStyle(
         HtmlColor foregroundColor, 
         HtmlColor backgroundColor, 
         bool bold, 
         ColorableItemStyle parentStyle)
      {
         Safety.AssertArgumentNotNull("foregroundColor", foregroundColor);
         Safety.AssertArgumentNotNull("backgroundColor", backgroundColor);

         this.ForegroundColor = foregroundColor;
         this.BackgroundColor = backgroundColor;
         this.Bold = bold;
         this.ParentStyle = parentStyle;
      }

      private ColorableItemStyle()
      {

      }
      
      #endregion

      #region Public properties

      public HtmlColor ForegroundColor
      {
         get;
         set;
      }

      public HtmlColor BackgroundColor
      {
         get;
         set;
      }

      public bool Bold
      {
         get;
         set;
      }

      public ColorableItemStyle ParentStyle
      {
         get;
         set;
      }

      /// <summary>
      /// Gets the length of the style value in the HTML code.
      /// </summary>
      public override int Length
      {
         get
         {
            // Recomputed from ToString on each call, so it follows later property changes and
            // changes to the parent.
            return ToString().Length;
         }
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Returns the CSS code for this style based on the colrable
      /// item's values.
      /// </summary>
      /// <returns>The CSS code that represents this style.</returns>
      public override string ToString()
      {
         var builder = new StringBuilder();

         // Example: if the parent also has this foreground color, no color declaration is written
         // and the parent's color applies.
         if ((ParentStyle == null) || 
             (!ForegroundColor.Equals(ParentStyle.ForegroundColor)))
         {
            builder.AppendFormat("color: {0}; ", this.ForegroundColor);
         }

         if ((ParentStyle == null) ||
             (!BackgroundColor.Equals(ParentStyle.BackgroundColor)))
         {
            builder.AppendFormat("background: {0}; ", this.BackgroundColor);
         }

         if (ParentStyle == null)
         {
            if (this.Bold)
            {
               builder.Append("font-weight: bold; ");
            }
         }
         else
         {
            // Bold is written only when it differs from the parent; "font-weight: normal" is
            // needed to undo a bold parent.
            if (this.Bold != ParentStyle.Bold)
            {
               if (Bold)
               {
                  builder.Append("font-weight: bold; ");
               }
               else
               {
                  builder.Append("font-weight: normal; ");
               }
            }
         }

         // Base text comes last, after the color and weight declarations.
         builder.Append(base.ToString());

         // Trim drops the trailing space left by each "; " separator. If nothing differs from the
         // parent and the base is empty, the result is an empty string.
         return builder.ToString().Trim();
      }

      #endregion
   }
}
