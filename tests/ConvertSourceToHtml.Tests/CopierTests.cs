/*
 * Drives Copier.CopyAsHtml with small RTF strings and compares its whole output with an expected
 * string, using different Settings in each test. The tests cover embedded styles with line
 * numbers, style sheet classes with alternating lines, removed indentation, and Unicode, code page
 * and highlight handling. CreateCopier builds the two styles from the settings and is also used by
 * ClipboardTests. The expected strings depend on the Settings defaults they show, such as the
 * font, the padding and the teal line numbers.
 */
using ConvertSourceToHtml.Conversion;
using ConvertSourceToHtml.Conversion.HtmlCodeElements;
using ConvertSourceToHtml.Properties;
using Xunit;

namespace ConvertSourceToHtml.Tests
{
   /// <summary>
   /// Tests of the RTF to HTML conversion through Copier.
   /// </summary>
   public class CopierTests
   {
      /// <summary>
      /// Two lines of code as an editor copies them: a font table, a colour table, colours, bold, a
      /// tab, a group and escaped characters.
      /// </summary>
      internal const string Rtf =
         "{\\rtf1\\ansi\\ansicpg1252{\\fonttbl{\\f0 Consolas;}}{\\*\\generator Riched20;}\r\n" +
         "{\\colortbl ;\\red0\\green0\\blue255;\\red163\\green21\\blue21;}\r\n" +
         "\\f0\\fs20\\cf1 if\\cf0  (a < b) \\{\\par\r\n" +
         "\\tab\\b x\\b0  = \\cf2 \"caf\\'e9\\u8364?\"\\cf0 ; {\\b \\}}}";

      /// <summary>
      /// Makes a Copier with the plain text and line number styles made as MainWindow.Convert
      /// makes them.
      /// </summary>
      internal static Copier CreateCopier(Settings settings)
      {
         // Black text on the settings' background, not bold; the block styles are built against
         // this style.
         ColorableItemStyle plainTextStyle = new ColorableItemStyle(
            new HtmlColor(0, 0, 0),
            new HtmlColor(settings.BackgroundColorR, settings.BackgroundColorG, settings.BackgroundColorB),
            false);
         // With plainTextStyle as its base, the expected HTML shows the line numbers as color:
         // teal alone, without a background.
         ColorableItemStyle lineNumberStyle = new ColorableItemStyle(
            new HtmlColor(settings.LineNumberColorR, settings.LineNumberColorG, settings.LineNumberColorB),
            new HtmlColor(settings.BackgroundColorR, settings.BackgroundColorG, settings.BackgroundColorB),
            false,
            plainTextStyle);
         lineNumberStyle.Append(settings.LineNumberStyle);
         return new Copier(settings, plainTextStyle, lineNumberStyle);
      }

      [Fact]
      public void CopyAsHtmlWritesColoursBoldLineNumbersSpacingAndEncoding()
      {
         Settings settings = new Settings();
         // Two lines numbered from 9 end at 10, so numberWidth is (9 + 2 - 1).ToString().Length =
         // 2 and 9 is padded to &nbsp;9.
         settings.NumberLinesFrom = 9;

         string html = CreateCopier(settings).CopyAsHtml(Rtf);

         Assert.Equal(
            "<div style=\"color: black; background: white; font-family: Courier New; font-size: 10pt; padding: 8\">\r\n" +
            "<div><span style=\"color: teal;\">&nbsp;9&nbsp;</span><span style=\"color: blue;\">if</span> (a &lt; b) {</div>\r\n" +
            "<div><span style=\"color: teal;\">10&nbsp;</span>&nbsp;&nbsp;&nbsp; <span style=\"font-weight: bold;\">x</span> = " +
            "<span style=\"color: #a31515;\">&quot;caf&#233;&#8364;&quot;</span>; <span style=\"font-weight: bold;\">}</span></div>\r\n" +
            "</div>\r\n",
            html);
      }

      [Fact]
      public void CopyAsHtmlWithStyleSheetPutsStylesInClassesAndAlternatesLineBackgrounds()
      {
         Settings settings = new Settings();
         settings.EmbedStyles = false;
         settings.StripLineBreaks = true;
         settings.AlternateBackgroundColors = true;
         settings.NumberLines = false;
         settings.WrapWords = false;
         settings.LineStyle = "margin: 0;";
         settings.BlockStyle = "font-style: italic;";

         string html = CreateCopier(settings).CopyAsHtml("{\\rtf1{\\colortbl;\\red255\\green0\\blue0;}\\cf1 a\\cf0 b\\cf1 c\\par d}");

         // Blocks a and c share sourceBlock1 because their styles are equal, and b carries only
         // the block style. The second line uses sourceAlternateLine, whose background is white
         // adjusted to #ededed, and d keeps the red carried over \par.
         Assert.Equal(
            "<style type=\"text/css\">" +
            ".sourceAlternateLine { background: #ededed; margin: 0; }" +
            ".sourceFile { color: black; background: white; font-family: Courier New; font-size: 10pt; white-space: nowrap; padding: 8 }" +
            ".sourceLine { margin: 0; }" +
            ".sourceBlock1 { color: red; font-style: italic; }" +
            ".sourceBlock2 { font-style: italic; }" +
            "</style>" +
            "<div class=\"sourceFile\">" +
            "<div class=\"sourceLine\"><span class=\"sourceBlock1\">a</span><span class=\"sourceBlock2\">b</span><span class=\"sourceBlock1\">c</span></div>" +
            "<div class=\"sourceAlternateLine\"><span class=\"sourceBlock1\">d</span></div>" +
            "</div>",
            html);
      }

      [Fact]
      public void CopyAsHtmlRemovesIndentationAndKeepsRegularSpacesApart()
      {
         Settings settings = new Settings();
         settings.NumberLines = false;
         settings.RemoveIndentation = true;

         // Six and five spaces of indentation (a control word takes the space after it), an empty
         // line that does not count, single spaces on both sides of a colour change, and the colour
         // carried to the next lines.
         string html = CreateCopier(settings).CopyAsHtml(
            "{\\rtf1{\\colortbl;\\red255\\green0\\blue0;}      a \\cf1  b\\par\\par      c}");

         Assert.Equal(
            "<div style=\"color: black; background: white; font-family: Courier New; font-size: 10pt; padding: 8\">\r\n" +
            "<div>&nbsp;a <span style=\"color: red;\">&nbsp;b</span></div>\r\n" +
            "<div>&nbsp;</div>\r\n" +
            "<div><span style=\"color: red;\">c</span></div>\r\n" +
            "</div>\r\n",
            html);
      }

      [Fact]
      public void CopyAsHtmlReadsUnicodeCodePagesHighlightsPlainAndLineBreaks()
      {
         Settings settings = new Settings();
         settings.NumberLines = false;
         settings.StripLineBreaks = true;

         // \uc2 takes two fallback characters, \uc0 none; code page 1251 makes \'e4 a Cyrillic de.
         string html = CreateCopier(settings).CopyAsHtml(
            "{\\rtf1\\ansicpg1251{\\colortbl;\\red0\\green128\\blue0;}{\\uc2\\u-3913??x}\\uc0\\u8364\\'e4" +
            "\\highlight1\\b\\~\\\\\\line\\plain z}");

         Assert.Equal(
            "<div style=\"color: black; background: white; font-family: Courier New; font-size: 10pt; padding: 8\">" +
            "<div>&#61623;x&#8364;&#1076;<span style=\"background: green; font-weight: bold;\">&#160;\\</span></div>" +
            "<div>z</div>" +
            "</div>",
            html);
      }
   }
}
