using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ConvertSourceToHtml.Interop;

namespace ConvertSourceToHtml.ClipboardUtilities
{
	/// <summary>
	/// Static methods to write HTML data to the clipboard.
	/// </summary>
	public static class ClipboardHtmlWriter
	{
		/// <summary>
		/// Represents the state of the Write method among threads.
		/// </summary>
		private class ClipboardHtmlWriterState
		{
			public string Html { get; set; }
			public bool RestartVirtualMachineAdditions { get; set; }
			public bool Successful { get; set; }
		}

		/// <summary>
		/// Writes HTML data to the clipboard as text and in the HTML format.
		/// </summary>
		/// <param name="html">The HTML to write.</param>
		/// <param name="restartVirtualMachineAdditions">Whether to restart the Virtual Machine additions service on an error.</param>
		/// <returns><see langword="true"/> if the data was successfully written to the clipboard; otherwise <see langword="false"/>.</returns>
		public static bool Write(string html, bool restartVirtualMachineAdditions)
		{
			ClipboardHtmlWriterState state = new ClipboardHtmlWriterState
			{
				Html = html,
				RestartVirtualMachineAdditions = restartVirtualMachineAdditions,
			};

			// Clipboard data must be set from a single-threaded apartment, so the write runs on a
			// new STA thread and the caller blocks until it ends.
			Thread thread = new Thread(ClipboardHtmlWriter.Write);
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start(state);
			thread.Join();

			return state.Successful;
		}

		/// <summary>
		/// Writes data to the clipboard from a thread.
		/// Finishes synchornously to give time for data to be read before thread ends, 
		/// since Clipboard data must be set from a single-threaded apartment.
		/// </summary>
		/// <param name="obj">An object that is the state holding the html data to write.</param>
		private static void Write(object obj)
		{
			ClipboardHtmlWriterState state = (ClipboardHtmlWriterState)obj;
			// Successful becomes true only after SetDataObject returns without throwing.
			state.Successful = false;

			DataObject dataObject = new DataObject();
			dataObject.SetData(DataFormats.Text, true, state.Html);
			dataObject.SetData(DataFormats.Html, true, Encode(state.Html));

			try
			{
				// Passing true keeps the data on the clipboard after this thread exits.
				Clipboard.SetDataObject(dataObject, true);
				state.Successful = true;
			}
			catch (ExternalException)
			{
				if (state.RestartVirtualMachineAdditions)
				{
					// Sometimes the Virtual Machine Additions service can get in an unstable state and cause this problem.
					// To work around that, Kill the service and restart it.
					foreach (Process process in Process.GetProcessesByName("vmusrvc"))
					{
						// The executable path is read before Kill, since it is needed to start the
						// process again.
						string fileName = process.MainModule.FileName;

						process.Kill();

						ProcessStartInfo psi = new ProcessStartInfo(fileName);
						psi.CreateNoWindow = true;
						psi.WindowStyle = ProcessWindowStyle.Hidden;
						Process newProcess = Process.Start(psi);

						// Waiting for input idle gives the restarted process time to start before
						// the retries.
						newProcess.WaitForInputIdle();
					}

					// Restarting the service can take the foreground away, so bring this application back to the front.
					NativeMethods.SetForegroundWindow(Process.GetCurrentProcess().MainWindowHandle);
				}

				// Retry setting the data a few times.
				for (int i = 0; i < 4; ++i)
				{
					try
					{
						// Each of the four attempts itself retries 5 times with a 100 ms delay.
						Clipboard.SetDataObject(dataObject, true, 5, 100);
						state.Successful = true;
						break;
					}
					catch (ExternalException)
					{
						// Keep trying.
					}
				}
			}
		}

		private static string Encode(string html)
		{
			StringBuilder result = new StringBuilder();

			// The clipboard HTML format needs a header of byte offsets; fixed-width ten-character
			// placeholders keep every offset valid after replacement.
			result.Append("Version:0.9\r\n");
			result.Append("StartHTML:aaaaaaaaaa\r\n");
			result.Append("EndHTML:bbbbbbbbbb\r\n");
			result.Append("StartFragment:cccccccccc\r\n");
			result.Append("EndFragment:dddddddddd\r\n");

			// No separate HTML wrapper is written, so the HTML start and fragment start are the
			// same offset, as are the two ends.
			int startHtml = result.Length;

			int startFragment = result.Length;
			result.Append("<!--StartFragment-->\r\n");
			result.Append(html);
			result.Append("<!--EndFragment-->\r\n");
			int endFragment = result.Length;

			int endHtml = result.Length;

			// Replacements are limited to the header, so matching text in the HTML cannot be
			// altered. Offsets are character counts, equal to bytes only for ASCII content.
			result.Replace(
				"aaaaaaaaaa",
				startHtml.ToString("0000000000", CultureInfo.InvariantCulture),
				0,
				startHtml);

			result.Replace(
				"bbbbbbbbbb",
				endHtml.ToString("0000000000", CultureInfo.InvariantCulture),
				0,
				startHtml);

			result.Replace(
				"cccccccccc",
				startFragment.ToString("0000000000", CultureInfo.InvariantCulture),
				0,
				startHtml);

			result.Replace(
				"dddddddddd",
				endFragment.ToString("0000000000", CultureInfo.InvariantCulture),
				0,
				startHtml);

			return result.ToString();
		}
	}
}
