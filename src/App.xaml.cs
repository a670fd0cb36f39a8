/*
 * Marks left-button presses as handled wherever this handler is attached, so the routed event
 * stops there and reaches no parent handlers.
 */
using System.Windows;
using System.Windows.Input;

namespace ConvertSourceToHtml
{
   /// <summary>
   /// Interaktionslogik für "App.xaml"
   /// </summary>
   public partial class App : Application
   {
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
      private void stylishButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
      {
         e.Handled = true;
      }
   }
}
