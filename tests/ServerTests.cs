using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Server jobs through the window, with reports pushed over loopback by the device stand-in.
    /// </summary>
    public class ServerTests : IDisposable
    {
        private const string FinalReport = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!DOCTYPE Final_Report SYSTEM \"report.dtd\">\n<Final_Report><Batch>7</Batch></Final_Report>\n";
        private const string AutoReport = "<?xml version=\"1.0\"?>\n<!DOCTYPE Auto_Report>\n<Auto_Report><Batch>8</Batch></Auto_Report>\n";
        private const string FlipperTest = "<?xml version=\"1.0\"?>\n<!DOCTYPE Test_Message>\n<Test_Message><Flipper>1</Flipper></Test_Message>\n";
        private const string MetalTest = "<?xml version=\"1.0\"?>\n<!DOCTYPE Test_Message>\n<Test_Message><Line>1</Line></Test_Message>\n";
        private const string ProductionReport = "<?xml version=\"1.0\"?>\n<!DOCTYPE MD_3000ProductionReport>\n<MD_3000ProductionReport><Line>1</Line></MD_3000ProductionReport>\n";

        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string cwDir;
        private readonly string mdDir;
        private readonly int port = Device.FreePort();
        private readonly string userConfig = File.Exists(configFile()) ? File.ReadAllText(configFile()) : null;
        private Form gui;

        public ServerTests()
        {
            cwDir = Path.Combine(dir, "EWK");
            mdDir = Path.Combine(dir, "MD");
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            if (gui != null)
            {
                Ui.Run(() => { if (!gui.IsDisposed) { Ui.Find<Button>(gui, "cmdStopButton").PerformClick(); gui.Dispose(); } });
            }
            File.Delete(configFile());
            if (userConfig != null)
            {
                File.WriteAllText(configFile(), userConfig);
            }
        }

        private static string configFile()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LorvoLio", "XMLSupportKit", "CSharpTestServer", "Config.xml");
        }

        /// <summary>
        /// Lets a first start write the default Config.xml, then sets the port, both folders and
        /// the given entries in it.
        /// </summary>
        private void writeConfig(params string[] entries)
        {
            File.Delete(configFile());
            Ui.Run(() => new ServerTestGUI.ServerTestGUI().Dispose());
            string text = File.ReadAllText(configFile());
            string[] all = new string[] { "LocalServerPort", port.ToString(), "EWK_XMLReportPath", cwDir, "MD_XMLReportPath", mdDir };
            foreach (string[] list in new string[][] { all, entries })
            {
                for (int i = 0; i < list.Length; i += 2)
                {
                    text = Regex.Replace(text, "(<Name>" + list[i] + "</Name>\\s*<Value>)[^<]*", "${1}" + list[i + 1]);
                }
            }
            File.WriteAllText(configFile(), text);
        }

        private Form open()
        {
            return gui = Ui.Run(() => { Form f = new ServerTestGUI.ServerTestGUI(); f.Show(); return f; });
        }

        private Form openListening(params string[] entries)
        {
            writeConfig(entries);
            open();
            Ui.Click(gui, "cmdStartButton");
            Assert.Equal("Listening on port " + port, Ui.Text(gui, "statusLabel"));
            return gui;
        }

        private void push(string xml, string counter, string count)
        {
            Assert.True(Device.Send(port, xml));
            Ui.WaitFor(() => Ui.Text(gui, counter) == count, counter + " = " + count);
        }

        private static string saved(string folder, string docType)
        {
            string[] files = Directory.GetFiles(Path.Combine(folder, docType));
            Assert.Single(files);
            return File.ReadAllText(files[0]);
        }

        private bool isChecked(string name)
        {
            return Ui.Run(() => Ui.Find<CheckBox>(gui, name).Checked);
        }

        private void check(string name, bool value)
        {
            Ui.Run(() => { Ui.Find<CheckBox>(gui, name).Checked = value; });
        }

        [Fact]
        public void StartStopAndAPortAlreadyTaken()
        {
            openListening();
            Assert.False(Ui.Run(() => Ui.Find<Button>(gui, "cmdStartButton").Enabled));
            Assert.True(Ui.Run(() => Ui.Find<Button>(gui, "cmdStopButton").Enabled));

            Form first = gui;
            Form second = open();
            Ui.Post(() => Ui.Find<Button>(second, "cmdStartButton").PerformClick());
            Ui.Answer("Listen Error", "OK");
            Ui.WaitFor(() => Ui.Text(second, "statusLabel").StartsWith("Unable to listen on port " + port), "status");
            Assert.True(Ui.Run(() => Ui.Find<Button>(second, "cmdStartButton").Enabled));
            Ui.Run(() => second.Dispose());

            gui = first;
            Ui.Click(gui, "cmdStopButton");
            Assert.Equal("Connection Stopped!", Ui.Text(gui, "statusLabel"));
            Assert.True(Ui.Run(() => Ui.Find<Button>(gui, "cmdStartButton").Enabled));
            Assert.False(Device.Send(port, FinalReport));
        }

        [Fact]
        public void CheckweigherReportsAreCountedShownNewestFirstAndSaved()
        {
            openListening();
            push(FinalReport, "CW_COUNT_FINALREPORT", "1");
            push(AutoReport, "CW_COUNT_AUTOREPORT", "1");
            push(FlipperTest, "CW_COUNT_TESTMESSAGE", "1");

            Assert.Equal("3", Ui.Text(gui, "CW_COUNT_TOTAL"));
            Assert.Equal("0", Ui.Text(gui, "MD_COUNT_TOTAL"));
            string display = Ui.Text(gui, "display");
            Assert.True(display.IndexOf("<Flipper>") < display.IndexOf("<Auto_Report>"));
            Assert.True(display.IndexOf("<Auto_Report>") < display.IndexOf("<Final_Report>"));
            Assert.Equal(FinalReport, saved(cwDir, "Final_Report"));
            Assert.Equal(AutoReport, saved(cwDir, "Auto_Report"));
            Assert.Equal(FlipperTest, saved(cwDir, "Test_Message"));
        }
    }
}
