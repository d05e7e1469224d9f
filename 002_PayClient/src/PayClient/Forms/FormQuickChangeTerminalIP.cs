/*
 * Edits the IP address of the terminal that is selected when the form opens. The current address
 * is shown and prefilled, and Save or Enter writes the trimmed new address into that terminal
 * entry, stores the whole configuration to the XML config file and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PayClient.Config;
using Midaria.OpiCom.Utility;

namespace PayClient.Forms
{
    public class FormQuickChangeTerminalIP : Form
    {
        private readonly PayClientConfig _config;
        private readonly int _index;

        private IContainer components;
        private Label lblCurrentIpAddress;
        private Label lblNewIpAddress;
        private Label lblCurrent;
        private TextBox txtNewIpAddress;
        private Button btnSave;

        public FormQuickChangeTerminalIP(PayClientConfig config)
        {
            _config = config;
            // The index is taken once, so the save writes to this terminal even if the selection
            // changes meanwhile.
            _index = _config.TerminalConfig.SelectedTerminal;
           
            InitializeComponent();

            lblCurrent.Text = _config.TerminalConfig.Terminals[_index].IpAddress;
            txtNewIpAddress.Text = _config.TerminalConfig.Terminals[_index].IpAddress;
        }

        private void btnStore_Click(object sender, EventArgs e)
        {
            _config.TerminalConfig.Terminals[_index].IpAddress = txtNewIpAddress.Text.Trim();
            XmlConfig.SetXmlConfig(PayClientConfig.ConfigFile, _config, typeof(PayClientConfig));

            Close();
        }

        private void txtNewIpAddress_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter saves the same way the button does.
            if (e.KeyCode == Keys.Return)
            {
                btnStore_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormQuickChangeTerminalIP));
            lblCurrentIpAddress = new Label();
            lblNewIpAddress = new Label();
            lblCurrent = new Label();
            txtNewIpAddress = new TextBox();
            btnSave = new Button();
            SuspendLayout();

            lblCurrentIpAddress.AutoSize = true;
            lblCurrentIpAddress.Location = new Point(13, 13);
            lblCurrentIpAddress.Name = "lblCurrentIpAddress";
            lblCurrentIpAddress.Size = new Size(97, 13);
            lblCurrentIpAddress.TabIndex = 0;
            lblCurrentIpAddress.Text = "Current IP address:";

            lblNewIpAddress.AutoSize = true;
            lblNewIpAddress.Location = new Point(12, 35);
            lblNewIpAddress.Name = "lblNewIpAddress";
            lblNewIpAddress.Size = new Size(86, 13);
            lblNewIpAddress.TabIndex = 1;
            lblNewIpAddress.Text = "New IP Address:";

            lblCurrent.AutoSize = true;
            lblCurrent.Location = new Point(129, 13);
            lblCurrent.Name = "lblCurrent";
            lblCurrent.Size = new Size(16, 13);
            lblCurrent.TabIndex = 2;
            lblCurrent.Text = "...";

            txtNewIpAddress.Location = new Point(132, 32);
            txtNewIpAddress.Name = "txtNewIpAddress";
            txtNewIpAddress.Size = new Size(129, 20);
            txtNewIpAddress.TabIndex = 3;
            txtNewIpAddress.KeyDown += txtNewIpAddress_KeyDown;

            btnSave.Location = new Point(132, 59);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(129, 23);
            btnSave.TabIndex = 4;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnStore_Click;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(273, 84);
            Controls.Add(btnSave);
            Controls.Add(txtNewIpAddress);
            Controls.Add(lblCurrent);
            Controls.Add(lblNewIpAddress);
            Controls.Add(lblCurrentIpAddress);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormEditTerminal";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Quick Change IP address";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
