namespace RingtoneMaker
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class rm_resources
    {

		private static System.Resources.ResourceManager resourceMan;
		
		private static System.Globalization.CultureInfo resourceCulture;
		
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal rm_resources()
		{
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((object.ReferenceEquals(resourceMan, null)))
				{
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("RingtoneMaker.rm_resources", typeof(rm_resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static System.Drawing.Bitmap background
		{
			get
			{
				object obj = ResourceManager.GetObject("background", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap background_clear
		{
			get
			{
				object obj = ResourceManager.GetObject("background_clear", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap background_small
		{
			get
			{
				object obj = ResourceManager.GetObject("background_small", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static byte[] DS_Digital
		{
			get
			{
				object obj = ResourceManager.GetObject("DS_Digital", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static System.Drawing.Bitmap open_button_gray
		{
			get
			{
				object obj = ResourceManager.GetObject("open_button_gray", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap open_button_light
		{
			get
			{
				object obj = ResourceManager.GetObject("open_button_light", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap open_button_normal
		{
			get
			{
				object obj = ResourceManager.GetObject("open_button_normal", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap pause_button_gray
		{
			get
			{
				object obj = ResourceManager.GetObject("pause_button_gray", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap pause_button_light
		{
			get
			{
				object obj = ResourceManager.GetObject("pause_button_light", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap pause_button_normal
		{
			get
			{
				object obj = ResourceManager.GetObject("pause_button_normal", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap play_button_gray
		{
			get
			{
				object obj = ResourceManager.GetObject("play_button_gray", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap play_button_light
		{
			get
			{
				object obj = ResourceManager.GetObject("play_button_light", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap play_button_normal
		{
			get
			{
				object obj = ResourceManager.GetObject("play_button_normal", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap progress_bar_bg
		{
			get
			{
				object obj = ResourceManager.GetObject("progress_bar_bg", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap progress_bar_empty
		{
			get
			{
				object obj = ResourceManager.GetObject("progress_bar_empty", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap progress_left_icon_gray
		{
			get
			{
				object obj = ResourceManager.GetObject("progress_left_icon_gray", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap progress_left_icon_light
		{
			get
			{
				object obj = ResourceManager.GetObject("progress_left_icon_light", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap progress_left_icon_normal
		{
			get
			{
				object obj = ResourceManager.GetObject("progress_left_icon_normal", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap progress_line
		{
			get
			{
				object obj = ResourceManager.GetObject("progress_line", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap progress_right_icon_gray
		{
			get
			{
				object obj = ResourceManager.GetObject("progress_right_icon_gray", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap progress_right_icon_light
		{
			get
			{
				object obj = ResourceManager.GetObject("progress_right_icon_light", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap progress_right_icon_normal
		{
			get
			{
				object obj = ResourceManager.GetObject("progress_right_icon_normal", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap save_button_gray
		{
			get
			{
				object obj = ResourceManager.GetObject("save_button_gray", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap save_button_light
		{
			get
			{
				object obj = ResourceManager.GetObject("save_button_light", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap save_button_normal
		{
			get
			{
				object obj = ResourceManager.GetObject("save_button_normal", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap stop_button_gray
		{
			get
			{
				object obj = ResourceManager.GetObject("stop_button_gray", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap stop_button_light
		{
			get
			{
				object obj = ResourceManager.GetObject("stop_button_light", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap stop_button_normal
		{
			get
			{
				object obj = ResourceManager.GetObject("stop_button_normal", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap time_picker_body
		{
			get
			{
				object obj = ResourceManager.GetObject("time_picker_body", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap time_picker_minus_gray
		{
			get
			{
				object obj = ResourceManager.GetObject("time_picker_minus_gray", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap time_picker_minus_light
		{
			get
			{
				object obj = ResourceManager.GetObject("time_picker_minus_light", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap time_picker_minus_normal
		{
			get
			{
				object obj = ResourceManager.GetObject("time_picker_minus_normal", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap time_picker_plus_gray
		{
			get
			{
				object obj = ResourceManager.GetObject("time_picker_plus_gray", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap time_picker_plus_light
		{
			get
			{
				object obj = ResourceManager.GetObject("time_picker_plus_light", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap time_picker_plus_normal
		{
			get
			{
				object obj = ResourceManager.GetObject("time_picker_plus_normal", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
    }

    partial class SaveMediaControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxProgress = new System.Windows.Forms.PictureBox();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.transparentLabel100 = new RingtoneMaker.Controls.TransparentLabel();
            this.transparentLabel0 = new RingtoneMaker.Controls.TransparentLabel();
            this.transparentLabelSaving = new RingtoneMaker.Controls.TransparentLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxProgress
            // 
            this.pictureBoxProgress.Image = global::RingtoneMaker.rm_resources.progress_line;
            this.pictureBoxProgress.Location = new System.Drawing.Point(28, 83);
            this.pictureBoxProgress.Name = "pictureBoxProgress";
            this.pictureBoxProgress.Size = new System.Drawing.Size(247, 16);
            this.pictureBoxProgress.TabIndex = 4;
            this.pictureBoxProgress.TabStop = false;
            // 
            // panelProgress
            // 
            this.panelProgress.BackColor = System.Drawing.Color.White;
            this.panelProgress.Location = new System.Drawing.Point(28, 83);
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new System.Drawing.Size(247, 16);
            this.panelProgress.TabIndex = 6;
            // 
            // transparentLabel100
            // 
            this.transparentLabel100.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLabel100.ForeColor = System.Drawing.Color.White;
            this.transparentLabel100.Location = new System.Drawing.Point(245, 106);
            this.transparentLabel100.Name = "transparentLabel100";
            this.transparentLabel100.Size = new System.Drawing.Size(35, 19);
            this.transparentLabel100.TabIndex = 5;
            this.transparentLabel100.Text = "100%";
            // 
            // transparentLabel0
            // 
            this.transparentLabel0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLabel0.ForeColor = System.Drawing.Color.White;
            this.transparentLabel0.Location = new System.Drawing.Point(26, 106);
            this.transparentLabel0.Name = "transparentLabel0";
            this.transparentLabel0.Size = new System.Drawing.Size(24, 19);
            this.transparentLabel0.TabIndex = 5;
            this.transparentLabel0.Text = "0%";
            // 
            // transparentLabelSaving
            // 
            this.transparentLabelSaving.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLabelSaving.ForeColor = System.Drawing.Color.White;
            this.transparentLabelSaving.Location = new System.Drawing.Point(92, 61);
            this.transparentLabelSaving.Name = "transparentLabelSaving";
            this.transparentLabelSaving.Size = new System.Drawing.Size(116, 19);
            this.transparentLabelSaving.TabIndex = 5;
            this.transparentLabelSaving.Text = "Writing media file...";
            // 
            // SaveMediaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::RingtoneMaker.rm_resources.background_clear;
            this.Controls.Add(this.transparentLabel100);
            this.Controls.Add(this.transparentLabel0);
            this.Controls.Add(this.transparentLabelSaving);
            this.Controls.Add(this.pictureBoxProgress);
            this.Controls.Add(this.panelProgress);
            this.Name = "SaveMediaControl";
            this.Size = new System.Drawing.Size(300, 456);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProgress)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxProgress;
        private RingtoneMaker.Controls.TransparentLabel transparentLabelSaving;
        private System.Windows.Forms.Panel panelProgress;
        private RingtoneMaker.Controls.TransparentLabel transparentLabel0;
        private RingtoneMaker.Controls.TransparentLabel transparentLabel100;
    }
}
