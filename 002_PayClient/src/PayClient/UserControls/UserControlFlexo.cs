/*
 * Hosts the Flexo payment panel, filling its fields from the selected quick-start item in
 * PayClientConfig.FlexoConfig and turning the user's entries into request parameters. Load and
 * RefreshFields list the configured item names; choosing one stores its index in
 * FlexoConfig.SelectedItem, and UpdateFields then shows either the article groups or the key/value
 * parameter list. Every change to lvArticles ends in CalculateAndUpdateTotalAmount, which pushes
 * the summed amount to the PosControllerFlexo. ParamCollection and ParamArrayCollection are
 * rebuilt on each read: one article goes out as single parameters, several as three parallel
 * arrays. SetAcceptedArticle and ResetAcceptedArticles move their work onto the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Midaria.OpiCom.Opi;
using PayClient.Config;
using PayClient.Controllers;
using PayClient.Forms;

namespace PayClient.UserControls
{
    public partial class UserControlFlexo : UserControlPos
    {
        /// <summary>
        /// Column positions within each lvArticles and lvArticlesAccepted row, matching the column
        /// order set in InitializeComponent.
        /// </summary>
        private const int ArticleNameSubItemIndex = 0;
        private const int ArticleNumberSubItemIndex = 1;
        private const int UnitPriceSubItemIndex = 2;
        private const int QuantitySubItemIndex = 3;
        /// <summary>
        /// Parameter names sent in the request; the first two are used in article mode, and the
        /// next three are paired with sub-item indices 1 to 3 by their position in _parameterNames.
        /// </summary>
        private const string Amount = "trxAmount";
        private const string CardNumber = "cardCCD";
        private const string ArticleNumber = "artNumbers";
        private const string UnitPrice = "unitPrice";
        private const string Quantity = "quantity";
        /// <summary>
        /// Array parameter names used when more than one article is listed, kept in the same order
        /// as the single-value names.
        /// </summary>
        private const string MultiValueArticleNumber = "MVVartNumbers";
        private const string MultiValueUnitPrice = "MVVunitPrice";
        private const string MultiValueQuantity = "MVVquantity";
        /// <summary>
        /// Entry i names the value taken from sub-item i + 1 of an article row, so the order must
        /// stay number, price, quantity.
        /// </summary>
        private readonly string[] _parameterNames;
        private readonly string[] _mvParameterNames;
        private readonly PosControllerFlexo _posControllerFlexo;
        private PayClientConfig _payClientConfig;

        /// <summary>
        /// The controller and config are stored before InitializeComponent, so both are set by the
        /// time the Load handler runs.
        /// </summary>
        public UserControlFlexo(PosControllerFlexo posControllerFlexo, PayClientConfig payClientConfig) 
        { 
            _posControllerFlexo = posControllerFlexo;
            _payClientConfig = payClientConfig;
            InitializeComponent();
            _parameterNames = new[] { ArticleNumber, UnitPrice, Quantity };
            _mvParameterNames = new[] { MultiValueArticleNumber, MultiValueUnitPrice, MultiValueQuantity };
        }

        public string MessageType
        {
            get
            {
                return cmbMessageType.Text.Trim();
            }
        }

        public string ServiceName
        {
            get
            {
                return txtServiceName.Text.Trim();
            }
        }

        public string ScriptName
        {
            get
            {
                return txtScriptName.Text.Trim();
            }
        }

        /// <summary>
        /// Rebuilt from the current controls on every read, so each read returns a new collection.
        /// </summary>
        public ParamCollection ParamCollection
        {
            get
            {
                return GetParamCollection();
            }
        }

        public ParamArrayCollection ParamArrayCollection
        {
            get
            {
                return GetParamArrayCollection();
            }
        }

        public string MopString
        {
            get { return ""; }
        }

        public void SetAcceptedArticle(string articleName, string articleNumber, string unitPrice, string quantity)
        {
            // Replies arrive on the connection's thread.
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has added the row, and the call then returns on
                // the original thread.
                Invoke(new MethodInvoker(() => SetAcceptedArticle(articleName, articleNumber, unitPrice, quantity)));
                return;
            }
            string[] theItems = new string[] {articleName, articleNumber, unitPrice, quantity};
            ListViewItem lvi = new ListViewItem(theItems);
            lvArticlesAccepted.Items.Add(lvi);
        }

        /// <summary>
        /// Replaces the stored config and relists its item names; after Clear the index is -1, so
        /// setting it to 0 raises SelectedIndexChanged, which refreshes the fields from the new
        /// config. An empty list leaves the fields as they were.
        /// </summary>
        public void RefreshFields(PayClientConfig payClientConfig)
        {
            _payClientConfig = payClientConfig;
            cmbFlexoQuickStartItems.Items.Clear();
            string name = _payClientConfig.FlexoConfig.GetFirstItemName();

            // Item names are read from FlexoConfig until GetNextItemName returns null.
            while (name != null)
            {
                cmbFlexoQuickStartItems.Items.Add(name);
                name = _payClientConfig.FlexoConfig.GetNextItemName();
            }

            if (cmbFlexoQuickStartItems.Items.Count <= 0)
            {
                return;
            }
            else
            {
                cmbFlexoQuickStartItems.SelectedIndex = 0;
            }
        }

        public void ResetAcceptedArticles()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ResetAcceptedArticles));
                return;
            }
            lvArticlesAccepted.Items.Clear();
        }

        /// <summary>
        /// Fills the item list the same way RefreshFields does, then calls UpdateFields directly
        /// for the first item.
        /// </summary>
        private void UserControlFlexo_Load(object sender, EventArgs e)
        {
            cmbFlexoQuickStartItems.Items.Clear();
            string name = _payClientConfig.FlexoConfig.GetFirstItemName();

            while (name != null)
            {
                cmbFlexoQuickStartItems.Items.Add(name);

                // get next item
                name = _payClientConfig.FlexoConfig.GetNextItemName();
            }

            if (cmbFlexoQuickStartItems.Items.Count <= 0)
            {
                return;
            }
            else
            {
                cmbFlexoQuickStartItems.SelectedIndex = 0;
                UpdateFields();
            }
        }

        /// <summary>
        /// Copies the selected item's script, service and message type into the boxes, then
        /// rebuilds both lists so rows from a previously chosen item do not remain. The total is
        /// recomputed afterwards, which gives zero in parameter mode because lvArticles stays
        /// empty.
        /// </summary>
        private void UpdateFields()
        {
            // get the selected config item
            FlexoConfigItem theConfigSelectedItem = _payClientConfig.FlexoConfig.GetSelectedItem();

            txtScriptName.Text = theConfigSelectedItem.FlexoScriptName.Trim();
            txtServiceName.Text = theConfigSelectedItem.FlexoServiceName.Trim();
            cmbMessageType.Text = theConfigSelectedItem.MessageType.Trim();

            // clear the listview
            lvArticles.Items.Clear();
            lvParameters.Items.Clear();
            if (theConfigSelectedItem.ArticlesEnabled)
            {
                SwitchToArticles(theConfigSelectedItem);
            }
            else
            {
                SwitchToParameters(theConfigSelectedItem);
            }
            CalculateAndUpdateTotalAmount();
        }

        /// <summary>
        /// Article mode shows both article groups and enables the card number; the configured
        /// quick-start articles prefill lvArticles, and a null or empty article array leaves the
        /// list empty.
        /// </summary>
        private void SwitchToArticles(FlexoConfigItem flexoConfig)
        {
            grbArticles.Visible = true;
            grbArticlesAccepted.Visible = true;
            txtCardNumber.Enabled = true;
            grbArticles.BringToFront();
            grbArticlesAccepted.BringToFront();
            grbParameters.Visible = false;
            if (flexoConfig.FlexoQuickStartArticles != null && flexoConfig.FlexoQuickStartArticles.Length > 0)
            {
                // put the articles in the lvArticles
                foreach (FlexoQuickStartArticles article in flexoConfig.FlexoQuickStartArticles)
                {
                    lvArticles.Items.Add(new ListViewItem(new[] { article.ArticleName, article.ArticleNumber, article.UnitPrice, article.Quantity }));
                }
            }
        }

        private void SwitchToParameters(FlexoConfigItem flexoConfig)
        {
            grbArticles.Visible = false;
            grbArticlesAccepted.Visible = false;
            txtCardNumber.Enabled = false;
            grbParameters.Visible = true;
            grbParameters.BringToFront();
            // Moves the parameters group up to where the article group sits, at (0, 166); at its
            // designed top of 447 it would extend past the control's 496-pixel height.
            grbParameters.Location = new Point(grbArticles.Location.X, grbArticles.Location.Y);
            if (flexoConfig.FlexoParameters != null && flexoConfig.FlexoParameters.Length > 0)
            {
                // put the parameters in the lvParameters
                foreach (FlexoParameter parameter in flexoConfig.FlexoParameters)
                {
                    lvParameters.Items.Add(new ListViewItem(new[] { parameter.Key, parameter.Value }));
                }
            }
        }

        private void cmbFlexoQuickStartItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // set the seleced item in the flexoconfig
            _payClientConfig.FlexoConfig.SelectedItem = cmbFlexoQuickStartItems.SelectedIndex;
            // UpdateFields reads GetSelectedItem, so the index must be stored in FlexoConfig
            // before it runs.
            UpdateFields();
        }

        private void btnAddParameter_Click(object sender, EventArgs e)
        {
            using FormSelectFlexoArticle formSelectFlexoArticle = new FormSelectFlexoArticle(_payClientConfig.FlexoConfig.FlexoArticlesTable);
            formSelectFlexoArticle.ShowDialog();
            if (!String.IsNullOrEmpty(formSelectFlexoArticle.ArticleName) && !String.IsNullOrEmpty(formSelectFlexoArticle.Quantity) &&
                !String.IsNullOrEmpty(formSelectFlexoArticle.UnitPrice))
            {
                // Convert.ToInt32 throws FormatException if the quantity is not a whole number.
                decimal newArticleTotalAmount = FlexoConfig.ReadUnitPrice(formSelectFlexoArticle.UnitPrice)*Convert.ToInt32(formSelectFlexoArticle.Quantity);
                // Example: with 99,990.00 already listed, adding 2 × 10.00 gives 100,010.00, so
                // the warning shows and nothing is added; 99,999.99 is the highest total allowed.
                if ((_posControllerFlexo.TotalAmount + newArticleTotalAmount) >= 100000.00M)
                {
                    //maximum amount exceeded, show warning
                    MessageBox.Show(this, "Amount Exceeds the limit of € 99.999,99");
                    return;
                }

                //check for duplicate entries
                for (int i = 0; i < lvArticles.Items.Count; i++)
                {
                    //name field already present in listview, keep name but update quantity
                    if (lvArticles.Items[i].SubItems[ArticleNameSubItemIndex].Text == formSelectFlexoArticle.ArticleName)
                    {
                        // Rows are matched by article name only; the existing row keeps its number
                        // and unit price, and, for example, quantity 2 plus 3 becomes 5.
                        int numberOfArticles = (Convert.ToInt32(lvArticles.Items[i].SubItems[QuantitySubItemIndex].Text) + Convert.ToInt32(formSelectFlexoArticle.Quantity));
                        string updatedNumberOfArticles = numberOfArticles.ToString();
                        lvArticles.Items[i].SubItems[QuantitySubItemIndex].Text = updatedNumberOfArticles;

                        CalculateAndUpdateTotalAmount();
                        return;
                    }
                }

                lvArticles.Items.Add(new ListViewItem(new[] { formSelectFlexoArticle.ArticleName, formSelectFlexoArticle.ArticleNumber, formSelectFlexoArticle.UnitPrice, 
                    formSelectFlexoArticle.Quantity }));
            }
            // Also runs when the dialog returns without a complete selection, which leaves the
            // total unchanged.
            CalculateAndUpdateTotalAmount();
        }

        private void CalculateAndUpdateTotalAmount()
        {
            decimal newAmount = 0;
            // Example: rows of 2.50 × 3 and 1.00 × 2 give 9.50, and an empty list sends 0.
            for (int i = 0; i < lvArticles.Items.Count; i++)
            {
                // newamount = previous articles + quantity * unitprice
                newAmount += FlexoConfig.ReadUnitPrice(lvArticles.Items[i].SubItems[UnitPriceSubItemIndex].Text.Trim()) * Convert.ToInt32(lvArticles.Items[i].SubItems[QuantitySubItemIndex].Text.Trim());
            }

            _posControllerFlexo.UpdateTransactionAmount(newAmount);
        }

        private void btnRemoveParameter_Click(object sender, EventArgs e)
        {
            // Only a focused row that is also selected is removed; the total is recomputed either
            // way.
            if (lvArticles.FocusedItem != null && lvArticles.FocusedItem.Selected)
            {
                lvArticles.Items.RemoveAt(lvArticles.FocusedItem.Index);
            }

            //update total amount
            CalculateAndUpdateTotalAmount();
        }

        private ParamCollection GetParamCollection()
        {
            ParamCollection paramCollection = new ParamCollection();

            // Article mode adds the total amount only for the ServiceRequest message type, and the
            // card number only when the box is not empty.
            if (_payClientConfig.FlexoConfig.GetSelectedItem().ArticlesEnabled)
            {
                if (cmbMessageType.Text.Trim() == "ServiceRequest")
                {
                    paramCollection.Add(new Param { Name = Amount, Value = _posControllerFlexo.TotalAmount.ToString() });
                }

                if (txtCardNumber.Text != "")
                {
                    paramCollection.Add(new Param { Name = CardNumber, Value = txtCardNumber.Text.Trim() });
                }

                // put the parameters in the paramcollection
                if (lvArticles.Items.Count == 1)
                {
                    // Exactly one article goes out as three single parameters taken from sub-items
                    // 1 to 3, and the article name in sub-item 0 is not sent. With several
                    // articles GetParamArrayCollection carries them instead, and with none no
                    // article parameter is sent.
                    ListViewItem lvArticlesItem = lvArticles.Items[0];
                    for (int i = 0; i < 3; i++)
                    {
                        paramCollection.Add(new Param { Name = _parameterNames[i], Value = lvArticlesItem.SubItems[i + 1].Text.Trim() });
                    }
                }
            }
            else
            {
                // put the parameters in the paramcollection
                if(lvParameters.Items.Count > 0)
                {
                    for (int i = 0; i < lvParameters.Items.Count; i++)
                    {
                        // Parameter mode sends each configured key and value, trimmed, in list
                        // order.
                        paramCollection.Add(new Param { Name = lvParameters.Items[i].SubItems[0].Text.Trim(), Value = lvParameters.Items[i].SubItems[1].Text.Trim() });
                    }
                }
            }

            return paramCollection;
        }

        private ParamArrayCollection GetParamArrayCollection()
        {
            ParamArrayCollection paramArrayCollection = new ParamArrayCollection();

            // put the parameters in the paramcollection
            if (lvArticles.Items.Count > 1)
            {
                // Builds one array per column, so position j in each of the three arrays belongs
                // to article row j.
                for (int i = 0; i < 3; i++)
                {
                    paramArrayCollection.Add(new ParamArray { Name = _mvParameterNames[i], Value = new ParamArrayValue() });

                    string[] paramList = new string[lvArticles.Items.Count];
                    for (int j = 0; j < lvArticles.Items.Count; j++)
                    {
                        paramList[j] = lvArticles.Items[j].SubItems[i + 1].Text.Trim();
                    }

                    // paramArrayCollection[i] is the entry added in this same pass, because the
                    // collection starts empty and gains exactly one entry per pass.
                    paramArrayCollection[i].Value.AddRange(paramList);
                }
            }

            return paramArrayCollection;
        }
    }
}
