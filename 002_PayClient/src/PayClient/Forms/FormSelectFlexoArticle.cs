using System;
using System.Globalization;
using System.Windows.Forms;
using PayClient.Config;

namespace PayClient.Forms
{
    /// <summary>
    /// Picks one article of the Flexo article table and a quantity. The four strings stay null
    /// unless OK was pressed with an article selected.
    /// </summary>
    public partial class FormSelectFlexoArticle : Form
    {
        public string ArticleName { get; private set; }
        public string ArticleNumber { get; private set; }
        public string UnitPrice { get; private set; }
        public string Quantity { get; private set; }

        /// <summary>
        /// Empty slots of the table are skipped.
        /// </summary>
        public FormSelectFlexoArticle(FlexoArticles[] articles)
        {
            InitializeComponent();

            if (articles == null)
            {
                return;
            }
            foreach (FlexoArticles article in articles)
            {
                if (article != null)
                {
                    lvArticles.Items.Add(new ListViewItem(new[] { article.ArticleName, article.ArticleNumber, article.UnitPrice }));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvArticles.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = lvArticles.SelectedItems[0];
            ArticleName = item.SubItems[0].Text;
            ArticleNumber = item.SubItems[1].Text;
            UnitPrice = item.SubItems[2].Text;
            Quantity = ((int)nudQuantity.Value).ToString(CultureInfo.InvariantCulture);
            DialogResult = DialogResult.OK;
        }
    }
}
