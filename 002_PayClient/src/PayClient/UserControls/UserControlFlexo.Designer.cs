namespace PayClient.UserControls
{
    partial class UserControlFlexo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grbFlexoQuickStart = new System.Windows.Forms.GroupBox();
            this.txtCardNumber = new System.Windows.Forms.TextBox();
            this.lblCardnumber = new System.Windows.Forms.Label();
            this.cmbMessageType = new System.Windows.Forms.ComboBox();
            this.lblMessageType = new System.Windows.Forms.Label();
            this.txtScriptName = new System.Windows.Forms.TextBox();
            this.txtServiceName = new System.Windows.Forms.TextBox();
            this.lblScriptName = new System.Windows.Forms.Label();
            this.lblServiceName = new System.Windows.Forms.Label();
            this.cmbFlexoQuickStartItems = new System.Windows.Forms.ComboBox();
            this.lblItem = new System.Windows.Forms.Label();
            this.grbArticles = new System.Windows.Forms.GroupBox();
            this.lvArticles = new System.Windows.Forms.ListView();
            this.chArticleName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chArticleNumber = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chUnitPrice = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chQuantity = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.btnRemoveParameter = new System.Windows.Forms.Button();
            this.btnAddParameter = new System.Windows.Forms.Button();
            this.grbArticlesAccepted = new System.Windows.Forms.GroupBox();
            this.lvArticlesAccepted = new System.Windows.Forms.ListView();
            this.chAcceptedArticleName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chAcceptedArticleNumber = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chAcceptedUnitPrice = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chAcceptedQuantity = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.grbParameters = new System.Windows.Forms.GroupBox();
            this.lvParameters = new System.Windows.Forms.ListView();
            this.chKey = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chValue = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.grbFlexoQuickStart.SuspendLayout();
            this.grbArticles.SuspendLayout();
            this.grbArticlesAccepted.SuspendLayout();
            this.grbParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbFlexoQuickStart
            // 
            this.grbFlexoQuickStart.Controls.Add(this.txtCardNumber);
            this.grbFlexoQuickStart.Controls.Add(this.lblCardnumber);
            this.grbFlexoQuickStart.Controls.Add(this.cmbMessageType);
            this.grbFlexoQuickStart.Controls.Add(this.lblMessageType);
            this.grbFlexoQuickStart.Controls.Add(this.txtScriptName);
            this.grbFlexoQuickStart.Controls.Add(this.txtServiceName);
            this.grbFlexoQuickStart.Controls.Add(this.lblScriptName);
            this.grbFlexoQuickStart.Controls.Add(this.lblServiceName);
            this.grbFlexoQuickStart.Controls.Add(this.cmbFlexoQuickStartItems);
            this.grbFlexoQuickStart.Controls.Add(this.lblItem);
            this.grbFlexoQuickStart.Location = new System.Drawing.Point(0, 3);
            this.grbFlexoQuickStart.Name = "grbFlexoQuickStart";
            this.grbFlexoQuickStart.Size = new System.Drawing.Size(412, 157);
            this.grbFlexoQuickStart.TabIndex = 22;
            this.grbFlexoQuickStart.TabStop = false;
            this.grbFlexoQuickStart.Text = "Flexo Quick Start";
            // 
            // txtCardNumber
            // 
            this.txtCardNumber.Location = new System.Drawing.Point(97, 102);
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Size = new System.Drawing.Size(126, 20);
            this.txtCardNumber.TabIndex = 30;
            // 
            // lblCardnumber
            // 
            this.lblCardnumber.AutoSize = true;
            this.lblCardnumber.Location = new System.Drawing.Point(9, 105);
            this.lblCardnumber.Name = "lblCardnumber";
            this.lblCardnumber.Size = new System.Drawing.Size(69, 13);
            this.lblCardnumber.TabIndex = 29;
            this.lblCardnumber.Text = "Card Number";
            // 
            // cmbMessageType
            // 
            this.cmbMessageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMessageType.FormattingEnabled = true;
            this.cmbMessageType.Items.AddRange(new object[] {
            "ServiceRequest",
            "CardServiceRequest"});
            this.cmbMessageType.Location = new System.Drawing.Point(97, 129);
            this.cmbMessageType.Name = "cmbMessageType";
            this.cmbMessageType.Size = new System.Drawing.Size(126, 21);
            this.cmbMessageType.TabIndex = 28;
            // 
            // lblMessageType
            // 
            this.lblMessageType.AutoSize = true;
            this.lblMessageType.Location = new System.Drawing.Point(9, 132);
            this.lblMessageType.Name = "lblMessageType";
            this.lblMessageType.Size = new System.Drawing.Size(77, 13);
            this.lblMessageType.TabIndex = 27;
            this.lblMessageType.Text = "Message Type";
            // 
            // txtScriptName
            // 
            this.txtScriptName.Location = new System.Drawing.Point(97, 76);
            this.txtScriptName.Name = "txtScriptName";
            this.txtScriptName.Size = new System.Drawing.Size(126, 20);
            this.txtScriptName.TabIndex = 26;
            // 
            // txtServiceName
            // 
            this.txtServiceName.Location = new System.Drawing.Point(97, 48);
            this.txtServiceName.Name = "txtServiceName";
            this.txtServiceName.Size = new System.Drawing.Size(126, 20);
            this.txtServiceName.TabIndex = 25;
            // 
            // lblScriptName
            // 
            this.lblScriptName.AutoSize = true;
            this.lblScriptName.Location = new System.Drawing.Point(9, 79);
            this.lblScriptName.Name = "lblScriptName";
            this.lblScriptName.Size = new System.Drawing.Size(37, 13);
            this.lblScriptName.TabIndex = 24;
            this.lblScriptName.Text = "Script ";
            // 
            // lblServiceName
            // 
            this.lblServiceName.AutoSize = true;
            this.lblServiceName.Location = new System.Drawing.Point(9, 51);
            this.lblServiceName.Name = "lblServiceName";
            this.lblServiceName.Size = new System.Drawing.Size(43, 13);
            this.lblServiceName.TabIndex = 23;
            this.lblServiceName.Text = "Service";
            // 
            // cmbFlexoQuickStartItems
            // 
            this.cmbFlexoQuickStartItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlexoQuickStartItems.FormattingEnabled = true;
            this.cmbFlexoQuickStartItems.Location = new System.Drawing.Point(97, 19);
            this.cmbFlexoQuickStartItems.Name = "cmbFlexoQuickStartItems";
            this.cmbFlexoQuickStartItems.Size = new System.Drawing.Size(126, 21);
            this.cmbFlexoQuickStartItems.TabIndex = 21;
            this.cmbFlexoQuickStartItems.SelectedIndexChanged += new System.EventHandler(this.cmbFlexoQuickStartItems_SelectedIndexChanged);
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new System.Drawing.Point(9, 22);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(27, 13);
            this.lblItem.TabIndex = 22;
            this.lblItem.Text = "Item";
            // 
            // grbArticles
            // 
            this.grbArticles.Controls.Add(this.lvArticles);
            this.grbArticles.Controls.Add(this.btnRemoveParameter);
            this.grbArticles.Controls.Add(this.btnAddParameter);
            this.grbArticles.Location = new System.Drawing.Point(0, 166);
            this.grbArticles.Name = "grbArticles";
            this.grbArticles.Size = new System.Drawing.Size(412, 134);
            this.grbArticles.TabIndex = 23;
            this.grbArticles.TabStop = false;
            this.grbArticles.Text = "Articles";
            // 
            // lvArticles
            // 
            this.lvArticles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chArticleName,
            this.chArticleNumber,
            this.chUnitPrice,
            this.chQuantity});
            this.lvArticles.FullRowSelect = true;
            this.lvArticles.Location = new System.Drawing.Point(6, 19);
            this.lvArticles.Name = "lvArticles";
            this.lvArticles.Size = new System.Drawing.Size(319, 98);
            this.lvArticles.TabIndex = 4;
            this.lvArticles.UseCompatibleStateImageBehavior = false;
            this.lvArticles.View = System.Windows.Forms.View.Details;
            // 
            // chArticleName
            // 
            this.chArticleName.Text = "Article Name";
            this.chArticleName.Width = 100;
            // 
            // chArticleNumber
            // 
            this.chArticleNumber.Text = "Article Number";
            this.chArticleNumber.Width = 90;
            // 
            // chUnitPrice
            // 
            this.chUnitPrice.Text = "Unit Price";
            // 
            // chQuantity
            // 
            this.chQuantity.Text = "Quantity";
            this.chQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnRemoveParameter
            // 
            this.btnRemoveParameter.Location = new System.Drawing.Point(331, 71);
            this.btnRemoveParameter.Name = "btnRemoveParameter";
            this.btnRemoveParameter.Size = new System.Drawing.Size(75, 46);
            this.btnRemoveParameter.TabIndex = 3;
            this.btnRemoveParameter.Text = "Remove Article";
            this.btnRemoveParameter.UseVisualStyleBackColor = true;
            this.btnRemoveParameter.Click += new System.EventHandler(this.btnRemoveParameter_Click);
            // 
            // btnAddParameter
            // 
            this.btnAddParameter.Location = new System.Drawing.Point(331, 19);
            this.btnAddParameter.Name = "btnAddParameter";
            this.btnAddParameter.Size = new System.Drawing.Size(75, 46);
            this.btnAddParameter.TabIndex = 2;
            this.btnAddParameter.Text = "Add Article";
            this.btnAddParameter.UseVisualStyleBackColor = true;
            this.btnAddParameter.Click += new System.EventHandler(this.btnAddParameter_Click);
            // 
            // grbArticlesAccepted
            // 
            this.grbArticlesAccepted.Controls.Add(this.lvArticlesAccepted);
            this.grbArticlesAccepted.Location = new System.Drawing.Point(0, 307);
            this.grbArticlesAccepted.Name = "grbArticlesAccepted";
            this.grbArticlesAccepted.Size = new System.Drawing.Size(412, 134);
            this.grbArticlesAccepted.TabIndex = 24;
            this.grbArticlesAccepted.TabStop = false;
            this.grbArticlesAccepted.Text = "Articles Accepted";
            // 
            // lvArticlesAccepted
            // 
            this.lvArticlesAccepted.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chAcceptedArticleName,
            this.chAcceptedArticleNumber,
            this.chAcceptedUnitPrice,
            this.chAcceptedQuantity});
            this.lvArticlesAccepted.FullRowSelect = true;
            this.lvArticlesAccepted.Location = new System.Drawing.Point(6, 19);
            this.lvArticlesAccepted.Name = "lvArticlesAccepted";
            this.lvArticlesAccepted.Size = new System.Drawing.Size(319, 98);
            this.lvArticlesAccepted.TabIndex = 5;
            this.lvArticlesAccepted.UseCompatibleStateImageBehavior = false;
            this.lvArticlesAccepted.View = System.Windows.Forms.View.Details;
            // 
            // chAcceptedArticleName
            // 
            this.chAcceptedArticleName.Text = "Article Name";
            this.chAcceptedArticleName.Width = 100;
            // 
            // chAcceptedArticleNumber
            // 
            this.chAcceptedArticleNumber.Text = "Article Number";
            this.chAcceptedArticleNumber.Width = 90;
            // 
            // chAcceptedUnitPrice
            // 
            this.chAcceptedUnitPrice.Text = "Unit Price";
            // 
            // chAcceptedQuantity
            // 
            this.chAcceptedQuantity.Text = "Quantity";
            this.chAcceptedQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grbParameters
            // 
            this.grbParameters.Controls.Add(this.lvParameters);
            this.grbParameters.Location = new System.Drawing.Point(0, 447);
            this.grbParameters.Name = "grbParameters";
            this.grbParameters.Size = new System.Drawing.Size(412, 295);
            this.grbParameters.TabIndex = 25;
            this.grbParameters.TabStop = false;
            this.grbParameters.Text = "Parameters";
            // 
            // lvParameters
            // 
            this.lvParameters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chKey,
            this.chValue});
            this.lvParameters.Location = new System.Drawing.Point(6, 19);
            this.lvParameters.Name = "lvParameters";
            this.lvParameters.Size = new System.Drawing.Size(319, 257);
            this.lvParameters.TabIndex = 0;
            this.lvParameters.UseCompatibleStateImageBehavior = false;
            this.lvParameters.View = System.Windows.Forms.View.Details;
            // 
            // chKey
            // 
            this.chKey.Text = "Key";
            this.chKey.Width = 104;
            // 
            // chValue
            // 
            this.chValue.Text = "Value";
            this.chValue.Width = 208;
            // 
            // UserControlFlexo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbParameters);
            this.Controls.Add(this.grbArticlesAccepted);
            this.Controls.Add(this.grbArticles);
            this.Controls.Add(this.grbFlexoQuickStart);
            this.Name = "UserControlFlexo";
            this.Size = new System.Drawing.Size(412, 496);
            this.Load += new System.EventHandler(this.UserControlFlexo_Load);
            this.grbFlexoQuickStart.ResumeLayout(false);
            this.grbFlexoQuickStart.PerformLayout();
            this.grbArticles.ResumeLayout(false);
            this.grbArticlesAccepted.ResumeLayout(false);
            this.grbParameters.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbFlexoQuickStartItems;
        private System.Windows.Forms.GroupBox grbFlexoQuickStart;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.Label lblScriptName;
        private System.Windows.Forms.Label lblServiceName;
        private System.Windows.Forms.TextBox txtScriptName;
        private System.Windows.Forms.TextBox txtServiceName;
        private System.Windows.Forms.ComboBox cmbMessageType;
        private System.Windows.Forms.Label lblMessageType;
        private System.Windows.Forms.GroupBox grbArticles;
        private System.Windows.Forms.Button btnRemoveParameter;
        private System.Windows.Forms.Button btnAddParameter;
        private System.Windows.Forms.ListView lvArticles;
        private System.Windows.Forms.ColumnHeader chArticleNumber;
        private System.Windows.Forms.ColumnHeader chUnitPrice;
        private System.Windows.Forms.ColumnHeader chQuantity;
        private System.Windows.Forms.ColumnHeader chArticleName;
        private System.Windows.Forms.TextBox txtCardNumber;
        private System.Windows.Forms.Label lblCardnumber;
        private System.Windows.Forms.GroupBox grbArticlesAccepted;
        private System.Windows.Forms.ListView lvArticlesAccepted;
        private System.Windows.Forms.ColumnHeader chAcceptedArticleName;
        private System.Windows.Forms.ColumnHeader chAcceptedArticleNumber;
        private System.Windows.Forms.ColumnHeader chAcceptedUnitPrice;
        private System.Windows.Forms.ColumnHeader chAcceptedQuantity;
        private System.Windows.Forms.GroupBox grbParameters;
        private System.Windows.Forms.ListView lvParameters;
        private System.Windows.Forms.ColumnHeader chKey;
        private System.Windows.Forms.ColumnHeader chValue;
    }
}
