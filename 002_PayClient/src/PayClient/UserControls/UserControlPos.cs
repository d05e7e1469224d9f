/*
 * Base user control that holds a PuiControl reference for callers and returns no
 * AdditionalTransactionOptions unless a subclass overrides the virtual property.
 */
using System.Windows.Forms;
using Midaria.OpiCom.Entity;

namespace PayClient.UserControls
{
	public partial class UserControlPos : UserControl
	{
		private PuiControl puiControl;

		public virtual AdditionalTransactionOptions AdditionalTransactionOptions
		{
			get { return null; }
		}

		public PuiControl PuiControl
		{
			get { return puiControl; }
			set { puiControl = value; }
		}

		public UserControlPos()
		{
			InitializeComponent();
		}
	}
}
