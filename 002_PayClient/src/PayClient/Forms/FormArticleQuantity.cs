using System.Globalization;
using System.Windows.Forms;

namespace PayClient.Forms
{
    /// <summary>
    /// Asks the quantity of a dropped article. The caller uses Result whatever way the dialog
    /// closed, so it is always a whole number of at least 1.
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
