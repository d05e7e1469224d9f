using System.Windows.Forms;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using PayClient.Controllers;

namespace PayClient.UserControls
{
    public partial class UserControlRetail : UserControlPos
    {
        readonly PosControllerRetail posController;
        public AdditionalTransactionOptions additionalTransactionOptions;

        public UserControlRetail(PosControllerRetail posController)
        {
            this.posController = posController;
            InitializeComponent();
            // The options panel is the only child added here and docks to the top.
            additionalTransactionOptions = new AdditionalTransactionOptions(posController.PayClientConfiguration);
            additionalTransactionOptions.Dock = DockStyle.Top;

            Controls.Add(additionalTransactionOptions);
        }


        /// <summary>
        /// Returns the same instance as the public field.
        /// </summary>
        public override AdditionalTransactionOptions AdditionalTransactionOptions
        {
            get { return additionalTransactionOptions; }
        }
    }
}
