using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace ConvertSourceToHtml.ClipboardUtilities
{
	/// <summary>
	/// Static methods to read RTF data from the clipboard.
	/// </summary>
	public static class ClipboardRtfReader
	{
		/// <summary>
		/// Represents the state of the Read method among threads.
		/// </summary>
		private class ClipboardRtfReaderState
		{
			public string Rtf { get; set; }
			public bool Successful { get; set; }
		}

		/// <summary>
		/// Reads RTF data from the clipboard.
		/// </summary>
		/// <param name="rtf">Receives the RTF, or <see langword="null"/> if the clipboard holds no RTF.</param>
		/// <returns><see langword="true"/> if the clipboard could be read; otherwise <see langword="false"/>.</returns>
		public static bool Read(out string rtf)
		{
			ClipboardRtfReaderState state = new ClipboardRtfReaderState();

			// Clipboard data must be read from a single-threaded apartment, so the read runs on a
			// new STA thread and the caller blocks until it ends.
			Thread thread = new Thread(ClipboardRtfReader.Read);
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start(state);
			thread.Join();

			rtf = state.Rtf;
			return state.Successful;
		}

		/// <summary>
		/// Reads data from the clipboard from a thread.
		/// </summary>
		/// <param name="obj">An object that is the state receiving the RTF data.</param>
		private static void Read(object obj)
		{
			ClipboardRtfReaderState state = (ClipboardRtfReaderState)obj;

			try
			{
				// GetData gives null when the clipboard holds no RTF.
				state.Rtf = Clipboard.GetData(DataFormats.Rtf) as string;
				state.Successful = true;
			}
			catch (ExternalException)
			{
				// Another application has the clipboard locked.
			}
		}
	}
}
