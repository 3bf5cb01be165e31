/*
 * Drives the client test window end to end: each test clicks a button, then checks the command
 * line the fixture device logged and the XML answer the window shows. One Devices fixture is
 * shared by all tests in the class, while xUnit builds a new ClientTests, and so a new window, for
 * every test. The constructor points both port boxes at the fixture devices and fills the
 * parameter boxes with single letters, so each expected line shows which box lands in which
 * parameter slot. The last test instead points the checkweigher at a free port and reads the
 * module's error text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Devices for the client tests: a checkweigher and a metal detector on two loopback ports.
    /// </summary>
    public class Devices : IDisposable
    {
        /// <summary>
        /// Because the fixture lives across all tests, both devices keep counting across them,
        /// which is why send reads Count before each click.
        /// </summary>
        internal readonly Device CW = new Device();
        internal readonly Device MD = new Device();

        public void Dispose()
        {
            CW.Dispose();
            MD.Dispose();
        }
    }

    /// <summary>
    /// Client jobs, each through the window's buttons as a user works them.
    /// </summary>
    public class ClientTests : IClassFixture<Devices>, IDisposable
    {
        /// <summary>
        /// Matches a p1 of the form 2024-01-31T12:00:00 followed by empty p2 and p3; the $ anchors
        /// the end and callers prepend "^10 ".
        /// </summary>
        private const string DateTimeParam = @"p1=""\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d"" p2="""" p3=""""$";
        private readonly Devices devices;
        private readonly Form gui;

        public ClientTests(Devices devices)
        {
            this.devices = devices;
            gui = Ui.Run(() => { Form f = new ClientTestGUI.ClientTestGUI(); f.Show(); return f; });
            // Both ports are set on every construction, since each test gets a fresh window.
            Ui.SetText(gui, "CW_NS_RemotePort", devices.CW.Port.ToString());
            Ui.SetText(gui, "MD_RemotePort", devices.MD.Port.ToString());
            Ui.SetText(gui, "CW_Param1", "A");
            Ui.SetText(gui, "CW_Param2", "B");
            Ui.SetText(gui, "CW_Param3", "C");
            Ui.SetText(gui, "MD_LineNo", "L");
            Ui.SetText(gui, "MD_ArticleNo", "R");
            Ui.SetText(gui, "MD_BatchNo", "N");
        }

        public void Dispose()
        {
            Ui.Run(() => gui.Dispose());
        }

        /// <summary>
        /// Clicks a checkweigher button; returns what the device logged and checks the answer shown.
        /// </summary>
        private string cw(string button)
        {
            return send(devices.CW, button, "answerCW");
        }

        private string md(string button)
        {
            // The metal detector buttons are clicked only after switching the tab control to its
            // second page.
            Ui.Run(() => { Ui.Find<TabControl>(gui, "tabControl1").SelectedIndex = 1; });
            return send(devices.MD, button, "answerMD");
        }

        private string send(Device device, string button, string answerBox)
        {
            // The count taken before the click is handed to Line so the line read belongs to this
            // click.
            int before = device.Count;
            Ui.Click(gui, button);
            string line = device.Line(before);
            string answer = Ui.Text(gui, answerBox);
            Assert.Contains("<!DOCTYPE Remote_Message>", answer);
            // For a line "device: command 1 p1=...", the split yields "device:", "command", "1",
            // so token 2 is the command number the answer must echo.
            Assert.Contains("<Command>" + line.Split(' ')[2] + "</Command>", answer);
            Assert.Contains("<Result>OK</Result>", answer);
            // Drops the 16-character prefix, leaving e.g. "1 p1=\"\" p2=\"\" p3=\"\"".
            return line.Substring("device: command ".Length);
        }

        [Fact]
        public void StateLastErrorAndDeleteErrorFifoSendNoParameters()
        {
            // These commands send empty parameters even though the parameter boxes hold A, B and
            // C.
            Assert.Equal("1 p1=\"\" p2=\"\" p3=\"\"", cw("cmdCheckweigherState"));
            Assert.Equal("2 p1=\"\" p2=\"\" p3=\"\"", cw("cmdGetLastError"));
            Assert.Equal("3 p1=\"\" p2=\"\" p3=\"\"", cw("cmdDeleteErrorFifo"));
        }

        [Fact]
        public void ReportsSendTheBatchIndexAsFirstParameter()
        {
            Assert.Equal("4 p1=\"A\" p2=\"\" p3=\"\"", cw("cmdGetIntermediateReport"));
            Assert.Equal("13 p1=\"A\" p2=\"\" p3=\"\"", cw("cmdGetEntryReport"));
            Assert.Equal("14 p1=\"A\" p2=\"\" p3=\"\"", cw("cmdGetAutoReport"));
            Assert.Equal("15 p1=\"A\" p2=\"\" p3=\"\"", cw("cmdGetFinalReport"));
        }

        [Fact]
        public void ProductTypesGetLoadAndLoadWithSPCfWin()
        {
            Assert.Equal("9 p1=\"A\" p2=\"\" p3=\"\"", cw("cmdGetProducttype"));
            Assert.Equal("5 p1=\"A\" p2=\"B\" p3=\"C\"", cw("cmdLoadProducttype"));
            // Only the first two boxes are sent here, unlike command 5 above.
            Assert.Equal("17 p1=\"A\" p2=\"B\" p3=\"\"", cw("cmdLoadProducttypeSPCfWin"));
        }

        [Fact]
        public void BatchesStartStartWithTypeStopAndActivate()
        {
            Assert.Equal("7 p1=\"A\" p2=\"\" p3=\"\"", cw("cmdStartBatch"));
            Assert.Equal("6 p1=\"A\" p2=\"B\" p3=\"C\"", cw("cmdStartBatchWithType"));
            Assert.Equal("8 p1=\"A\" p2=\"\" p3=\"\"", cw("cmdStopBatch"));
            Assert.Equal("30 p1=\"A\" p2=\"\" p3=\"\"", cw("cmdActivateCancelledBatch"));
        }

        [Fact]
        public void DateTimeAndAutoReportSetting()
        {
            Assert.Matches("^10 " + DateTimeParam, cw("cmdSetDateTime"));
            Assert.Equal("23 p1=\"A\" p2=\"B\" p3=\"\"", cw("cmdChangeAutoReportSetting"));
        }

        [Fact]
        public void FillingSpoutEvaluationAndAutomaticSampling()
        {
            Assert.Equal("25 p1=\"A\" p2=\"B\" p3=\"C\"", cw("cmdStartFillingSpoutEvaluation"));
            Assert.Equal("26 p1=\"A\" p2=\"B\" p3=\"C\"", cw("cmdStartAutomaticSampling"));
        }

        [Fact]
        public void TestMessage()
        {
            Assert.Equal("19 p1=\"\" p2=\"\" p3=\"\"", cw("cmdGetTestMessage"));
        }

        [Fact]
        public void MetalDetectorCommandsGoToTheSecondDevice()
        {
            int cwBefore = devices.CW.Count;
            // Article number goes to p1, batch to p2 and line to p3.
            Assert.Equal("5 p1=\"R\" p2=\"\" p3=\"L\"", md("cmdLoadProductTypeMD"));
            Assert.Equal("7 p1=\"\" p2=\"N\" p3=\"L\"", md("cmdStartBatchMD"));
            Assert.Equal("6 p1=\"R\" p2=\"N\" p3=\"L\"", md("cmdStartBatchWithTypeMD"));
            Assert.Equal("8 p1=\"\" p2=\"\" p3=\"L\"", md("cmdStopBatchMD"));
            Assert.Equal("1001 p1=\"\" p2=\"\" p3=\"\"", md("cmdGetMD3000Status"));
            Assert.Matches("^10 " + DateTimeParam, md("cmdSetDateAndTimeMD"));
            Assert.Equal("1006 p1=\"L\" p2=\"\" p3=\"\"", md("cmdTestRequestMD"));
            // An unchanged checkweigher count shows no metal detector command reached it.
            Assert.Equal(cwBefore, devices.CW.Count);
        }

        [Fact]
        public void UnreachableDeviceShowsTheModuleErrorText()
        {
            int port = Device.FreePort();
            Ui.SetText(gui, "CW_NS_RemotePort", port.ToString());
            // Presetting "old" lets the wait below prove the click cleared the answer box.
            Ui.SetText(gui, "answerCW", "old");

            // The click is posted rather than run through Ui.Click, and Ui.Answer is called with
            // "ERROR" and "OK" while it is pending.
            Ui.Post(() => Ui.Find<Button>(gui, "cmdCheckweigherState").PerformClick());
            Ui.Answer("ERROR", "OK");

            Ui.WaitFor(() => Ui.Text(gui, "answerCW") == "", "empty answer");
            ClientTestGUI.ClientModuleWrapper client = (ClientTestGUI.ClientModuleWrapper)Ui.Field(gui, "client");
            StringBuilder st = new StringBuilder(1000);
            Assert.True(client.getClientErrorMessage(st, st.Capacity));
            Assert.StartsWith("Unable to connect to 127.0.0.1:" + port, st.ToString());
            // A 4-character buffer, shorter than the expected message, must make the call return
            // false.
            Assert.False(client.getClientErrorMessage(new StringBuilder(4), 4));
        }
    }
}
