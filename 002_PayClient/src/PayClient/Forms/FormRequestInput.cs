using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PayClient.Forms
{
    /// <summary>
    /// Shows the operator prompts (identification, signature) one per line. It is shown modeless,
    /// placed by the caller, and OK only closes it.
    /// </summary>
    public partial class FormRequestInput : Form
    {
        public FormRequestInput(List<string> messageList)
        {
            InitializeComponent();
            lblMessages.Text = string.Join(Environment.NewLine, messageList);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
