using System.Windows.Forms;

namespace PayClient.Forms
{
    /// <summary>
    /// Shows an outgoing message before it is sent. The caller reads DialogResult: OK sends the
    /// edited text, Ignore drops the message and Cancel sends it unchanged.
    /// </summary>
    public partial class FormEditMessage : Form
    {
        public FormEditMessage()
        {
            InitializeComponent();
        }

        public string MessageText
        {
            get { return txtMessage.Text; }
            set { txtMessage.Text = value; }
        }
    }
}
