using System.Globalization;
using System.Windows.Forms;

namespace PayClient.Forms
{
    /// <summary>
    /// Asks the quantity of a dropped article. The caller uses Result only when the dialog
    /// closed with OK; it is always a whole number of at least 1.
    /// </summary>
    public partial class FormArticleQuantity : Form
    {
        public FormArticleQuantity()
        {
            InitializeComponent();
        }

        public string Result
        {
            get { return ((int)nudQuantity.Value).ToString(CultureInfo.InvariantCulture); }
        }
    }
}
