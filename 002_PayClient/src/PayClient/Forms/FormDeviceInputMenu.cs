/*
 * A modal menu dialog that builds a question and a list of choices from a text-line collection,
 * then reports which choice was taken. Load sends lines with menu item 99 or 0 to the question
 * label, and every other line becomes a list entry, in order. btnOK_Click applies the same filter
 * again to map the selected list index back to its source line. The timer, OK and Cancel each set
 * RequestResult together with DialogResult, which closes the dialog.
 */
using System;
using System.Windows.Forms;
using Midaria.OpiCom.Opi;

namespace PayClient.Forms
{
    public partial class FormDeviceInputMenu : Form
    {
        #region members

        private RequestResultType requestResult;
        private int selectedMenuItem;
        private string selectedMenuValue;

        private OutputTextLineCollection textLines;

        #endregion


        #region properties

        public RequestResultType RequestResult
        {
            get
            {
                return requestResult;
            }
        }

        public int SelectedMenuItem
        {
            get
            {
                return selectedMenuItem;
            }
        }

        public string SelectedMenuValue
        {
            get
            {
                return selectedMenuValue;
            }
        }
        #endregion

        #region constructor

        public FormDeviceInputMenu(OutputTextLineCollection textLines, int timeOut)
        {
            InitializeComponent();
            // Stays Failure until a handler below sets another result, so a close that goes
            // through none of them reports Failure.
            requestResult = RequestResultType.Failure;
            this.textLines = textLines;
            // timeOut is in seconds: a value of 30 gives 30000 ms, the same as the designer's
            // default.
            timer.Interval = timeOut * 1000;
        }
        #endregion

        #region form controls events

        private void FormDeviceInputMenu_Load(object sender, EventArgs e)
        {
            // The countdown starts at load and nothing restarts it on selection, so the whole
            // dialog gets timeOut seconds.
            timer.Enabled = true;
            foreach (OutputTextLine textLine in this.textLines)
            {
                if (textLine.MenuItemSpecified && textLine.MenuItem == 99)
                {
                    lblQuestion.Text = textLine.Value;
                }
                else if (textLine.MenuItemSpecified && textLine.MenuItem == 0)
                {
                    if (lblQuestion.Text == "")
                        lblQuestion.Text = textLine.Value;
                }
                else
                {
                    lbMenuOptions.Items.Add(textLine.Value);
                }
            }
            // Selecting the first entry fires SelectedIndexChanged, which enables OK.
            lbMenuOptions.SelectedItem = lbMenuOptions.Items[0];
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            requestResult = RequestResultType.TimedOut;
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int itemCount = 0;
            foreach (OutputTextLine textLine in this.textLines)
            {
                if (!textLine.MenuItemSpecified || textLine.MenuItem != 99)
                {
                    if (!textLine.MenuItemSpecified || textLine.MenuItem != 0)
                    {
                        if (lbMenuOptions.SelectedIndex == itemCount)
                        {
                            requestResult = RequestResultType.Success;
                            this.DialogResult = DialogResult.OK;
                            selectedMenuValue = textLine.Value;
                            selectedMenuItem = textLine.MenuItem;
                            return;
                        }
                        itemCount++;
                    }
                }
            }
            //probably deviceinputmenu double click, nothing wrong here
            requestResult = RequestResultType.Aborted;
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            requestResult = RequestResultType.Aborted;
            this.DialogResult = DialogResult.Cancel;
        }

        private void lbMenuOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OK is usable only while a list entry is selected.
            btnOK.Enabled = (lbMenuOptions.SelectedIndex >= 0);
        }

        private void lbMenuOptions_DoubleClick(object sender, EventArgs e)
        {
            // A double-click takes the OK path only when an entry is selected.
            if (lbMenuOptions.SelectedIndex >= 0)
            {
                btnOK_Click(sender, e);
            }
        }
        #endregion

    }
}
