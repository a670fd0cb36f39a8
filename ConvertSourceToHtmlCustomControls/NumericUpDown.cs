using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace ConvertSourceToHtmlCustomControls
{
   /// <summary>
   /// A text box for a number, with up and down buttons that change it by a step of 0.01.
   /// </summary>
   public class NumericUpDown : UserControl
   {
      /// <summary>
      /// Identifies the Value dependency property, which binds two-way by default.
      /// </summary>
      public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
         "Value",
         typeof(double),
         typeof(NumericUpDown),
         new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

      /// <summary>
      /// Initializes a new NumericUpDown with its text box and buttons.
      /// </summary>
      public NumericUpDown()
      {
         // The text box writes back on every change, so a typed value counts even when the
         // window saves before the box loses focus.
         TextBox valueTextBox = new TextBox();
         valueTextBox.SetBinding(TextBox.TextProperty, new Binding("Value")
         {
            Source = this,
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
         });

         StackPanel buttons = new StackPanel();
         buttons.Children.Add(this.CreateButton("+", Step));
         buttons.Children.Add(this.CreateButton("-", -Step));

         DockPanel panel = new DockPanel();
         DockPanel.SetDock(buttons, Dock.Right);
         panel.Children.Add(buttons);
         panel.Children.Add(valueTextBox);
         this.Content = panel;
      }

      /// <summary>
      /// Gets or sets the value.
      /// </summary>
      public double Value
      {
         get
         {
            return (double)this.GetValue(ValueProperty);
         }
         set
         {
            this.SetValue(ValueProperty, value);
         }
      }

      /// <summary>
      /// Creates a button that changes the value by the given amount while it is pressed.
      /// </summary>
      private RepeatButton CreateButton(string text, double change)
      {
         RepeatButton button = new RepeatButton();
         button.Content = text;
         button.Padding = new Thickness(4, 0, 4, 0);
         // Rounding to the step keeps sums such as -0.07 + 0.01 from showing binary fractions.
         button.Click += (sender, e) => this.Value = Math.Round(this.Value + change, 2);
         return button;
      }

      private const double Step = 0.01;
   }
}
