/*
 * Lays out the outdoor petrol screen: a row of pump controls, an automatic-refuelling switch with
 * an amount, a choice of what the next card swipe does, and an optional PUI display. CreatePumps
 * fills the pump panel from the configured pump count and returns the list it keeps. The
 * automatic-refuelling switch pushes its state and amount to each pump in that list. SelectPump
 * shows a menu of the pumps the controller reports as free and hands back the chosen one.
 * SelectPump and NextCardswipe move themselves onto the UI thread when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;
using PayClient.Controllers;
using PayClient.Forms;

namespace PayClient.UserControls
{
    public partial class UserControlPetrolOutdoor : UserControlPos
    {
        private PosControllerPetrolOutdoor posController;
        private List<Pump> pumps = new List<Pump>();
        
        public UserControlPetrolOutdoor(PosControllerPetrolOutdoor posController)
        {
            InitializeComponent();
            this.posController = posController;

            // Hands the display to the base class property PuiControl. The display is shown only
            // when the configuration reports a PUI.
            PuiControl = puiDisplay;

            if (posController.PayClientConfiguration.HasPUI)
            {
                puiDisplay.Show();
            }
            else
            {
                puiDisplay.Hide();
            }

        }


        /// <summary>
        /// Clears any earlier pumps, then builds one per configured pump, numbered from 1. Each
        /// sits one pixel to the right of the previous one: with a pump width of 80, pump 3 gets
        /// Left = 2 * 81 = 162. The returned list is the control's own, so a later call also clears
        /// and refills it for the caller.
        /// </summary>
        public List<Pump> CreatePumps(PosControllerPetrolOutdoor posControllerPetrolOutdoor)
        {
            pnlPumps.Controls.Clear();
            pumps.Clear();
            // populate the pumps-panel:
            for (int pumpNumber = 0; pumpNumber < posController.PayClientConfiguration.NumberOfPumps; pumpNumber++)
            {
                // The pump count comes from the stored controller's configuration, but each pump
                // is wired to the controller passed in as the argument.
                Pump pump = new Pump(pumpNumber + 1, posController.PayClientConfiguration, posControllerPetrolOutdoor);

                pump.Left = pumpNumber*(pump.Width + 1);
                pnlPumps.Controls.Add(pump);

                pumps.Add(pump);
            }
            return pumps;
        }

        public void NextCardswipe(bool newTransaction)
        {
            // Re-invokes itself on the UI thread when called from another thread.
            if (InvokeRequired)
            {
                MethodInvoker method = () => NextCardswipe(newTransaction);

                Invoke(method);
                return;
            }
        }

        /// <summary>
        /// The amount inputs are usable only while automatic refuelling is on. The amount sent to
        /// the pumps is the value at the moment the box is toggled.
        /// </summary>
        private void cbAutoRefuel_CheckedChanged(object sender, EventArgs e)
        {
            if(cbAutoRefuel.Checked)
            {
                nudAmount.Enabled = true;
                lblAmount.Enabled = true;
                lblCurrency.Enabled = true;
            }
            else
            {
                nudAmount.Enabled = false;
                lblAmount.Enabled = false;
                lblCurrency.Enabled = false;                
            }

            foreach(Pump pump in pumps)
            {
                pump.AutoRefuel(cbAutoRefuel.Checked, nudAmount.Value);
            }
        }

        private void chkNormalCardswipeFlow_CheckedChanged(object sender, EventArgs e)
        {
            // The two options for the next card swipe can be picked only while the normal flow is
            // turned off.
            if(chkNormalCardswipeFlow.Checked)
            {
                rbNewRefuel.Enabled = false;
                rbPrintTicket.Enabled = false;
            }
            else
            {
                rbNewRefuel.Enabled = true;
                rbPrintTicket.Enabled = true;
            }
        }




        /// <summary>
        /// This method shows a FormDeviceInputMenu with a list of currently free pumps. 
        /// When the operator selection a pump, the corresponding Pump will be given back in the the method parameter 'pumps'
        /// If no pump is free, an empty array is given back and the result is Success.
        /// If the amount of selected pumps > 0, the operator has selected a pump and has confirmed this selection.
        /// To break action, let it time out or abort it on the FormDeviceInputMenu
        /// </summary>
        /// <returns>
        /// The result of the pump selection menu.
        /// </returns>
        public Midaria.OpiCom.Opi.RequestResultType SelectPump(out Pump[] pumps, int timeout)
        {
            // From another thread the call runs synchronously on the UI thread. The ParsingError
            // start value is replaced by the result of that inner call before it is returned.
            if (InvokeRequired)
            {
                Pump[] tmp = null;
                Midaria.OpiCom.Opi.RequestResultType returnType = Midaria.OpiCom.Opi.RequestResultType.ParsingError;


                Invoke(new MethodInvoker(() => returnType = SelectPump(out tmp, timeout)));

                pumps = tmp;

                return returnType;
            }

            // The first menu line is a header with menu item 99. Each free pump then adds a line
            // "Pump N".
            Midaria.OpiCom.Opi.OutputTextLine header = new Midaria.OpiCom.Opi.OutputTextLine();
            header.Value = "Select your pump";
            header.MenuItem = 99;
            header.MenuItemSpecified = true;

            Midaria.OpiCom.Opi.OutputTextLineCollection lines = new Midaria.OpiCom.Opi.OutputTextLineCollection();
            lines.Add(header);

            foreach (Pump freePump in posController.FreePumps())
            {
                Midaria.OpiCom.Opi.OutputTextLine line = new Midaria.OpiCom.Opi.OutputTextLine();
                line.Value = "Pump " + freePump.PumpNumber;
                lines.Add(line);
            }

            // Any line beyond the header means at least one free pump, so the menu is shown.
            // Otherwise an empty array and Success are returned without a dialog.
            if (lines.Count > 1)
            {
                using FormDeviceInputMenu formDeviceInputMenu = new FormDeviceInputMenu(lines, timeout);

                formDeviceInputMenu.ShowDialog(this);

                // pumps stays null unless the dialog ends with OK and its selected text matches a
                // pump that is still free when the list is read again.
                pumps = null;
                if (formDeviceInputMenu.DialogResult == DialogResult.OK)
                {
                    foreach (Pump freePump in posController.FreePumps())
                    {
                        if ("Pump " + freePump.PumpNumber == formDeviceInputMenu.SelectedMenuValue)
                        {
                            pumps = new Pump[1];
                            pumps[0] = freePump;
                        }
                    }
                }
                else if (formDeviceInputMenu.RequestResult == Midaria.OpiCom.Opi.RequestResultType.Aborted)
                {
                    // An aborted menu is reported as Failure. Any other outcome returns the
                    // dialog's own result.
                    return Midaria.OpiCom.Opi.RequestResultType.Failure;
                }

                return formDeviceInputMenu.RequestResult;
            }
            else
            {
                pumps = new Pump[0];

                return Midaria.OpiCom.Opi.RequestResultType.Success;

            }

        }
    }

}
