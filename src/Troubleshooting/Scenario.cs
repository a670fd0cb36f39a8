using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using ConvertSourceToHtml.Conversion.HtmlCodeElements;

namespace ConvertSourceToHtml.Troubleshooting
{
   /// <summary>
   /// A conversion as it was done, kept to find out later why its HTML came out as it did.
   /// </summary>
   public class Scenario
   {
      /// <summary>
      /// Gets or sets the settings the conversion used.
      /// </summary>
      public Properties.Settings Settings { get; set; }

      /// <summary>
      /// Gets or sets the plain text style the conversion used.
      /// </summary>
      public ColorableItemStyle PlainTextStyle { get; set; }

      /// <summary>
      /// Gets or sets the RTF read from the clipboard.
      /// </summary>
      public string Rtf { get; set; }

      /// <summary>
      /// Gets or sets the HTML made from the RTF.
      /// </summary>
      public string Html { get; set; }

      /// <summary>
      /// Saves the given scenario to a new XML file, named by the time it was taken, in
      /// ConvertSourceToHtml\Scenarios under the user's local application data folder.
      /// </summary>
      /// <param name="scenario">The scenario to save.</param>
      public static void SaveScenario(Scenario scenario)
      {
         Safety.AssertArgumentNotNull("scenario", scenario);

         string folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "ConvertSourceToHtml",
            "Scenarios");
         Directory.CreateDirectory(folder);

         string fileName = Path.Combine(
            folder,
            DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-fff", CultureInfo.InvariantCulture) + ".xml");
         using (FileStream stream = new FileStream(fileName, FileMode.CreateNew))
         {
            new XmlSerializer(typeof(Scenario)).Serialize(stream, scenario);
         }
      }
   }
}
