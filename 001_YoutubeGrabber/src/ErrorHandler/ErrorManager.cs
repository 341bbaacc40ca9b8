using System.Windows.Forms;

namespace ErrorHandler
{
	/// <summary>
	/// Shows the message of a failure to the user.
	/// </summary>
	public class ErrorManager
	{
		static readonly ErrorManager current = new ErrorManager();

		public static ErrorManager Current
		{
			get { return current; }
		}

		/// <summary>
		/// The details are for a report; this build sends none, whatever sendReport says.
		/// </summary>
		public void HandleError(string details, string message, bool sendReport)
		{
			MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
