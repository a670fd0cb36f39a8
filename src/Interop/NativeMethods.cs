using System;
using System.Runtime.InteropServices;

namespace ConvertSourceToHtml.Interop
{
	/// <summary>
	/// Declarations of the Windows functions the program calls.
	/// </summary>
	internal static class NativeMethods
	{
		/// <summary>
		/// Translates an OLE color to an RGB color.
		/// </summary>
		/// <param name="oleColor">The OLE color.</param>
		/// <param name="palette">The palette handle, 0 for the default palette.</param>
		/// <param name="rgb">Receives the RGB color.</param>
		/// <returns>The HRESULT, 0 on success.</returns>
		[DllImport("oleaut32.dll")]
		internal static extern uint OleTranslateColor(uint oleColor, int palette, ref uint rgb);

		/// <summary>
		/// Brings the specified window to the foreground.
		/// </summary>
		/// <param name="windowHandle">The window handle.</param>
		/// <returns><see langword="true"/> if the window was brought to the foreground; otherwise <see langword="false"/>.</returns>
		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool SetForegroundWindow(IntPtr windowHandle);
	}
}
