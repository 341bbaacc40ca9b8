using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace ClipExtractor.Business.Controls
{
	/// <summary>
	/// The main window. It shows one screen at a time; screens are kept by name in the order they
	/// were added, so Pop can go back to an earlier one.
	/// </summary>
	public class FormsContainer : Form
	{
		static FormsContainer instance;

		readonly List<KeyValuePair<string, Control>> screens = new List<KeyValuePair<string, Control>>();

		public event EventHandler UpdatesFound;

		public static FormsContainer Instance
		{
			get
			{
				if (instance == null || instance.IsDisposed)
				{
					instance = new FormsContainer();
				}
				return instance;
			}
		}

		FormsContainer()
		{
			Text = ConfigurationManager.AppSettings["appName"];
			// The screens are laid out for 308 by 468 pixels.
			ClientSize = new Size(308, 468);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			// The screens are laid out for a default font that measures 6 by 13 pixels (the
			// ringtone maker's AutoScaleDimensions). Mono's default font is larger and would scale
			// that screen past the window; 7.5 pt of it measures 6 by 13.
			if (Type.GetType("Mono.Runtime") != null)
			{
				Font = new Font(Font.FontFamily, 7.5f);
			}
		}

		/// <summary>
		/// Shows the screen in place of the one shown. A name added again replaces its screen.
		/// </summary>
		public void Add(string name, Control screen)
		{
			int index = IndexOf(name);
			if (index >= 0)
			{
				Control old = screens[index].Value;
				screens[index] = new KeyValuePair<string, Control>(name, screen);
				if (old != screen)
				{
					Controls.Remove(old);
					old.Dispose();
				}
			}
			else
			{
				screens.Add(new KeyValuePair<string, Control>(name, screen));
			}
			Show(screen);
		}

		/// <summary>
		/// Goes back to the named screen and disposes the screens added after it.
		/// </summary>
		public void Pop(string name)
		{
			int index = IndexOf(name);
			if (index < 0)
			{
				return;
			}
			Show(screens[index].Value);
			while (screens.Count > index + 1)
			{
				Control screen = screens[screens.Count - 1].Value;
				screens.RemoveAt(screens.Count - 1);
				Controls.Remove(screen);
				screen.Dispose();
			}
		}

		/// <summary>
		/// Raised by the update check, on its own thread.
		/// </summary>
		internal void OnUpdatesFound()
		{
			if (UpdatesFound != null)
			{
				UpdatesFound(this, EventArgs.Empty);
			}
		}

		int IndexOf(string name)
		{
			return screens.FindIndex(delegate(KeyValuePair<string, Control> item) { return item.Key == name; });
		}

		void Show(Control screen)
		{
			screen.Location = new Point(0, 0);
			if (screen.Parent != this)
			{
				Controls.Add(screen);
			}
			screen.Visible = true;
			screen.BringToFront();
			foreach (KeyValuePair<string, Control> item in screens)
			{
				if (item.Value != screen)
				{
					item.Value.Visible = false;
				}
			}
		}
	}
}
