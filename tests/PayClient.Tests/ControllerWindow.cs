using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Midaria.OpiCom;
using Midaria.OpiCom.Utility;
using PayClient.Config;
using PayClient.Forms;
using PayClient.UserControls;
using Xunit;

namespace PayClient.Tests
{
    /// <summary>
    /// The main window in a working directory of its own, with what the card and controller tests
    /// click and read on it.
    /// </summary>
    public abstract class ControllerWindow : IDisposable
    {
        protected static readonly XNamespace Ns = "http://www.nrf-arts.org/IXRetail/namespace";

        private readonly OwnDirectory directory = new OwnDirectory();
        protected readonly List<string> statuses = new List<string>();
        protected FormPos form;
        private readonly int waitMilliseconds;

        protected ControllerWindow(int waitMilliseconds = 20000)
        {
            this.waitMilliseconds = waitMilliseconds;
            // The windows of earlier tests keep their channels' receive loops, each holding a pool
            // thread; enough threads up front keep new exchanges from waiting for the pool to grow.
            ThreadPool.SetMinThreads(64, 64);
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.PosController.Close();
                form.Close();
                form.Dispose();
            }
            directory.Dispose();
        }

        protected static PayClientConfig Config(ControllerType controller) => new PayClientConfig { ControllerController = controller };

        /// <summary>
        /// Quick-start item "Shop": two coffees; the article table has coffee and tea.
        /// </summary>
        protected static PayClientConfig FlexoConfig()
        {
            PayClientConfig config = Config(ControllerType.Flexo);
            config.FlexoConfig.Items[0] = new FlexoConfigItem
            {
                FlexoItemName = "Shop", FlexoServiceName = "MVV", FlexoScriptName = "articles", MessageType = "ServiceRequest", ArticlesEnabled = true,
                FlexoQuickStartArticles = new[] { new FlexoQuickStartArticles { ArticleName = "Coffee", ArticleNumber = "200", UnitPrice = "3", Quantity = "2" } },
                FlexoParameters = new FlexoParameter[0],
            };
            config.FlexoConfig.FlexoArticlesTable[0] = new FlexoArticles { ArticleName = "Coffee", ArticleNumber = "200", UnitPrice = "3" };
            config.FlexoConfig.FlexoArticlesTable[1] = new FlexoArticles { ArticleName = "Tea", ArticleNumber = "300", UnitPrice = "2" };
            return config;
        }

        /// <summary>
        /// Writes the configuration with its first terminal on the given ports and opens the window.
        /// </summary>
        protected void Start(PayClientConfig config, int port, int posPort)
        {
            Terminal profile = config.TerminalConfig.GetSelectedTerminal();
            profile.Port = port.ToString();
            profile.DevicePort = posPort.ToString();
            XmlConfig.SetXmlConfig(PayClientConfig.ConfigFile, config, typeof(PayClientConfig));
            XmlConfig.SetXmlConfig(OpiCommConfig.ConfigFile, new OpiCommConfig { POSIpAddress = "127.0.0.1" }, typeof(OpiCommConfig));
            // As under Application.Run, so the pump's fuelling worker reports on the UI thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form = FormPosTests.Start();
            Control status = Find("txtStatus");
            status.TextChanged += (sender, e) => statuses.Add(status.Text);
        }

        protected string Status => Find("txtStatus").Text;

        protected decimal Amount()
        {
            form.GetCurrencyAndAmount(out string currency, out decimal amount);
            return amount;
        }

        /// <summary>
        /// Types the amount (null keeps the one shown), presses Start and waits for a result in the
        /// status box.
        /// </summary>
        protected void Pay(string amount)
        {
            statuses.Clear();
            if (amount != null)
            {
                Find("txtAmount").Text = amount;
            }
            Click("btnStart");
            WaitFor(() => statuses.Any(s => s != ""));
        }

        protected void SetType(string type) => ((ComboBox)Find("cmbTransactionType")).SelectedItem = type;

        protected void AddProduct(int code, decimal quantity) => Pick("btnAddProduct", "lvProducts", code.ToString(), quantity);

        protected void AddArticle(string name, int quantity) => Pick("btnAddParameter", "lvArticles", name, quantity);

        /// <summary>
        /// Presses the button and, in the dialog it opens, picks the row and quantity and presses OK;
        /// any other dialog (the limit warning) is closed.
        /// </summary>
        private void Pick(string button, string list, string row, decimal quantity)
        {
            using (AnswerDialogs(dialog =>
            {
                Control[] rows = dialog.Controls.Find(list, true);
                if (rows.Length == 0)
                {
                    dialog.Close();
                    return;
                }
                ((ListView)rows[0]).Items.Cast<ListViewItem>().First(i => i.Text == row).Selected = true;
                ((NumericUpDown)Child(dialog, "nudQuantity")).Value = quantity;
                ClickIn(dialog, "btnOK");
            }))
            {
                Click(button);
            }
        }

        protected List<Pump> Pumps() => Find("pnlPumps").Controls.OfType<Pump>().OrderBy(p => p.PumpNumber).ToList();

        protected static Control Child(Control parent, string name) => parent.Controls.Find(name, true)[0];

        protected static string Text(Control parent, string name) => Child(parent, name).Text;

        protected static void ClickIn(Control parent, string name) => ((Button)Child(parent, name)).PerformClick();

        /// <summary>
        /// An item of the pump's menu or of its Send Command submenu.
        /// </summary>
        protected static ToolStripItem MenuItem(Pump pump, string name)
        {
            IEnumerable<ToolStripItem> items = pump.ContextMenuStrip.Items.Cast<ToolStripItem>();
            return items.Concat(items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>())).First(i => i.Name == name);
        }

        protected Control Find(string name) => Child(form, name);

        protected void Click(string name) => ClickIn(form, name);

        protected static string Receipt(Control printer) => Text(printer, "rtbTicketPrinter");

        /// <summary>
        /// The messages with this root element the POS has sent or received, as logged in the session.
        /// </summary>
        protected static List<XElement> Sent(string root) => Logged(SessionAction.XmlRequest, root);

        protected static List<XElement> Received(string root) => Logged(SessionAction.XmlResponse, root);

        private static List<XElement> Logged(SessionAction action, string root) =>
            Session.Records.ToArray().Cast<SessionRecord>().Where(r => r.sessionAction == action && r.shortText.StartsWith(root + " "))
                .Select(r => XElement.Parse(r.text)).ToList();

        /// <summary>
        /// Hands each form that opens over the main window to answer once, from a timer on the UI
        /// thread (it also ticks inside a dialog's own loop), until disposed.
        /// </summary>
        protected IDisposable AnswerDialogs(Action<Form> answer) => AnswerDialogs(form, answer);

        internal static IDisposable AnswerDialogs(Form main, Action<Form> answer)
        {
            var answered = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open != main && open.Visible && answered.Add(open))
                    {
                        answer(open);
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Runs the window's messages until condition holds; fails after the test class's time.
        /// </summary>
        protected void WaitFor(Func<bool> condition) => WaitFor(condition, waitMilliseconds);

        protected static void WaitFor(Func<bool> condition, int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// A reply shows in the status box before its controller's handling of it ends (which may
        /// start the next transaction): lets that handling end before the next click.
        /// </summary>
        protected void Settle()
        {
            var settle = Stopwatch.StartNew();
            WaitFor(() => settle.ElapsedMilliseconds > 500);
        }
    }
}
