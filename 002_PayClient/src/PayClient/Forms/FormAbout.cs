using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace PayClient.Forms
{
	/// <summary>
	/// Summary description for FormAbout.
	/// </summary>
	public class FormAbout : Form
	{
		private Button btnOK;
		private Label lblVersion;
		private Label lblCopyright;
		private PictureBox pictureBox3;
		private Panel panel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormAbout()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            btnOK = new Button();
            lblVersion = new Label();
            lblCopyright = new Label();
            pictureBox3 = new PictureBox();
            panel1 = new Panel();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom))));
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(110, 244);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            // 
            // lblVersion
            // 
            lblVersion.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom))));
            lblVersion.Location = new System.Drawing.Point(12, 164);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new System.Drawing.Size(270, 23);
            lblVersion.TabIndex = 2;
            lblVersion.Text = "PayClient Version {0}";
            lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCopyright
            // 
            lblCopyright.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom))));
            lblCopyright.Location = new System.Drawing.Point(12, 200);
            lblCopyright.Name = "lblCopyright";
            lblCopyright.Size = new System.Drawing.Size(270, 24);
            lblCopyright.TabIndex = 3;
            lblCopyright.Text = "Copyright {0} ";
            lblCopyright.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox3
            // 
            pictureBox3.BackColor = System.Drawing.Color.Transparent;
            pictureBox3.Dock = DockStyle.Fill;
            pictureBox3.Image = (Image)(resources.GetObject("pictureBox3.Image"));
            pictureBox3.Location = new System.Drawing.Point(0, 0);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(266, 127);
            pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox3.TabIndex = 6;
            pictureBox3.TabStop = false;
            // 
            // panel1
            // 
            panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            panel1.BackColor = System.Drawing.Color.White;
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(pictureBox3);
            panel1.Location = new System.Drawing.Point(12, 16);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(270, 131);
            panel1.TabIndex = 6;
            // 
            // FormAbout
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            CancelButton = btnOK;
            ClientSize = new System.Drawing.Size(294, 279);
            Controls.Add(panel1);
            Controls.Add(lblCopyright);
            Controls.Add(lblVersion);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAbout";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
            Load += new EventHandler(FormAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

		/// <summary>
		/// Fills the {0} placeholders from the designer text, so the label texts must keep them.
		/// The assembly needs at least one AssemblyCopyrightAttribute.
		/// </summary>
		private void FormAbout_Load(object sender, System.EventArgs e)
		{
			AssemblyCopyrightAttribute[] attr = (AssemblyCopyrightAttribute[])GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true);
			lblCopyright.Text = String.Format(lblCopyright.Text, attr[0].Copyright);
			lblVersion.Text = String.Format(lblVersion.Text, GetType().Assembly.GetName().Version) ;
		}
	}
}
