using System;
using ConvertSourceToHtml.Conversion;
using ConvertSourceToHtml.Conversion.HtmlCodeElements;
using Xunit;

namespace ConvertSourceToHtml.Tests
{
   /// <summary>
   /// Tests of the rules of the HTML code elements, HtmlTools and Safety.
   /// </summary>
   public class HtmlCodeElementsTests
   {
      [Fact]
      public void HtmlColorNamesKnownColoursAndAdjustsWithinRange()
      {
         Assert.Equal("red", new HtmlColor(255, 0, 0).ToString());
         // A colour without a name is written as lowercase hex: 255, 128, 0 gives ff, 80, 00.
         Assert.Equal("#ff8000", new HtmlColor(255, 128, 0).ToString());
         // The expected values move every channel by 25 for +0.1 and by 26 for -0.1, clamped to
         // 0..255: 250 + 25 stops at 255 and 10 - 26 stops at 0.
         Assert.Equal(new HtmlColor(35, 153, 255), HtmlColor.AdjustColor(new HtmlColor(10, 128, 250), 0.1));
         Assert.Equal(new HtmlColor(0, 102, 224), HtmlColor.AdjustColor(new HtmlColor(10, 128, 250), -0.1));
      }

      [Fact]
      public void ColorableItemStyleWritesOnlyWhatDiffersFromItsParent()
      {
         ColorableItemStyle parent = new ColorableItemStyle(new HtmlColor(0, 0, 0), new HtmlColor(255, 255, 255), true);
         ColorableItemStyle same = new ColorableItemStyle(new HtmlColor(0, 0, 0), new HtmlColor(255, 255, 255), true, parent);
         ColorableItemStyle child = new ColorableItemStyle(new HtmlColor(0, 0, 255), new HtmlColor(255, 255, 255), false, parent);
         child.Append("  margin: 0;  ");

         Assert.Equal("color: black; background: white; font-weight: bold;", parent.ToString());
         // same matches its parent in every part, so it writes nothing.
         Assert.Equal(0, same.Length);
         // The child leaves out the background it shares with the parent and writes font-weight:
         // normal to undo the parent's bold. The appended text loses its outer spaces.
         Assert.Equal("color: blue; font-weight: normal; margin: 0;", child.ToString());
      }

      [Fact]
      public void HtmlStyleSheetReusesEqualStylesAndWritesDirectStylesFirst()
      {
         HtmlStyleSheet styleSheet = new HtmlStyleSheet();
         HtmlStyle bold = new HtmlStyle();
         bold.Append("font-weight: bold;");
         HtmlStyle alsoBold = new HtmlStyle();
         alsoBold.Append("font-weight: bold;");
         HtmlStyle italic = new HtmlStyle();
         italic.Append("font-style: italic;");

         Assert.Equal("s1", styleSheet.AddReusableStyle("s", bold));
         Assert.Equal("s2", styleSheet.AddReusableStyle("s", italic));
         // Content equal to an earlier reusable style gives back that style's name, s1, rather
         // than adding s3.
         Assert.Equal("s1", styleSheet.AddReusableStyle("s", alsoBold));
         styleSheet.AddStyle("z", italic);
         // A direct style name may be added only once, so a second AddStyle with "z" throws.
         Assert.Throws<ArgumentException>(() => styleSheet.AddStyle("z", bold));
         // z is written before s1 and s2 even though it was added last. Italic appears under both
         // z and s2 because direct styles are not shared.
         Assert.Equal(
            "<style type=\"text/css\">.z { font-style: italic; }.s1 { font-weight: bold; }.s2 { font-style: italic; }</style>",
            styleSheet.GetHtml(true));
      }

      [Fact]
      public void WhiteSpaceNeverStartsWithOrJoinsRegularSpacesWhereNotAllowed()
      {
         Assert.Equal(" ", HtmlBlock.GetWhiteSpace(true, 1, 4));
         Assert.Equal("&nbsp;", HtmlBlock.GetWhiteSpace(false, 1, 4));
         // With 5 as the second argument the run is four &nbsp; and one closing space, so no two
         // regular spaces meet. With 3 and 1 it is two &nbsp; and one space.
         Assert.Equal("&nbsp;&nbsp;&nbsp;&nbsp; ", HtmlBlock.GetWhiteSpace(true, 5, 4));
         Assert.Equal("&nbsp;&nbsp; ", HtmlBlock.GetWhiteSpace(true, 3, 1));
         // An empty HtmlBlock throws instead of writing HTML.
         Assert.Throws<InvalidOperationException>(() => new HtmlBlock().GetHtml(true, 1, 4));
      }

      [Fact]
      public void HtmlEncodeWritesEntitiesReferencesAndQuestionMarks()
      {
         // Markup characters become named entities, é becomes the numeric reference &#233; and the
         // tab is written as a question mark.
         Assert.Equal("&lt;a &amp; &quot;b&quot;&gt;&#233;?", HtmlTools.HtmlEncode("<a & \"b\">\u00e9\t"));
      }

      [Fact]
      public void SafetyThrowsForNullArgumentsAndFalseConstraints()
      {
         ArgumentNullException exception = Assert.Throws<ArgumentNullException>(() => Safety.AssertArgumentNotNull("rtf", null));
         Assert.Equal("rtf", exception.ParamName);
         Assert.Throws<InvalidOperationException>(() => Safety.AssertIsTrue(false, "broken"));
         Safety.AssertIsTrue(true, "kept");
      }

      [WindowsFact]
      public void ColorableItemStyleTakesTheColoursOfAnEditorsColorableItem()
      {
         // 0x0000FF holds 255 in the low byte, which is red in an OLE colour, so the style reads
         // color: red.
         ColorableItemStyle style = new ColorableItemStyle(new ColorableItem { Foreground = 0x0000FF, Background = 0xFFFFFF, Bold = true });

         Assert.Equal("color: red; background: white; font-weight: bold;", style.ToString());
      }

      /// <summary>
      /// A colorable item as the editor hands it over; OLE colours hold red in the low byte.
      /// </summary>
      private class ColorableItem : EnvDTE.ColorableItems
      {
         public string Name
         {
            get { return "Keyword"; }
         }

         public uint Foreground { get; set; }

         public uint Background { get; set; }

         public bool Bold { get; set; }
      }

      /// <summary>
      /// A test that needs Windows' oleaut32 and is skipped elsewhere.
      /// </summary>
      private sealed class WindowsFactAttribute : FactAttribute
      {
         public WindowsFactAttribute()
         {
            // Setting Skip makes xUnit report the test as skipped instead of running it.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
               this.Skip = "OleTranslateColor is in Windows' oleaut32.";
            }
         }
      }
   }
}
