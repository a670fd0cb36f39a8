/*
 * Saves a scenario with a set font list, tab size, plain-text style, RTF and HTML. It then finds
 * the one file this added under the local application data Scenarios folder and checks the XML in
 * that file.
 */
using System;
using System.IO;
using System.Linq;
using ConvertSourceToHtml.Conversion.HtmlCodeElements;
using ConvertSourceToHtml.Properties;
using ConvertSourceToHtml.Troubleshooting;
using Xunit;

namespace ConvertSourceToHtml.Tests
{
   /// <summary>
   /// Tests of the troubleshooting scenarios.
   /// </summary>
   public class ScenarioTests
   {
      [Fact]
      public void SaveScenarioWritesSettingsStyleRtfAndHtmlToANewFile()
      {
         string folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "ConvertSourceToHtml",
            "Scenarios");
         // Files already in the folder are noted so the new one can be told apart, and Single can
         // check that exactly one was added.
         string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
         Settings settings = new Settings();
         settings.FontList = "Consolas";
         settings.TabSize = 3;

         Scenario.SaveScenario(new Scenario
         {
            Settings = settings,
            PlainTextStyle = new ColorableItemStyle(new HtmlColor(1, 2, 3), new HtmlColor(250, 251, 252), false),
            Rtf = "{\\rtf1 x}",
            Html = "<div>x &amp; y</div>"
         });

         string file = Directory.GetFiles(folder).Except(before).Single();
         string xml = File.ReadAllText(file);
         Assert.Contains("<FontList>Consolas</FontList>", xml);
         Assert.Contains("<TabSize>3</TabSize>", xml);
         // EmbedStyles is not set by this test, yet it is saved as True.
         Assert.Contains("<EmbedStyles>True</EmbedStyles>", xml);
         // RedLevel 250 comes from the background and BlueLevel 3 from the foreground, so both
         // colours are written.
         Assert.Contains("<RedLevel>250</RedLevel>", xml);
         Assert.Contains("<BlueLevel>3</BlueLevel>", xml);
         Assert.Contains("<Rtf>{\\rtf1 x}</Rtf>", xml);
         // The HTML is escaped as XML text, so its own &amp; becomes &amp;amp;.
         Assert.Contains("<Html>&lt;div&gt;x &amp;amp; y&lt;/div&gt;</Html>", xml);
         File.Delete(file);
      }
   }
}
