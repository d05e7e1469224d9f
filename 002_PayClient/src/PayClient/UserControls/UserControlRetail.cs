/*
 * Hosts only the transaction options panel for a retail point of sale, docked at the top, and
 * replaces that panel when the configuration changes. The panel is exposed through both a public
 * field and the overriding property, which return the same object.
 */
using System.Windows.Forms;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using PayClient.Config;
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
            AddOptions(posController.PayClientConfiguration);
        }

        /// <summary>
        /// The options panel reads the method-of-payment tables and card PANs only when it is
        /// built, so a saved configuration gets a new panel.
        /// </summary>
        public void RefreshOptions(PayClientConfig payClientConfig)
        {
            // The old panel is taken out of the controls before it is disposed, then a new one is
            // built from the given configuration.
            Controls.Remove(additionalTransactionOptions);
            additionalTransactionOptions.Dispose();
            AddOptions(payClientConfig);
        }

        /// <summary>
        /// Creates the panel from the configuration, docks it to the top and adds it to the
        /// controls.
        /// </summary>
        private void AddOptions(PayClientConfig payClientConfig)
        {
            additionalTransactionOptions = new AdditionalTransactionOptions(payClientConfig);
            additionalTransactionOptions.Dock = DockStyle.Top;

            Controls.Add(additionalTransactionOptions);
        }


        public override AdditionalTransactionOptions AdditionalTransactionOptions
        {
            get { return additionalTransactionOptions; }
        }
    }
}
