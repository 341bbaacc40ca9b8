/*
 * Asks for one line of text in a modal dialog and returns whether it closed through OK, along with
 * the text. Show builds the dialog, runs it with ShowDialog and reads the box before the form is
 * disposed. Clicking OK first runs the optional validator, and the dialog closes with OK only when
 * the validator leaves Cancel false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClipExtractor.Business.Controls.InputBox
{
	/// <summary>
	/// The validator gets the typed text in e.Text and refuses it by setting Cancel and Message.
	/// </summary>
	public delegate void InputBoxValidatingHandler(object sender, InputBoxValidatingArgs e);

	public class InputBoxValidatingArgs : EventArgs
	{
		public string Text;
		/// <summary>
		/// True keeps the dialog open, and Message is then shown in red under the box.
		/// </summary>
		public bool Cancel;
		public string Message;
	}

	public class InputBoxResult
	{
		/// <summary>
		/// True only when a passing OK closed the dialog; Text holds the box's content either way,
		/// so a cancelled dialog still returns what was typed.
		/// </summary>
		public bool OK;
		public string Text;
	}

	/// <summary>
	/// A modal dialog asking for one line of text. While the validating handler sets Cancel, OK
	/// keeps the dialog open and shows the handler's Message.
	/// </summary>
	public class InputBox : Form
	{
		Label labelPrompt = new Label();
		TextBox textBoxText = new TextBox();
		Label labelMessage = new Label();
		Button buttonOK = new Button();
		Button buttonCancel = new Button();
		/// <summary>
		/// Null means every OK is accepted.
		/// </summary>
		InputBoxValidatingHandler validator;

		InputBox(string prompt, string title, string defaultText, InputBoxValidatingHandler validator)
		{
			this.validator = validator;
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 110);

			labelPrompt.Text = prompt;
			labelPrompt.SetBounds(10, 3, 280, 28);
			textBoxText.Name = "textBoxText";
			textBoxText.Text = defaultText;
			textBoxText.SetBounds(10, 32, 280, 20);
			labelMessage.Name = "labelMessage";
			labelMessage.ForeColor = Color.Red;
			labelMessage.SetBounds(10, 56, 280, 18);
			buttonOK.Name = "buttonOK";
			buttonOK.Text = "OK";
			buttonOK.SetBounds(134, 78, 75, 23);
			buttonOK.Click += new EventHandler(ButtonOKClickHandler);
			buttonCancel.Text = "Cancel";
			// Cancel closes the dialog through its DialogResult without the validator; OK has no
			// DialogResult, so its click handler decides.
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(215, 78, 75, 23);

			Controls.AddRange(new Control[] { labelPrompt, textBoxText, labelMessage, buttonOK, buttonCancel });
			// Enter triggers OK and Escape triggers Cancel.
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		void ButtonOKClickHandler(object sender, EventArgs e)
		{
			if (validator != null)
			{
				InputBoxValidatingArgs args = new InputBoxValidatingArgs();
				args.Text = textBoxText.Text;
				validator(this, args);
				if (args.Cancel)
				{
					labelMessage.Text = args.Message;
					textBoxText.Focus();
					return;
				}
			}
			// Setting DialogResult on a modal form closes it, and ShowDialog returns OK.
			DialogResult = DialogResult.OK;
		}

		public static InputBoxResult Show(string prompt, string title, string defaultText, InputBoxValidatingHandler validator)
		{
			using (InputBox box = new InputBox(prompt, title, defaultText, validator))
			{
				InputBoxResult result = new InputBoxResult();
				result.OK = box.ShowDialog() == DialogResult.OK;
				// Read inside the using block, before the form is disposed.
				result.Text = box.textBoxText.Text;
				return result;
			}
		}
	}
}
