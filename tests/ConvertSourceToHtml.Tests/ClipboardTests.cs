/*
 * Round-trips a conversion through the system clipboard. RTF is put there and read back by
 * ClipboardRtfReader, turned into HTML by a Copier from CopierTests.CreateCopier, and written by
 * ClipboardHtmlWriter. The result is then checked as plain text and in the HTML clipboard format.
 * Each direct clipboard call in these tests goes through OnStaThread, because the clipboard needs
 * an STA thread.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ConvertSourceToHtml.ClipboardUtilities;
using ConvertSourceToHtml.Properties;
using Xunit;

namespace ConvertSourceToHtml.Tests
{
   /// <summary>
   /// Tests of the clipboard reads and writes; one class, so they never run at the same time.
   /// </summary>
   public class ClipboardTests
   {
      [Fact]
      public void ConvertReadsRtfAndWritesHtmlAsTextAndInTheHtmlFormat()
      {
         // The true result only gives the delegate the Func<T> shape that OnStaThread takes.
         OnStaThread(() =>
         {
            Clipboard.SetText(CopierTests.Rtf, TextDataFormat.Rtf);
            return true;
         });

         string rtf;
         Assert.True(ClipboardRtfReader.Read(out rtf));
         Assert.Equal(CopierTests.Rtf, rtf);

         string html = CopierTests.CreateCopier(new Settings()).CopyAsHtml(rtf);
         Assert.True(ClipboardHtmlWriter.Write(html, false));

         Assert.Equal(html, OnStaThread(() => Clipboard.GetText()));
         string htmlFormat = OnStaThread(() => (string)Clipboard.GetData(DataFormats.Html));
         Assert.StartsWith("Version:0.9\r\n", htmlFormat);
         // The test expects StartHTML and EndHTML to equal the fragment offsets, so the HTML part
         // holds only the marked fragment. It also expects EndFragment to equal the whole length,
         // so nothing follows the fragment.
         int startFragment = ReadOffset(htmlFormat, "StartFragment");
         int endFragment = ReadOffset(htmlFormat, "EndFragment");
         Assert.Equal(startFragment, ReadOffset(htmlFormat, "StartHTML"));
         Assert.Equal(endFragment, ReadOffset(htmlFormat, "EndHTML"));
         Assert.Equal(htmlFormat.Length, endFragment);
         Assert.Equal(
            "<!--StartFragment-->\r\n" + html + "<!--EndFragment-->\r\n",
            htmlFormat.Substring(startFragment, endFragment - startFragment));
      }

      [Fact]
      public void ReadGivesNullWhenTheClipboardHoldsNoRtf()
      {
         // The test relies on the HTML write leaving no RTF on the clipboard, so Read still
         // succeeds but gives null.
         Assert.True(ClipboardHtmlWriter.Write("<b>text</b>", false));

         string rtf;
         Assert.True(ClipboardRtfReader.Read(out rtf));
         Assert.Null(rtf);
      }

      private static int ReadOffset(string htmlFormat, string name)
      {
         // Each offset must be exactly ten digits followed by CRLF, and the assertion message
         // names the header that is missing.
         Match match = Regex.Match(htmlFormat, name + ":(\\d{10})\r\n");
         Assert.True(match.Success, name);
         return Int32.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
      }

      private static T OnStaThread<T>(Func<T> action)
      {
         T result = default(T);
         // The lambda stores the result into the captured local, which is read only after Join
         // returns.
         Thread thread = new Thread(() => result = action());
         thread.SetApartmentState(ApartmentState.STA);
         thread.Start();
         thread.Join();
         return result;
      }
   }
}
