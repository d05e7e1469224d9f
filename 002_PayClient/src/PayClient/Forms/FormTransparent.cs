/*
 * Shows a running log of device events that the terminal pushes in transparent mode, and lets the
 * user ask the terminal to enter that mode through the main window's connection. Incoming messages
 * and log lines may arrive on any thread; OpiMessagesReceived and AddLine re-post themselves onto
 * the window's thread with BeginInvoke before touching controls. When this window closes, the main
 * window passed in is switched back with Transparent(true, null) and shown again.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Midaria.OpiCom;
using Midaria.OpiCom.Entity;
using Midaria.OpiCom.Opi;

namespace PayClient.Forms
{
    /// <summary>
    /// Transparent mode: lists the device events the terminal sends while the main window is
    /// hidden. Closing it hands the main window back.
    /// </summary>
    public partial class FormTransparent : Form
    {
        private readonly FormPos formPos;

        public FormTransparent(FormPos formPos, OpiCommConfig config)
        {
            this.formPos = formPos;
            InitializeComponent();
            // The workstation id in the title tells apart windows of several configured terminals.
            Text = "Transparent mode - " + config.WorkstationId;
        }

        /// <summary>
        /// Shows the event of a device request, or the exception of a failed receive. Other
        /// messages are ignored.
        /// </summary>
        public void OpiMessagesReceived(object sender, OpiMessageArgs args)
        {
            if (InvokeRequired)
            {
                // The same handler runs again on the UI thread with the same arguments, so the
                // checks below only ever run there.
                BeginInvoke(new MethodInvoker(() => OpiMessagesReceived(sender, args)));
                return;
            }
            if (args.Exception != null)
            {
                AddLine("Error: " + args.Exception.Message);
                return;
            }
            // Only device requests whose event carries an item are logged; any other message type
            // is dropped silently.
            DeviceRequest request = args.Message as DeviceRequest;
            if (request == null || request.Event == null || request.Event.EventData == null || request.Event.EventData.item == null)
            {
                return;
            }
            EventData data = request.Event.EventData;
            StringBuilder line = new StringBuilder();
            // A line reads event type, the item's class name, then Key, Dispenser and ProductCode
            // only when their Specified flags are set, so unset values never print as defaults.
            line.Append(request.Event.EventType).Append(' ').Append(data.item.GetType().Name);
            if (data.KeySpecified)
            {
                line.Append(" Key=").Append(data.Key);
            }
            if (data.DispenserSpecified)
            {
                line.Append(" Dispenser=").Append(data.Dispenser);
            }
            if (data.ProductCodeSpecified)
            {
                line.Append(" ProductCode=").Append(data.ProductCode);
            }
            AddLine(line.ToString());
        }

        /// <summary>
        /// Asks the terminal to enter transparent mode. May be called from any thread.
        /// </summary>
        public void ActivateTransparentMode()
        {
            // The controller or its ProcessMessages may be absent when no connection exists; the
            // user then gets a log line instead of an exception.
            ProcessMessages processMessages = formPos.PosController == null ? null : formPos.PosController.ProcessMessages;
            if (processMessages == null)
            {
                AddLine("No connection: transparent mode not requested");
                return;
            }
            // The confirmation line is added only after SendServiceRequest returns, so a throwing
            // send leaves no "requested" line.
            processMessages.SendServiceRequest(ServiceRequestType.ActivateTransparentMode, new TransactionMetadata(), null);
            AddLine("Transparent mode requested");
        }

        private void AddLine(string text)
        {
            if (InvokeRequired)
            {
                // The caller returns before the line appears, since BeginInvoke only queues the
                // call.
                BeginInvoke(new MethodInvoker(() => AddLine(text)));
                return;
            }
            lbEvents.Items.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + text);
            // Setting TopIndex to the last index keeps the newest line in view.
            lbEvents.TopIndex = lbEvents.Items.Count - 1;
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            ActivateTransparentMode();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormTransparent_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The main window may already be gone when the application is shutting down, and
            // showing a disposed form would throw.
            if (!formPos.IsDisposed)
            {
                formPos.Transparent(true, null);
                formPos.Show();
            }
        }
    }
}
