/*
 * Turns RTF on the clipboard into HTML and writes it back, inside a borderless window that is
 * dragged by any press, with small buttons to minimize, close or swap to a settings window.
 * Convert reads RTF through ClipboardRtfReader, builds plain-text and line-number styles from the
 * saved settings, and hands them with the settings to a Copier. It may save a Scenario, then
 * passes the HTML to ClipboardHtmlWriter.Write, which reports whether the write worked. A failed
 * read or write shows an error box, and a failed read ends the conversion.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ConvertSourceToHtml.ClipboardUtilities;
using ConvertSourceToHtml.Conversion;
using ConvertSourceToHtml.Conversion.HtmlCodeElements;
using ConvertSourceToHtml.Troubleshooting;

namespace ConvertSourceToHtml
{
	public partial class MainWindow : Window
	{
		public MainWindow()
		{
			this.InitializeComponent();
		}

		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.DragMove();
		}

		private void minimizeButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Marking the press handled keeps it from reaching Window_MouseLeftButtonDown, so
			// pressing a button does not start DragMove; the button acts on release instead.
			e.Handled = true;
		}

		private void closeButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void settingsWindow_Closed(object sender, EventArgs e)
		{
			// The main window was hidden when the settings window opened, so it has to be shown
			// again here.
			this.Show();

			// Bring the main window back into focus.
			this.Focus();
		}

		private void minimizeButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			this.WindowState = System.Windows.WindowState.Minimized;
		}

		private void closeButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			this.Close();
		}

		private void settingsButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			SettingsWindow settingsWindow = new SettingsWindow();
			settingsWindow.Owner = this;
			settingsWindow.Closed += new EventHandler(this.settingsWindow_Closed);
			// The main window stays hidden until settingsWindow_Closed, wired just above, shows it
			// again.
			this.Hide();
			settingsWindow.Show();
		}

		private void Convert()
		{
			string rtf;

			// Get the Rtf.
			if (!ClipboardRtfReader.Read(out rtf))
			{
				MessageBox.Show(
					"Could not read from the clipboard.  Another application may have the clipboard locked.",
					"Error",
					MessageBoxButton.OK,
					MessageBoxImage.Error);
				return;
			}

			// A successful read can still give null, which means the clipboard was readable but
			// held no RTF.
			if (rtf == null)
			{
				MessageBox.Show("There is no RTF data on the clipboard.",
					"Error",
					MessageBoxButton.OK,
					MessageBoxImage.Error);
				return;
			}

			// Create the main settings object.
			Properties.Settings settings = Properties.Settings.Default;

			// Set the plain text color.
			HtmlColor plainTextColor = new HtmlColor(
				0,
				0,
				0);

			// Set the background color.
			HtmlColor backgroundColor = new HtmlColor(
				settings.BackgroundColorR,
				settings.BackgroundColorG,
				settings.BackgroundColorB);

			// Create the PlainTextStyle object.
			ColorableItemStyle plainTextStyle = new ColorableItemStyle(
				plainTextColor,
				backgroundColor,
				false);

			// Set the line number color.
			HtmlColor lineNumberColor = new HtmlColor(
				settings.LineNumberColorR,
				settings.LineNumberColorG,
				settings.LineNumberColorB);

			// Create the LineNumberStyle object.
			ColorableItemStyle lineNumberStyle = new ColorableItemStyle(
				lineNumberColor,
				new HtmlColor(
					settings.BackgroundColorR,
					settings.BackgroundColorG,
					settings.BackgroundColorB),
				false,
				plainTextStyle);
			lineNumberStyle.Append(settings.LineNumberStyle);

			// Convert to HTML
			Copier copier = new Copier(settings, plainTextStyle, lineNumberStyle);
			string html = copier.CopyAsHtml(rtf);

			// The scenario is saved before the clipboard write, so it is kept even when the write
			// below fails.
			if (settings.SaveScenarios)
			{
				Scenario scenario = new Scenario()
				{
					Settings = settings,
					PlainTextStyle = plainTextStyle,
					Rtf = rtf,
					Html = html
				};

				Scenario.SaveScenario(scenario);
			}

			// Write to the clipboard.
			if (!ClipboardHtmlWriter.Write(html, settings.RestartVirtualMachineAdditions))
			{
				// Reached only after ClipboardHtmlWriter.Write has run its own retries and still
				// failed.
				MessageBox.Show(
					"Could not write to the clipboard. Another application may have the clipboard locked.",
					"Error",
					MessageBoxButton.OK,
					MessageBoxImage.Error);
			}
		}

		private void convertButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			this.Convert();
		}
	}
}
