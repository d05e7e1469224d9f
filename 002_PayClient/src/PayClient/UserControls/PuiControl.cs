/*
 * Shows display text in a read-only rich text box inside a group box, as large white type on the
 * HotTrack system colour. AddPuiText appends lines and ClearPuiText empties the box. Each
 * re-invokes itself on the UI thread when called from another thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Midaria.OpiCom.Opi;

namespace PayClient.UserControls
{
    public class PuiControl : UserControl
    {

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpPUI;
        private System.Windows.Forms.RichTextBox rtbPUIDisplay;

        public PuiControl()
        {
            InitializeComponent();
            rtbPUIDisplay.SelectionAlignment = HorizontalAlignment.Center;
        }

        public void AddPuiText(WidthType width, HeightType height, string text)
        {
            if (InvokeRequired)
            { this.Invoke((MethodInvoker)(() => AddPuiText(width, height, text))); return; }

            // pui has bug when new line and space reappears in pui
            if (text.Length > 0 && !text.Contains("\n"))
            {
                text = text + "\n";
            }
            // Only the pieces that are followed by a newline are shown, because the loop skips the
            // last piece. Examples: "AB" → "AB\n" → shows "AB"; "A\nB" shows only "A"; "" adds
            // nothing.
            string[] splitValues = text.Split('\n');

            // One font covers every line of a call: double width doubles the 18 pt size to 36, and
            // double height makes the text bold.
            rtbPUIDisplay.SelectionFont = new Font(rtbPUIDisplay.SelectionFont.FontFamily,
                                                         width == WidthType.Double ? rtbPUIDisplay.Font.Size * 2 : rtbPUIDisplay.Font.Size,
                                                         height == HeightType.Double ? FontStyle.Bold : FontStyle.Regular);
            for (int i = 0; i < splitValues.Length - 1; i++)
            {
                rtbPUIDisplay.AppendText(splitValues[i] + "\n");
            }
        }

        public void ClearPuiText()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ClearPuiText()));
                return;
            }

            rtbPUIDisplay.Clear();
        }


        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpPUI = new System.Windows.Forms.GroupBox();
            this.rtbPUIDisplay = new System.Windows.Forms.RichTextBox();
            this.grpPUI.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPUI
            // 
            this.grpPUI.Controls.Add(this.rtbPUIDisplay);
            this.grpPUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPUI.Location = new System.Drawing.Point(0, 0);
            this.grpPUI.Name = "grpPUI";
            this.grpPUI.Size = new System.Drawing.Size(450, 123);
            this.grpPUI.TabIndex = 7;
            this.grpPUI.TabStop = false;
            this.grpPUI.Text = "Display";
            // 
            // rtbPUIDisplay
            // 
            this.rtbPUIDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbPUIDisplay.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rtbPUIDisplay.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtbPUIDisplay.DetectUrls = false;
            this.rtbPUIDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbPUIDisplay.ForeColor = System.Drawing.Color.White;
            this.rtbPUIDisplay.Location = new System.Drawing.Point(6, 19);
            this.rtbPUIDisplay.Name = "rtbPUIDisplay";
            this.rtbPUIDisplay.ReadOnly = true;
            this.rtbPUIDisplay.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbPUIDisplay.Size = new System.Drawing.Size(438, 98);
            this.rtbPUIDisplay.TabIndex = 0;
            this.rtbPUIDisplay.TabStop = false;
            this.rtbPUIDisplay.Text = "";

            // 
            // PuiControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpPUI);
            this.Name = "PuiControl";
            this.Size = new System.Drawing.Size(450, 123);
            this.grpPUI.ResumeLayout(false);
            this.ResumeLayout(false);


        }
        #endregion
    }
}
