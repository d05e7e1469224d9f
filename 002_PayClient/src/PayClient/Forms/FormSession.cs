using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Midaria.OpiCom.Utility;

namespace PayClient.Forms
{
    /// <summary>
    /// The session log window: one row per record, the selected record's full text below. There
    /// is one window at a time; Instance makes a new one after the last was closed.
    /// </summary>
    public partial class FormSession : Form
    {
        private static FormSession instance;

        private readonly HashSet<SessionRecord> listedRecords = new HashSet<SessionRecord>();

        public static FormSession Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new FormSession();
                }
                return instance;
            }
        }

        private FormSession()
        {
            InitializeComponent();
            // The handle exists from the start, so records that arrive before the window is shown
            // are queued instead of lost.
            CreateHandle();
        }

        /// <summary>
        /// Called by Session from socket and timer threads, before the record is added to
        /// Session.Records. Calls after the window is closed are ignored.
        /// </summary>
        public void RedisplayMessages(SessionRecord record)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            try
            {
                BeginInvoke(new MethodInvoker(() => AddRecord(record)));
            }
            catch (InvalidOperationException)
            {
                // The handle went away between the check and the call: the window was closed.
            }
        }

        /// <summary>
        /// Lists the records already in the session. A record that was also queued through
        /// RedisplayMessages is listed once.
        /// </summary>
        private void FormSession_Load(object sender, EventArgs e)
        {
            lvRecords.BeginUpdate();
            lock (Session.Records.SyncRoot)
            {
                foreach (SessionRecord record in Session.Records)
                {
                    AddRecord(record);
                }
            }
            lvRecords.EndUpdate();
        }

        private void AddRecord(SessionRecord record)
        {
            if (IsDisposed || !listedRecords.Add(record))
            {
                return;
            }
            ListViewItem item = new ListViewItem(new[]
            {
                record.eventTime.ToString("HH:mm:ss.fff"),
                record.sessionAction.ToString(),
                record.messageInitiator.ToString(),
                record.shortText
            });
            item.Tag = record;
            lvRecords.Items.Add(item);
            item.EnsureVisible();
        }

        private void lvRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvRecords.SelectedItems.Count == 0)
            {
                txtRecord.Clear();
                return;
            }
            string text = ((SessionRecord)lvRecords.SelectedItems[0].Tag).text ?? "";
            // XML comes with the platform's line ends and hex dumps with CR LF; the text box wants
            // CR LF.
            txtRecord.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
