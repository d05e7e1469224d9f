/*
 * Tests that the main window starts as the program starts it. Each test class instance moves into
 * a new temporary working directory, so the configuration files are created there and removed on
 * dispose. Start shows the form and handles pending window messages once, so the load-time work
 * has run before any assertion. The tests cover the first start writing both configuration files
 * and choosing the retail control, amount parsing with the separators in either culture's order,
 * and starting with the controller saved in the configuration.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Midaria.OpiCom;
using Midaria.OpiCom.Utility;
using PayClient.Config;
using PayClient.Forms;
using PayClient.UserControls;
using Xunit;

namespace PayClient.Tests
{
    /// <summary>
    /// Starts the main window as Program.Main does, in a working directory of its own.
    /// </summary>
    public class FormPosTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own directory,
        /// and the field initializer switches into it before any form is built.
        /// </summary>
        private readonly OwnDirectory directory = new OwnDirectory();

        public void Dispose() => directory.Dispose();

        internal static FormPos Start()
        {
            var form = new FormPos();
            form.Show();
            // Lets the Load handling run, so the controller and its control exist when Start
            // returns.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void FirstStartWritesDefaultsAndShowsRetail()
        {
            using (var form = Start())
            {
                Assert.True(File.Exists(OpiCommConfig.ConfigFile));
                Assert.True(File.Exists(PayClientConfig.ConfigFile));
                Assert.IsType<UserControlRetail>(form.PosController.UserControlPos);
                Assert.Same(form, form.PosController.UserControlPos.FindForm());
                Assert.NotNull(form.PosController.UserControlPos.AdditionalTransactionOptions);
                form.Close();
            }
        }

        [Fact]
        public void AmountWithBothSeparatorsInTheOtherCulturesOrder()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            using (var form = Start())
            {
                // Each pair types an amount whose separators are the reverse of the culture's own.
                // In en-US, '€ 1.234,50' must still read as 1234.50, and in nl-NL, '€ 1,234.50'
                // must read the same.
                foreach (var typed in new[] { new[] { "en-US", "€ 1.234,50" }, new[] { "nl-NL", "€ 1,234.50" } })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(typed[0]);
                    form.Controls.Find("txtAmount", true)[0].Text = typed[1];
                    string currency;
                    decimal amount;
                    // The culture is restored in finally, so a failed parse does not leave the
                    // thread in the test culture.
                    try { form.GetCurrencyAndAmount(out currency, out amount); }
                    finally { Thread.CurrentThread.CurrentCulture = culture; }
                    Assert.Equal(new object[] { "EUR", 1234.50m }, new object[] { currency, amount });
                }
                form.Close();
            }
        }

        [Fact]
        public void StartsWithTheConfiguredController()
        {
            // Written before Start, so the form reads Vending from the file rather than from the
            // defaults.
            XmlConfig.SetXmlConfig(PayClientConfig.ConfigFile, new PayClientConfig { ControllerController = ControllerType.Vending }, typeof(PayClientConfig));
            using (var form = Start())
            {
                Assert.IsType<UserControlVending>(form.PosController.UserControlPos);
                Assert.Same(form, form.PosController.UserControlPos.FindForm());
                form.Close();
            }
        }
    }

    /// <summary>
    /// A working directory of its own, where the program reads and writes its configuration, until
    /// disposed.
    /// </summary>
    internal sealed class OwnDirectory : IDisposable
    {
        /// <summary>
        /// Captured when the object is created, before the directory changes, so Dispose can return
        /// to it.
        /// </summary>
        private readonly string previous = Directory.GetCurrentDirectory();
        private readonly string path = Path.Combine(Path.GetTempPath(), "payclient-" + Guid.NewGuid().ToString("N"));

        public OwnDirectory()
        {
            Directory.CreateDirectory(path);
            Directory.SetCurrentDirectory(path);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            // The directory is left first, then deleted recursively together with everything the
            // program wrote there.
            Directory.Delete(path, true);
        }
    }
}
