using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ConvertSourceToHtml.Conversion.HtmlCodeElements;

namespace ConvertSourceToHtml.Conversion
{
   /// <summary>
   /// This class converts RTF code, as editors put it on the clipboard, into an HTML fragment.
   /// </summary>
   public sealed class Copier
   {
      /// <summary>
      /// Initializes a new Copier.
      /// </summary>
      /// <param name="settings">The conversion options.</param>
      /// <param name="plainTextStyle">The style of text without a colour of its own.</param>
      /// <param name="lineNumberStyle">The style of the line numbers.</param>
      public Copier(ICopierSettings settings, ColorableItemStyle plainTextStyle, ColorableItemStyle lineNumberStyle)
      {
         Safety.AssertArgumentNotNull("settings", settings);
         Safety.AssertArgumentNotNull("plainTextStyle", plainTextStyle);
         Safety.AssertArgumentNotNull("lineNumberStyle", lineNumberStyle);

         this._settings = settings;
         this._plainTextStyle = plainTextStyle;
         this._lineNumberStyle = lineNumberStyle;
      }

      /// <summary>
      /// Converts the given RTF code to HTML.
      /// </summary>
      /// <param name="rtf">The RTF code to convert.</param>
      /// <returns>The HTML fragment.</returns>
      public string CopyAsHtml(string rtf)
      {
         Safety.AssertArgumentNotNull("rtf", rtf);

         List<HtmlColor> colorTable = new List<HtmlColor>();
         HtmlFile file = this.ReadRtf(rtf, colorTable);
         return this.GetHtml(file, colorTable);
      }

      /// <summary>
      /// Reads the text, colours and weights of the given RTF code into an HtmlFile.
      /// </summary>
      /// <param name="rtf">The RTF code to read.</param>
      /// <param name="colorTable">Receives the colours of the RTF colour table.</param>
      /// <returns>The HtmlFile holding the lines and blocks of the code.</returns>
      private HtmlFile ReadRtf(string rtf, List<HtmlColor> colorTable)
      {
         HtmlFile file = new HtmlFile();
         int tabSize = this._settings.TabSize;
         Encoding encoding = Encoding.GetEncoding(1252);
         Stack<RtfGroup> groups = new Stack<RtfGroup>();
         RtfGroup group = new RtfGroup { UnicodeFallback = 1 };
         byte red = 0, green = 0, blue = 0;
         int column = 0;
         int fallbackToSkip = 0;

         // Characters go in through HtmlFile, which does the spacing and the encoding; the column
         // is counted for tabs.
         Action<char> append = value =>
         {
            file.Append(value, tabSize);
            ++column;
         };

         int index = 0;
         while (index < rtf.Length)
         {
            char c = rtf[index++];
            char? text = null;
            switch (c)
            {
               case '{':
                  // A group keeps its formatting to itself, so the block is pushed on entry and
                  // recalled on exit.
                  groups.Push(group);
                  file.PushBlock();
                  break;
               case '}':
                  group = groups.Pop();
                  file.PopBlock();
                  break;
               case '\r':
               case '\n':
                  break;
               case '\\':
                  if (index >= rtf.Length)
                  {
                     break;
                  }
                  c = rtf[index++];
                  if (Char.IsLetter(c))
                  {
                     int start = index - 1;
                     while (index < rtf.Length && Char.IsLetter(rtf[index]))
                     {
                        ++index;
                     }
                     string word = rtf.Substring(start, index - start);
                     start = index;
                     if (index < rtf.Length && rtf[index] == '-')
                     {
                        ++index;
                     }
                     while (index < rtf.Length && Char.IsDigit(rtf[index]))
                     {
                        ++index;
                     }
                     int parameter;
                     bool hasParameter = Int32.TryParse(
                        rtf.Substring(start, index - start),
                        NumberStyles.AllowLeadingSign,
                        CultureInfo.InvariantCulture,
                        out parameter);
                     // The space that ends a control word belongs to the word.
                     if (index < rtf.Length && rtf[index] == ' ')
                     {
                        ++index;
                     }

                     if (!group.Skip)
                     {
                        switch (word)
                        {
                           case "fonttbl":
                           case "filetbl":
                           case "stylesheet":
                           case "listtable":
                           case "listoverridetable":
                           case "revtbl":
                           case "info":
                           case "pict":
                           case "object":
                           case "header":
                           case "footer":
                              group.Skip = true;
                              break;
                           case "colortbl":
                              group.ColorTable = true;
                              break;
                           case "red":
                              red = (byte)parameter;
                              break;
                           case "green":
                              green = (byte)parameter;
                              break;
                           case "blue":
                              blue = (byte)parameter;
                              break;
                           case "ansicpg":
                              encoding = Encoding.GetEncoding(parameter);
                              break;
                           case "cf":
                              file.SetForegroundColor(parameter);
                              break;
                           case "cb":
                           case "highlight":
                              file.SetBackgroundColor(parameter);
                              break;
                           case "b":
                              file.SetBold(!hasParameter || parameter != 0);
                              break;
                           case "plain":
                              file.SetForegroundColor(0);
                              file.SetBackgroundColor(0);
                              file.SetBold(false);
                              break;
                           case "par":
                           case "line":
                              file.StartNewLine();
                              column = 0;
                              break;
                           case "tab":
                              for (int spaces = tabSize - (column % tabSize); spaces > 0; --spaces)
                              {
                                 append(' ');
                              }
                              break;
                           case "uc":
                              group.UnicodeFallback = parameter;
                              break;
                           case "u":
                              // Negative values stand for the characters above 32767.
                              append((char)(parameter & 0xFFFF));
                              fallbackToSkip = group.UnicodeFallback;
                              break;
                        }
                     }
                  }
                  else if (c == '\'')
                  {
                     byte code = Byte.Parse(rtf.Substring(index, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                     index += 2;
                     text = encoding.GetChars(new byte[] { code })[0];
                  }
                  else if (c == '*')
                  {
                     group.Skip = true;
                  }
                  else if (c == '~')
                  {
                     text = '\u00A0';
                  }
                  else if (c == '\\' || c == '{' || c == '}')
                  {
                     text = c;
                  }
                  break;
               default:
                  text = c;
                  break;
            }

            if (text.HasValue && !group.Skip)
            {
               if (fallbackToSkip > 0)
               {
                  // The characters that stand in for a \u character for older readers.
                  --fallbackToSkip;
               }
               else if (group.ColorTable)
               {
                  // Each entry ends with a semicolon; the first, empty one is the automatic
                  // colour.
                  if (text.Value == ';')
                  {
                     colorTable.Add(new HtmlColor(red, green, blue));
                     red = green = blue = 0;
                  }
               }
               else
               {
                  append(text.Value);
               }
            }
         }

         return file;
      }

      /// <summary>
      /// Writes the HTML fragment for the lines and blocks of the given file.
      /// </summary>
      /// <param name="file">The file to write.</param>
      /// <param name="colorTable">The colours that the blocks' colour numbers stand for.</param>
      /// <returns>The HTML fragment.</returns>
      private string GetHtml(HtmlFile file, List<HtmlColor> colorTable)
      {
         ICopierSettings settings = this._settings;
         string lineBreak = settings.StripLineBreaks ? "" : "\r\n";
         HtmlStyleSheet styleSheet = new HtmlStyleSheet();

         HtmlStyle fileStyle = new HtmlStyle();
         fileStyle.Append(this._plainTextStyle.ToString());
         fileStyle.AppendFormat("font-family: {0};", settings.FontList);
         fileStyle.AppendFormat("font-size: {0}pt;", settings.FontSize);
         if (!settings.WrapWords)
         {
            fileStyle.Append("white-space: nowrap;");
         }
         fileStyle.Append(settings.FileStyle);

         HtmlStyle lineStyle = new HtmlStyle();
         lineStyle.Append(settings.LineStyle);
         HtmlStyle alternateLineStyle = new HtmlStyle();
         alternateLineStyle.AppendFormat(
            "background: {0};",
            HtmlColor.AdjustColor(this._plainTextStyle.BackgroundColor, settings.AlternateBackgroundColorAdjustment));
         alternateLineStyle.Append(settings.LineStyle);

         if (!settings.EmbedStyles)
         {
            // Only the styles that some element carries go into the sheet.
            styleSheet.AddStyle(FileClass, fileStyle);
            if (lineStyle.Length > 0)
            {
               styleSheet.AddStyle(LineClass, lineStyle);
            }
            if (settings.AlternateBackgroundColors)
            {
               styleSheet.AddStyle(AlternateLineClass, alternateLineStyle);
            }
            if (settings.NumberLines && (this._lineNumberStyle.Length > 0))
            {
               styleSheet.AddStyle(LineNumberClass, this._lineNumberStyle);
            }
         }

         StringBuilder builder = new StringBuilder();
         this.AppendStartTag(builder, "div", FileClass, fileStyle);
         builder.Append(lineBreak);

         int outdent = settings.RemoveIndentation ? file.IndentationSpaces : 0;
         int lineCount = file.Lines.Count;
         int numberWidth = (settings.NumberLinesFrom + lineCount - 1).ToString(CultureInfo.InvariantCulture).Length;
         for (int lineIndex = 0; lineIndex < lineCount; ++lineIndex)
         {
            if (settings.AlternateBackgroundColors && (lineIndex % 2 == 1))
            {
               this.AppendStartTag(builder, "div", AlternateLineClass, alternateLineStyle);
            }
            else
            {
               this.AppendStartTag(builder, "div", LineClass, lineStyle);
            }

            if (settings.NumberLines)
            {
               string number = (settings.NumberLinesFrom + lineIndex).ToString(CultureInfo.InvariantCulture);
               this.AppendStartTag(builder, "span", LineNumberClass, this._lineNumberStyle);
               builder.Append(number.PadLeft(numberWidth).Replace(" ", "&nbsp;"));
               builder.Append("&nbsp;</span>");
            }

            // A line never starts with a regular space and two regular spaces never meet, since
            // the browser would drop all but one.
            bool allowLeadingSpace = false;
            int lineOutdent = outdent;
            bool empty = true;
            foreach (HtmlBlock block in file.Lines[lineIndex].Blocks)
            {
               int blockOutdent = Math.Min(lineOutdent, block.LeadingSpaces);
               lineOutdent -= blockOutdent;
               string html = block.GetHtml(allowLeadingSpace, blockOutdent, settings.TabSize);
               if (html.Length == 0)
               {
                  continue;
               }
               allowLeadingSpace = !html.EndsWith(" ", StringComparison.Ordinal);
               empty = false;

               ColorableItemStyle blockStyle = new ColorableItemStyle(
                  this.GetColor(colorTable, block.ForegroundColor, this._plainTextStyle.ForegroundColor),
                  this.GetColor(colorTable, block.BackgroundColor, this._plainTextStyle.BackgroundColor),
                  block.Bold,
                  this._plainTextStyle);
               blockStyle.Append(settings.BlockStyle);
               if (blockStyle.Length == 0)
               {
                  builder.Append(html);
               }
               else
               {
                  string className = settings.EmbedStyles ? null : styleSheet.AddReusableStyle(BlockClassPrefix, blockStyle);
                  this.AppendStartTag(builder, "span", className, blockStyle);
                  builder.Append(html);
                  builder.Append("</span>");
               }
            }

            // An empty element would have no height, and the blank line would vanish.
            if (empty)
            {
               builder.Append("&nbsp;");
            }
            builder.Append("</div>");
            builder.Append(lineBreak);
         }
         builder.Append("</div>");
         builder.Append(lineBreak);

         if (!settings.EmbedStyles)
         {
            builder.Insert(0, styleSheet.GetHtml(settings.StripLineBreaks));
         }
         return builder.ToString();
      }

      /// <summary>
      /// Returns the colour of the given colour table entry; entry 0 is the automatic colour.
      /// </summary>
      private HtmlColor GetColor(List<HtmlColor> colorTable, int index, HtmlColor automaticColor)
      {
         return (index == 0) ? automaticColor : colorTable[index];
      }

      /// <summary>
      /// Appends a start tag that carries the given style, as an attribute or as a class of the
      /// style sheet; a tag with an empty style carries neither.
      /// </summary>
      private void AppendStartTag(StringBuilder builder, string tagName, string className, HtmlStyle style)
      {
         if (style.Length == 0)
         {
            builder.AppendFormat("<{0}>", tagName);
         }
         else if (this._settings.EmbedStyles)
         {
            builder.AppendFormat("<{0} style=\"{1}\">", tagName, HtmlTools.HtmlEncode(style.ToString()));
         }
         else
         {
            builder.AppendFormat("<{0} class=\"{1}\">", tagName, className);
         }
      }

      /// <summary>
      /// The state that an RTF group keeps to itself.
      /// </summary>
      private struct RtfGroup
      {
         public bool Skip;
         public bool ColorTable;
         public int UnicodeFallback;
      }

      private const string FileClass = "sourceFile";
      private const string LineClass = "sourceLine";
      private const string AlternateLineClass = "sourceAlternateLine";
      private const string LineNumberClass = "sourceLineNumber";
      private const string BlockClassPrefix = "sourceBlock";

      private ICopierSettings _settings;
      private ColorableItemStyle _plainTextStyle;
      private ColorableItemStyle _lineNumberStyle;
   }
}
