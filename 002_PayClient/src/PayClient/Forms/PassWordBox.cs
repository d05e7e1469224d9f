using System;
using System.Windows.Forms;

namespace PayClient.Forms
{
    /// <summary>
    /// Asks for the merchant password. The caller compares passWord after the box closes; it stays
    /// empty unless OK was pressed.
    /// </summary>
    public partial class PassWordBox : Form
    {
        public string passWord = "";

        public PassWordBox()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            passWord = txtPassWord.Text;
        }
    }
}
