using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ClipExtractor.Shared.Utilities
{
	/// <summary>
	/// Reads the address shown in the active Internet Explorer window through the shell's window
	/// list.
	/// </summary>
	public class IEutilities
	{
		[DllImport("user32.dll")]
		static extern IntPtr GetForegroundWindow();

		/// <summary>
		/// "" when no Internet Explorer window is active, or there is no shell to ask.
		/// </summary>
		public static string GetActiveIEUrl()
		{
			try
			{
				Type shellType = Type.GetTypeFromProgID("Shell.Application");
				if (shellType == null)
				{
					return "";
				}
				object shell = Activator.CreateInstance(shellType);
				IEnumerable windows = (IEnumerable)shellType.InvokeMember("Windows", BindingFlags.InvokeMethod, null, shell, null);
				IntPtr foreground = GetForegroundWindow();
				foreach (object window in windows)
				{
					Type windowType = window.GetType();
					string fullName = (string)windowType.InvokeMember("FullName", BindingFlags.GetProperty, null, window, null);
					long hwnd = Convert.ToInt64(windowType.InvokeMember("HWND", BindingFlags.GetProperty, null, window, null));
					if (fullName != null && fullName.ToLower().EndsWith("iexplore.exe") && hwnd == foreground.ToInt64())
					{
						return (string)windowType.InvokeMember("LocationURL", BindingFlags.GetProperty, null, window, null);
					}
				}
			}
			catch (NotImplementedException)
			{
				// No COM here, so no Internet Explorer either.
			}
			catch (COMException)
			{
			}
			return "";
		}
	}
}
