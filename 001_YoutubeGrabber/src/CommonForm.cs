/*
 * Builds the shared look for the app's screens: Decorate adds a full-size background picture and
 * moves selected child controls onto it, and ChangeLanguage reapplies localized resources to those
 * controls. Blink flashes one control's text colour with a timer, and only one blink can run at a
 * time. ChangeLanguage reads the background's children, so Decorate must have run first or the
 * background field is still null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ClipExtractor.Business.Controls;
using ClipExtractor.Business.Tools;

namespace YoutubeGrabber
{
	/// <summary>
	/// Custom Common Form
	/// </summary>
	public class CommonForm : UserControl
	{
		PictureBox background;
		BlinkTimer timer;
		/// <summary>
		/// Each call adds a new background and replaces the field. Types are matched exactly with
		/// GetType, so a subclass of Label that is not in the list stays where it is. Matches are
		/// gathered first and moved afterwards because setting Parent removes a control from
		/// where.Controls, which would change the collection during the foreach.
		/// </summary>
		protected void Decorate(Control where)
		{
			AddBackground();

			List<Type> list = new List<Type>();
			list.Add(typeof(Label));
			list.Add(typeof(LinkLabel));
			list.Add(typeof(PictureBox));
			list.Add(typeof(GroupBox));
			list.Add(typeof(Button));
			list.Add(typeof(RadioButton));
			list.Add(typeof(CheckBox));
			list.Add(typeof(BlinkableLinkLabel));

			List<Control> controls = new List<Control>();
			foreach (Control item in where.Controls)
			{
				if (item == background)
					continue;
				
				if (list.Contains(item.GetType()))
					controls.Add(item);
			}
			
			foreach (var item in controls)
			{
				// A Tag of "NotDecorate" keeps the control's own BackColor, but the control is
				// still moved onto the background.
				if ((item.Tag == null) || (item.Tag.ToString() != "NotDecorate"))
				{
					item.BackColor = System.Drawing.Color.Transparent;
				}
				item.Parent = background;
			}
		}
		
		public void Blink(Control control)
		{
			// A second call while a blink is running is ignored, not queued.
			if (timer != null)
				return;
			
			timer = new BlinkTimer(control);
			timer.Interval = 100;
			timer.Tick += new EventHandler(BlinkTimer_Tick);
			
			timer.Start();

		}
		
		void BlinkTimer_Tick(object sender, EventArgs e)
		{
			timer.BlinkCount++;
			// The timer is cleared after it stops so a later Blink can start a new one.
			if (timer.BlinkCount > timer.BlinkCountMax)
			{
				timer.Stop();
				timer.Control.ForeColor = timer.OwnColor;
				timer = null;
			}
			else
			{
				// Toggles between the two colours on each 100 ms tick.
				timer.Control.ForeColor = (timer.Control.ForeColor == timer.BlinkColor) ? timer.OwnColor : timer.BlinkColor;
			}
		}
		
		void AddBackground()
		{
			this.background = new PictureBox();
			this.background.Image = global::YoutubeGrabber.Properties.Resources.background;
			this.background.Location = new System.Drawing.Point(0, 0);
			this.background.Name = "background";
			// Fixed at the origin with a 308 by 468 size.
			this.background.Size = new System.Drawing.Size(308, 468);
			this.background.TabIndex = 0;
			this.background.TabStop = false;
			this.Controls.Add(this.background);
		}

		/// <summary>
		/// DO NOT REMOVE!!!
		/// UserControl must have this method in order
		/// to be understandable by designers
		/// from visual studio. Don't change anything here!
		/// </summary>
		void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CommonForm
			// 
			this.Name = "CommonForm";
			this.ResumeLayout(false);

		}

		protected void ChangeLanguage(CultureInfo culture)
		{
			// ApplyResources with no culture reads CurrentUICulture, so the thread culture must be
			// set before the loops below.
			Thread.CurrentThread.CurrentUICulture = culture;
			ResourceDispatcher.Current.Culture = culture;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(this.GetType());
			Control item;
			foreach (var ctrlItem in Controls)
			{
				item = (Control)ctrlItem;
				resources.ApplyResources(item, item.Name);
			}
			// Controls moved by Decorate belong to the background now, so they need this second
			// pass; resource keys are the control Names.
			foreach (var containerItem in background.Controls)
			{
				item = (Control)containerItem;
				resources.ApplyResources(item, item.Name);
			}
			
		}
	}
}
