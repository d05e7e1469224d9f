/*
 * A modal input dialog for one device input request, where the command's type decides what is
 * asked. It can ask for a confirmation, an amount, decimals, characters, or digits for the
 * command's default value. Load joins every text line into the question label and shapes the form
 * for that command. The text box's KeyPress and TextChanged handlers filter keys and gate the OK
 * button. OK or Cancel store the answer in InString, InNumber or InBoolean together with
 * RequestResult, and every exit sets DialogResult, which closes the dialog; the timer ends it as
 * TimedOut.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Midaria.OpiCom.Opi;

namespace PayClient.Forms
{
    public partial class FormDeviceInputSimple : Form
    {
        #region members
        private OutputTextLineCollection textLines;
        private RequestResultType requestResult;
        private DeviceRequestInputCommand command;
        private string inString;
        private decimal inNumber;
        private bool inBoolean;
        #endregion

        #region properties

        public RequestResultType RequestResult
        {
            get
            {
                return requestResult;
            }
        }

        public string InString
        {
            get
            {
                return inString;
            }
        }

        public decimal InNumber
        {
            get
            {
                return inNumber;
            }
        }

        public bool InBoolean
        {
            get
            {
                return inBoolean;
            }
        }
        #endregion

        #region constructor

        public FormDeviceInputSimple( OutputTextLineCollection textLines, DeviceRequestInputCommand command)
        {
            InitializeComponent();
            // Failure stays until a handler sets another result.
            requestResult = RequestResultType.Failure;
            this.textLines = textLines;
            this.command = command;
            // Runs the validation once before display, so OK starts disabled when the command
            // demands input, e.g. MinLenght 4 with an empty box.
            this.textBox_TextChanged(this, null);
        }

        #endregion

        #region form controls events

        private void timer_Tick(object sender, EventArgs e)
        {
            requestResult = RequestResultType.TimedOut;
            this.DialogResult = DialogResult.Cancel;
        }

        private void panelIcon_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawIcon(SystemIcons.Information, 0, 0);
        }

        private void FormDeviceInputSimple_Load(object sender, EventArgs e)
        {
            if (textLines.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int n = 0; n < textLines.Count; n++)
                {
                    // Each line ends with "\n\r" and the label shows all of them; with no lines
                    // the designer's text stays.
                    sb.AppendFormat( "{0}\n\r", textLines[n].Value);
                }
                this.labelQuestion.Text = sb.ToString();
            }
            switch (command.Value)
            {
                case CommandType.GetConfirmation:
                    // A confirmation needs no typed text, so the box is hidden and OK is enabled
                    // whatever the TextChanged check decided.
                    this.Height = this.Height+textBox.Height;
                    this.textBox.Visible = false;
                    this.btnOK.Enabled = true;
                    break;
                case CommandType.GetAmount:
                    if (command.CurrencySpecified)
                    {
                        // The currency label is shown for every amount request; without a currency
                        // in the command it keeps the designer's text.
                        this.lblCurrency.Text = command.Currency.ToString();
                    }
                    this.lblCurrency.Visible = true;
                    break;
                default:
                    // MaxLenght is applied after Lenght, so when both are positive MaxLenght wins;
                    // e.g. 4 and 6 give a limit of 6.
                    if (command.Lenght > 0)
                    {
                        this.textBox.MaxLength = command.Lenght;
                    }
                    if (command.MaxLenght > 0)
                    {
                        this.textBox.MaxLength = command.MaxLenght;
                    }
                    break;

            }
            // The timer starts only after layout, and its interval stays at the designer's 30
            // seconds because nothing here changes it.
            timer.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            switch (command.Value)
            {
                case CommandType.GetConfirmation:
                    // For a confirmation, Cancel is a valid answer, Success with InBoolean false,
                    // while for other commands it aborts.
                    requestResult = RequestResultType.Success;
                    this.DialogResult = DialogResult.OK;
                    this.inBoolean = false;
                    break;
                default:
                    requestResult = RequestResultType.Aborted;
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            switch (command.Value)
            {
                case CommandType.GetChar:
                    // Surrounding whitespace is removed from the stored text.
                    this.inString = this.textBox.Text.Trim();
                    break;
                case CommandType.GetDecimals:
                case CommandType.GetAmount:
                    // Read in the current culture; text that is not a number keeps the dialog open.
                    if (!decimal.TryParse(this.textBox.Text.Trim(), out this.inNumber))
                    {
                        return;
                    }
                    break;
                case CommandType.GetConfirmation:
                    this.inBoolean = true;
                    break;
            }
            // Commands with no case above still report Success but set no result property.
            requestResult = RequestResultType.Success;
            this.DialogResult = DialogResult.OK;
        }

        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digit filtering applies only to the command's default value and to amounts; other
            // commands accept any key.
            if (command.Value == default(CommandType) || command.Value == CommandType.GetAmount)
            {
                // only accept digits
                if (e.KeyChar < 48 || e.KeyChar > 57)
                {
                    // check if it is not a control char
                    if (e.KeyChar >= 32)
                    {
                        // Codes 48 to 57 are '0' to '9'; characters below 32, such as backspace,
                        // still pass, while printable non-digits, including a decimal separator,
                        // are dropped.
                        e.Handled = true;
                    }
                }
            }
        }
        
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            bool validInput = true;

            // Length is counted before trimming, so spaces count toward MinLenght.
            if (textBox.Text.Length < command.MinLenght)
            {
                validInput = false;
            }

            if (command.Value == default(CommandType) || command.Value == CommandType.GetAmount)
            {
                // need an input char anyway
                if (this.textBox.Text.Length < 1)
                {
                    validInput = false;
                }
            }
            // OK is enabled only when every check passed; this runs on each edit and once from the
            // constructor.
            this.btnOK.Enabled = validInput;
        }
        #endregion
    }
}
