/*
 * Base user control that holds an optional PuiControl and a virtual AdditionalTransactionOptions,
 * which returns null unless a derived control overrides it.
 */
namespace PayClient
{
    public partial class UserControlPos : System.Windows.Forms.UserControl
    {
        public UserControlPos()
        {
            InitializeComponent();
        }

        #region Properties
        virtual public AdditionalTransactionOptions AdditionalTransactionOptions { 
            get {
                return null;
            }
        }

        private PuiControl puiControl = null;
        public PuiControl PuiControl {
            get {
                return puiControl;
            }
            set {
                puiControl = value;
            }
        }

        #endregion
    }
}
