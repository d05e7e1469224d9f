using System;
using System.IO;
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
        private readonly OwnDirectory directory = new OwnDirectory();

        public void Dispose() => directory.Dispose();

        internal static FormPos Start()
        {
            var form = new FormPos();
            form.Show();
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
        public void StartsWithTheConfiguredController()
        {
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
            Directory.Delete(path, true);
        }
    }
}
