/*
 * Runs a settings dialog whose controls are bound to Settings.Default. Saving starts from the save
 * button or the Return key. ValidateFormData colors each checked box white or yellow. Only if
 * everything passes does SaveSettings push each control's value to its binding source, persist the
 * settings and close the window. Cancel and Escape close the window without pushing anything.
 * Dragging the background moves the window.
 */
using ConvertSourceToHtml.Properties;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ConvertSourceToHtml
{
   /// <summary>
   /// Interaktionslogik für SettingsWindow.xaml
   /// </summary>
   public partial class SettingsWindow : Window
   {
      #region Public constructors

      public SettingsWindow()
      {
         InitializeComponent();
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Checks every field even after one fails, so all bad boxes get highlighted at once. The
      /// numbering start and the line-number color are checked only while numbering is on.
      /// </summary>
      private bool ValidateFormData()
      {
         int result;
         int size;
         bool valid = true;

         // Validate number lines settings
         if (numberLinesCheckBox.IsChecked.Value)
         {
            var numberValid = Int32.TryParse(this.numberingStartTextBox.Text, out result);
            // Example: "0", "-3" or "abc" are rejected, while "1" is accepted.
            if (!numberValid || (result < 1))
            {
               valid = false;
               this.numberingStartTextBox.Background = this._invalidBrush;
            }
            else
            {
               this.numberingStartTextBox.Background = this._validBrush;
            }
         }

         // Validate font size
         var fontSizeValid = Int32.TryParse(this.fontSizeTextBox.Text, out size);
         // Same rule as the numbering start: a whole number of at least 1.
         if (!fontSizeValid || (size < 1))
         {
            valid = false;
            this.fontSizeTextBox.Background = this._invalidBrush;
         }
         else
         {
            this.fontSizeTextBox.Background = this._validBrush;
         }

         // Validate background color
         valid &= ValidateColorComponent(this.backgroundColorRTextBox);
         // The &= operator, unlike &&, still runs every check, so each box is recolored even after
         // an earlier one failed.
         valid &= ValidateColorComponent(this.backgroundColorGTextBox);
         valid &= ValidateColorComponent(this.backgroundColorBTextBox);

         // Validate line number color
         if (this.numberLinesCheckBox.IsChecked.Value)
         {
            valid &= ValidateColorComponent(this.lineNumberColorRTextBox);
            valid &= ValidateColorComponent(this.lineNumberColorGTextBox);
            valid &= ValidateColorComponent(this.lineNumberColorBTextBox);
         }
         return valid;
      }

      private bool ValidateColorComponent(TextBox componentTextBox)
      {
         byte result;
         var valueIsValid = Byte.TryParse(componentTextBox.Text, out result);
         // Byte.TryParse fails for text outside 0 to 255, such as "256" or "-1", so that input
         // ends in the invalid branch.
         if ((valueIsValid) &&
            (result >= 0) &&
            (result <= 255)
           )
         {
            componentTextBox.Background = _validBrush;
            return true;
         }
         else
         {
            componentTextBox.Background = _invalidBrush;
            return false;
         }
      }

      /// <summary>
      /// Values are pushed only for options that are enabled, so the stored numbering and color
      /// values stay unchanged while their options are off. Save runs last so that every pushed
      /// value is persisted.
      /// </summary>
      private void SaveSettings()
      {
         UpdateBindingSource(this.numberLinesCheckBox, CheckBox.IsCheckedProperty);
         if (this.numberLinesCheckBox.IsChecked.Value)
         {
            UpdateBindingSource(this.numberingStartTextBox, TextBox.TextProperty);
         }
         UpdateBindingSource(this.fontFamilyTextBox, TextBox.TextProperty);
         UpdateBindingSource(this.fontSizeTextBox, TextBox.TextProperty);
         UpdateBindingSource(this.backgroundColorRTextBox, TextBox.TextProperty);
         UpdateBindingSource(this.backgroundColorGTextBox, TextBox.TextProperty);
         UpdateBindingSource(this.backgroundColorBTextBox, TextBox.TextProperty);
         if (this.numberLinesCheckBox.IsChecked.Value)
         {
            UpdateBindingSource(this.lineNumberColorRTextBox, TextBox.TextProperty);
            UpdateBindingSource(this.lineNumberColorGTextBox, TextBox.TextProperty);
            UpdateBindingSource(this.lineNumberColorBTextBox, TextBox.TextProperty);
         }
         UpdateBindingSource(this.alternateBackgroundCheckBox, CheckBox.IsCheckedProperty);
         if (this.alternateBackgroundCheckBox.IsChecked.Value)
         {
            UpdateBindingSource(this.variationPercentageNumericUpDown, ConvertSourceToHtmlCustomControls.NumericUpDown.ValueProperty);
         }
         Settings.Default.Save();              
      }

      private void UpdateBindingSource(FrameworkElement element, DependencyProperty property)
      {
         // The element must have a binding on the given property, or there is no expression to
         // update.
         element.GetBindingExpression(property).UpdateSource();
      }

      private void saveButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
      {
         if (ValidateFormData())
         {
            SaveSettings();
            this.Close();
         }
      }

      private void cancelButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
      {
         this.Close();
      }

      private void Window_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.Key == Key.Return)
         {
            // Null sender and arguments are passed, which is possible because the save handler
            // never reads them.
            saveButton_MouseLeftButtonUp(null, null);
         }
         else if (e.Key == Key.Escape)
         {
            this.cancelButton_MouseLeftButtonUp(null, null);
         }
      }

      private void windowBackground_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
      {
         // The event's Source is the element the press started on, so clicks on child controls
         // don't start a drag.
         if (e.Source == this.windowBackground)
            this.DragMove();
      }

      #endregion

      #region Private fields

      /// <summary>
      /// Highlight colors that ValidateFormData and ValidateColorComponent assign to valid and
      /// invalid boxes.
      /// </summary>
      private Brush _validBrush = Brushes.White;
      private Brush _invalidBrush = Brushes.Yellow;

      #endregion
   }
}
