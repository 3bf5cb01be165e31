/*
 * Drives the server window end to end over loopback. Each test writes a Config.xml into the shared
 * application-data folder and opens ServerTestGUI on the shared UI thread through Ui. It then
 * clicks and edits controls, pushes XML documents to the listening port with Device.Send, and
 * checks labels, saved files and config values. The form most recently opened is kept in gui;
 * Dispose stops and disposes it, deletes the config and puts back whatever config existed when the
 * test object was built. writeConfig has to run before open for a test to control the port and
 * both report folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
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
        /// <summary>
        /// Sample documents; the tests expect each one filed under a folder named after its DOCTYPE
        /// and compare the saved file byte for byte with these strings.
        /// </summary>
        private const string FinalReport = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!DOCTYPE Final_Report SYSTEM \"report.dtd\">\n<Final_Report><Batch>7</Batch></Final_Report>\n";
        private const string AutoReport = "<?xml version=\"1.0\"?>\n<!DOCTYPE Auto_Report>\n<Auto_Report><Batch>8</Batch></Auto_Report>\n";
        /// <summary>
        /// FlipperTest and MetalTest share the Test_Message doctype, yet the Flipper one is counted
        /// and saved on the checkweigher side and the Line one on the metal detector side, as the
        /// two report tests assert.
        /// </summary>
        private const string FlipperTest = "<?xml version=\"1.0\"?>\n<!DOCTYPE Test_Message>\n<Test_Message><Flipper>1</Flipper></Test_Message>\n";
        private const string MetalTest = "<?xml version=\"1.0\"?>\n<!DOCTYPE Test_Message>\n<Test_Message><Line>1</Line></Test_Message>\n";
        private const string ProductionReport = "<?xml version=\"1.0\"?>\n<!DOCTYPE MD_3000ProductionReport>\n<MD_3000ProductionReport><Line>1</Line></MD_3000ProductionReport>\n";

        /// <summary>
        /// A per-test root made unique by a GUID, so report folders from different tests never mix.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string cwDir;
        private readonly string mdDir;
        /// <summary>
        /// Found by briefly binding port 0 on loopback; the same value goes into Config.xml and
        /// into every Send.
        /// </summary>
        private readonly int port = Device.FreePort();
        /// <summary>
        /// Read before any test touches the file; null means none existed, so Dispose leaves the
        /// file deleted.
        /// </summary>
        private readonly string userConfig = File.Exists(configFile()) ? File.ReadAllText(configFile()) : null;
        private Form gui;

        public ServerTests()
        {
            // Neither report folder is created here; only the server's saves create them, which
            // lets the metal detector test assert that the checkweigher folder never appeared.
            cwDir = Path.Combine(dir, "EWK");
            mdDir = Path.Combine(dir, "MD");
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            if (gui != null)
            {
                // Stop is clicked before disposing, so the next test can listen on its own port;
                // the IsDisposed check covers tests that already disposed the form or closed it
                // through Exit.
                Ui.Run(() => { if (!gui.IsDisposed) { Ui.Find<Button>(gui, "cmdStopButton").PerformClick(); gui.Dispose(); } });
            }
            // File.Delete does nothing when the file is absent, so this is harmless for tests that
            // never wrote a config.
            File.Delete(configFile());
            if (userConfig != null)
            {
                File.WriteAllText(configFile(), userConfig);
            }
        }

        private static string configFile()
        {
            // One machine-wide file that the form reads and writes, which is why every test runs
            // serially and restores it.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LorvoLio", "XMLSupportKit", "CSharpTestServer", "Config.xml");
        }

        /// <summary>
        /// Lets a first start write the default Config.xml, then sets the port, both folders and
        /// the given entries in it.
        /// </summary>
        private void writeConfig(params string[] entries)
        {
            // Deleting first makes the form's constructor write fresh defaults, so edits start
            // from a known text instead of an earlier test's leftovers.
            File.Delete(configFile());
            // Constructing and disposing the form without showing it is enough to produce the
            // file, which is read on the next line.
            Ui.Run(() => new ServerTestGUI.ServerTestGUI().Dispose());
            string text = File.ReadAllText(configFile());
            // Names sit at even indexes and values at odd ones; the fixed pairs are applied first,
            // so a later entry such as LocalServerPort abc overrides the port written just before.
            string[] all = new string[] { "LocalServerPort", port.ToString(), "EWK_XMLReportPath", cwDir, "MD_XMLReportPath", mdDir };
            foreach (string[] list in new string[][] { all, entries })
            {
                for (int i = 0; i < list.Length; i += 2)
                {
                    // Only the text after the matching <Value> is replaced; a name that is not in
                    // the file leaves the text unchanged. ${1} is used rather than $1 because
                    // values start with digits: for port 4711, $14711 would name a group that does
                    // not exist.
                    text = Regex.Replace(text, "(<Name>" + list[i] + "</Name>\\s*<Value>)[^<]*", "${1}" + list[i + 1]);
                }
            }
            File.WriteAllText(configFile(), text);
        }

        private Form open()
        {
            // The form is created and shown on the UI thread and also stored in gui, so helpers
            // and Dispose act on the newest window.
            return gui = Ui.Run(() => { Form f = new ServerTestGUI.ServerTestGUI(); f.Show(); return f; });
        }

        private void openListening()
        {
            writeConfig();
            open();
            start();
        }

        private void start()
        {
            Ui.Click(gui, "cmdStartButton");
            // The status text carries the port, which proves that the form took LocalServerPort
            // from the config written beforehand.
            Assert.Equal("Listening on port " + port, Ui.Text(gui, "statusLabel"));
        }

        private void push(string xml, string counter, string count)
        {
            // Send is true only when the sender process exits with code 0; the counter label
            // changes later, so it is polled for up to ten seconds until it reads count.
            Assert.True(Device.Send(port, xml));
            Ui.WaitFor(() => Ui.Text(gui, counter) == count, counter + " = " + count);
        }

        private static string saved(string folder, string docType)
        {
            // Reports are looked up in a subfolder named after their type. Assert.Single fails if
            // zero or several files were saved, and GetFiles throws if the folder was never made.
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
            // A second window configured for the same port has to fail to listen. Its click is
            // posted because it ends in a modal Listen Error box, which Answer then dismisses.
            Form second = open();
            Ui.Post(() => Ui.Find<Button>(second, "cmdStartButton").PerformClick());
            Ui.Answer("Listen Error", "OK");
            Ui.WaitFor(() => Ui.Text(second, "statusLabel").StartsWith("Unable to listen on port " + port), "status");
            Assert.True(Ui.Run(() => Ui.Find<Button>(second, "cmdStartButton").Enabled));
            Ui.Run(() => second.Dispose());

            // open() replaced gui with the second window, so it is pointed back at the first one;
            // the stop below and Dispose then act on the listening form.
            gui = first;
            Ui.Click(gui, "cmdStopButton");
            Assert.Equal("Connection Stopped!", Ui.Text(gui, "statusLabel"));
            Assert.True(Ui.Run(() => Ui.Find<Button>(gui, "cmdStartButton").Enabled));
            // Once stopped, nothing accepts on the port, so the sender exits with a non-zero code.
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
            // The display lists newest first: the Flipper test pushed last comes before the Auto
            // report, which comes before the Final report.
            Assert.True(display.IndexOf("<Flipper>") < display.IndexOf("<Auto_Report>"));
            Assert.True(display.IndexOf("<Auto_Report>") < display.IndexOf("<Final_Report>"));
            Assert.Equal(FinalReport, saved(cwDir, "Final_Report"));
            Assert.Equal(AutoReport, saved(cwDir, "Auto_Report"));
            Assert.Equal(FlipperTest, saved(cwDir, "Test_Message"));
        }

        [Fact]
        public void MetalDetectorMessagesAreCountedOnTheirTabShownAndSaved()
        {
            openListening();
            push(metal("METAL"), "MD_COUNT_METALMESSAGE", "1");
            push(metal("GUARD"), "MD_COUNT_GUARDMESSAGE", "1");
            push(ProductionReport, "MD_COUNT_PRODUCTIONREPORT", "1");
            push(MetalTest, "MD_COUNT_TESTMESSAGE", "1");

            Assert.Equal("4", Ui.Text(gui, "MD_COUNT_TOTAL"));
            Assert.Equal("0", Ui.Text(gui, "CW_COUNT_TOTAL"));
            // Metal detector traffic goes only to displayMD, so the checkweigher display stays
            // empty.
            Assert.Equal("", Ui.Text(gui, "display"));
            string display = Ui.Text(gui, "displayMD");
            Assert.True(display.IndexOf("<Line>1</Line></Test_Message>") < display.IndexOf("name=\"METAL\""));
            // METAL and GUARD messages are filed by their name attribute, not under their
            // Metaldetector_Message doctype.
            Assert.Equal(metal("METAL"), saved(mdDir, "METAL"));
            Assert.Equal(metal("GUARD"), saved(mdDir, "GUARD"));
            Assert.Equal(ProductionReport, saved(mdDir, "MD_3000ProductionReport"));
            Assert.Equal(MetalTest, saved(mdDir, "Test_Message"));
            Assert.False(Directory.Exists(cwDir));
        }

        private static string metal(string name)
        {
            // The name attribute is what decides the counter and the save folder of a metal
            // detector message.
            return "<?xml version=\"1.0\"?>\n<!DOCTYPE Metaldetector_Message>\n<Metaldetector_Message name=\"" + name + "\"><Line>1</Line></Metaldetector_Message>\n";
        }

        private static string configValue(string name)
        {
            // A failed match yields an empty Groups[1].Value, so a missing entry reads as ""
            // rather than throwing.
            return Regex.Match(Ui.Run(() => File.ReadAllText(configFile())), "<Name>" + name + "</Name>\\s*<Value>([^<]*)").Groups[1].Value;
        }

        private void selectTab(int index)
        {
            // Index 2 is the tab with the save settings, the one whose controls the tests use
            // after selecting it.
            Ui.Run(() => { Ui.Find<TabControl>(gui, "XMLServerTabMain").SelectedIndex = index; });
        }

        [Fact]
        public void SettingsSelectCancelAndApplyWithTheCopyOfTheOldReports()
        {
            string run = Path.Combine(dir, "run");
            string moved = Path.Combine(dir, "EWK2");
            Directory.CreateDirectory(run);
            // An XML folder holding report.xsl sits beside run, and run becomes the working
            // directory; after Apply that folder is expected inside the new checkweigher path. The
            // finally block restores the old working directory.
            Directory.CreateDirectory(Path.Combine(dir, "XML"));
            File.WriteAllText(Path.Combine(dir, "XML", "report.xsl"), "<xsl/>");
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = run;
            try
            {
                openListening();
                push(FinalReport, "CW_COUNT_FINALREPORT", "1");
                selectTab(2);

                Ui.Click(gui, "cmdDeselectAll");
                Ui.Click(gui, "cmdDeselectAllMD");
                Assert.All(checkBoxes(), c => Assert.False(c));
                Ui.Click(gui, "cmdSelectAll");
                Ui.Click(gui, "cmdSelectAllMD");
                Assert.All(checkBoxes(), c => Assert.True(c));
                Ui.Click(gui, "cmdDeselectAll");
                // Cancel after a deselect brings back the last applied state, with every box
                // checked.
                Ui.Click(gui, "cmdFileCancel");
                Assert.All(checkBoxes(), c => Assert.True(c));

                check("CW_CHECK_FINALREPORT", false);
                Ui.SetText(gui, "CW_FOLDERPATH", moved);
                Ui.SetText(gui, "MD_FOLDERPATH", Path.Combine(dir, "MD2"));
                // The click is posted because changed paths raise a modal question. Answering Yes
                // copies the XML folder and the old reports into the new path, saves Config.xml
                // and zeroes the counters, as the waits below check.
                Ui.Post(() => Ui.Find<Button>(gui, "cmdFileApply").PerformClick());
                Ui.Answer("One or more XML paths have changed", "Yes");

                Ui.WaitFor(() => File.Exists(Path.Combine(moved, "XML", "report.xsl")), "XML folder copied");
                Ui.WaitFor(() => Directory.Exists(Path.Combine(moved, "Final_Report")), "old reports copied");
                Ui.WaitFor(() => configValue("EWK_XMLReportPath") == moved, "Config.xml saved");
                Assert.Equal(Path.Combine(dir, "MD2"), configValue("MD_XMLReportPath"));
                Assert.Equal(FinalReport, saved(moved, "Final_Report"));
                Assert.Equal("False", configValue("EWK_FinalReport"));
                Assert.Equal("0", Ui.Text(gui, "CW_COUNT_FINALREPORT"));
                Assert.Equal("0", Ui.Text(gui, "CW_COUNT_TOTAL"));

                // With Final_Report switched off, the report is counted under ANYREPORT and is
                // still saved next to the copied one, which makes two files.
                push(FinalReport, "CW_COUNT_ANYREPORT", "1");
                Assert.Equal("0", Ui.Text(gui, "CW_COUNT_FINALREPORT"));
                Assert.Equal(2, Directory.GetFiles(Path.Combine(moved, "Final_Report")).Length);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        private bool[] checkBoxes()
        {
            List<bool> states = new List<bool>();
            Ui.Run(() => collect(gui, states));
            // Exactly 23 boxes are expected across the whole form, the same number as the True
            // values in a default config.
            Assert.Equal(23, states.Count);
            return states.ToArray();
        }

        /// <summary>
        /// Walks the whole control tree depth first, parent before children, so nested tab pages
        /// and group boxes are included.
        /// </summary>
        private static void collect(Control parent, List<bool> states)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is CheckBox) { states.Add(((CheckBox)c).Checked); }
                collect(c, states);
            }
        }

        [Fact]
        public void TabSwitchAsksToSaveAndReturnOnTheSettingsTabSaves()
        {
            writeConfig();
            open();
            selectTab(2);
            check("CW_CHECK_AUTOREPORT", false);
            // Leaving the settings tab with unsaved changes raises a Save changes box: Yes writes
            // the config, while No puts the box back and leaves the file as it was.
            Ui.Post(() => selectTab(0));
            Ui.Answer("Save changes", "Yes");
            Ui.WaitFor(() => configValue("EWK_AutoReport") == "False", "saved on Yes");

            selectTab(2);
            check("CW_CHECK_ENTRYREPORT", false);
            Ui.Post(() => selectTab(0));
            Ui.Answer("Save changes", "No");
            Ui.WaitFor(() => isChecked("CW_CHECK_ENTRYREPORT"), "restored on No");
            Assert.Equal("True", configValue("EWK_EntryReport"));

            selectTab(2);
            Ui.SetText(gui, "textLocalServerPort", "12345");
            // The private key handler is invoked by reflection with a Return key event; Return on
            // the tab control saves at once.
            Ui.Call(gui, "XMLServerTabMain_KeyDown", Ui.Find<TabControl>(gui, "XMLServerTabMain"), new KeyEventArgs(Keys.Return));
            Assert.Equal("12345", configValue("LocalServerPort"));

            // After each Apply, a single change (the port or one box) must enable Apply again.
            Ui.Click(gui, "cmdFileApply");
            Ui.SetText(gui, "textLocalServerPort", "12346");
            Assert.True(Ui.Run(() => Ui.Find<Button>(gui, "cmdFileApply").Enabled), "port");
            foreach (string box in new string[] { "CW_CHECK_INTERMEDIATEREPORT", "MD_CHECK_ANYREPORT", "MD_CHECK_REMOTEMESSAGE", "MD_CHECK_TESTREPORT", "MD_CHECK_EVENTMESSAGE" })
            {
                Ui.Click(gui, "cmdFileApply");
                check(box, false);
                Assert.True(Ui.Run(() => Ui.Find<Button>(gui, "cmdFileApply").Enabled), box);
            }

            // With a non-numeric port, Port Error is shown, the field goes back to the last good
            // value 12346, and the other pending change is still saved.
            Ui.SetText(gui, "textLocalServerPort", "abc");
            Ui.Post(() => Ui.Find<Button>(gui, "cmdFileApply").PerformClick());
            Ui.Answer("Port Error", "OK");
            Ui.WaitFor(() => Ui.Text(gui, "textLocalServerPort") == "12346", "port put back");
            Ui.WaitFor(() => configValue("LocalServerPort") == "12346" && configValue("MD_EventMessage") == "False", "saved without the bad port");

            Ui.Run(() => gui.Dispose());
            // A config holding a non-numeric port is read back as the default port 60000.
            writeConfig("LocalServerPort", "abc");
            open();
            Assert.Equal("60000", Ui.Text(gui, "textLocalServerPort"));
        }

        [Fact]
        public void ConfigDefaultsOnFirstStartAreReadBackAndThePortReachesTheModule()
        {
            // A first start with no file writes the defaults: port 60000 and 23 True values.
            File.Delete(configFile());
            open();
            Ui.Run(() => gui.Dispose());
            Assert.Equal("60000", configValue("LocalServerPort"));
            Assert.Equal(23, Regex.Matches(File.ReadAllText(configFile()), "<Value>True</Value>").Count);

            writeConfig("EWK_FinalReport", "False", "MD_GuardMessage", "False");
            // Removes the whole EWK_RandomSample Param; the form then shows that box unchecked, so
            // an entry missing from the file reads as false, not as the default true.
            File.WriteAllText(configFile(), Regex.Replace(File.ReadAllText(configFile()), "\\s*<Param>\\s*<Name>EWK_RandomSample</Name>[^/]*</Value>\\s*</Param>", ""));
            open();
            start();
            Assert.Equal(port.ToString(), Ui.Text(gui, "textLocalServerPort"));
            Assert.Equal(cwDir, Ui.Text(gui, "CW_FOLDERPATH"));
            Assert.Equal(mdDir, Ui.Text(gui, "MD_FOLDERPATH"));
            Assert.False(isChecked("CW_CHECK_FINALREPORT"));
            Assert.False(isChecked("MD_CHECK_GUARDMESSAGE"));
            Assert.True(isChecked("CW_CHECK_TESTMESSAGE"));
            Assert.False(isChecked("CW_CHECK_RANDOMSAMPLE"));
        }

        [Fact]
        public void ClearEmptiesDisplayAndCountersAndExitClosesTheWindow()
        {
            openListening();
            push(FinalReport, "CW_COUNT_FINALREPORT", "1");
            Ui.Click(gui, "cmdClearbutton");
            Assert.Equal("", Ui.Text(gui, "display"));
            Assert.Equal("0", Ui.Text(gui, "CW_COUNT_TOTAL"));
            push(AutoReport, "CW_COUNT_AUTOREPORT", "1");
            // Clear empties the display, so after one more push it holds only the new report.
            Assert.DoesNotContain("Final_Report", Ui.Text(gui, "display"));

            Ui.Click(gui, "cmdExit");
            // Exit disposes the form, so Dispose skips the stop-and-dispose step.
            Assert.True(gui.IsDisposed);
        }

        [Fact]
        public void ModuleErrorReachesTheErrorBox()
        {
            openListening();
            // Connecting and closing without sending data makes the module report an empty
            // message. Its ERROR box is dismissed, and the text is read through the form's private
            // server field into a 1000-character buffer.
            new TcpClient("127.0.0.1", port).Close();
            Ui.Answer("ERROR", "OK");
            StringBuilder st = new StringBuilder(1000);
            DLLWrapperLibrary.ServerModuleWrapper server = (DLLWrapperLibrary.ServerModuleWrapper)Ui.Field(gui, "server");
            Assert.True(server.getServerErrorMessage(st, st.Capacity));
            Assert.Equal("Empty message received from 127.0.0.1", st.ToString());
        }

        [Fact]
        public void TypeSwitchedOffFallsToAnyOtherAndNothingIsCountedWithThatOffToo()
        {
            writeConfig("EWK_FinalReport", "False", "MD_MetalMessage", "False");
            open();
            // With a type switched off, the document falls to the ANY counter and is still saved
            // (true), while the type's own counter stays zero.
            Assert.True((bool)Ui.Call(gui, "checkIfToSaveAndIncCounter", "Final_Report", false));
            Assert.True((bool)Ui.Call(gui, "checkIfToSaveAndIncCounter", "METAL", true));
            Assert.Equal(1, (int)Ui.Field(gui, "m_countEwkAnyReport"));
            Assert.Equal(0, (int)Ui.Field(gui, "m_countEwkFinalRep"));
            Assert.Equal(1, (int)Ui.Field(gui, "m_countMdAnyReport"));
            Assert.Equal(0, (int)Ui.Field(gui, "m_countMdMetalMsg"));

            selectTab(2);
            check("CW_CHECK_ANYREPORT", false);
            check("MD_CHECK_ANYREPORT", false);
            Ui.Click(gui, "cmdFileApply");
            // With ANY switched off as well, nothing is saved and both totals read zero.
            Assert.False((bool)Ui.Call(gui, "checkIfToSaveAndIncCounter", "Final_Report", false));
            Assert.False((bool)Ui.Call(gui, "checkIfToSaveAndIncCounter", "METAL", true));
            Assert.Equal(0, (int)Ui.Field(gui, "m_countEwkTotal"));
            Assert.Equal(0, (int)Ui.Field(gui, "m_countMdTotal"));
        }

        [Fact]
        public void DisplayKeepsTheNewestTwentyNewestFirst()
        {
            writeConfig();
            open();
            string expected = "";
            // Twenty-one lines are added. The expected text skips the first and puts each later
            // one in front, so after i = 3 it is [3][2], and the final [21]…[2] holds the newest
            // twenty.
            for (int i = 1; i <= 21; i++)
            {
                // The loop variable is captured, but Run waits for the call to finish, so each
                // call reads the current i before it is incremented.
                Ui.Run(() => ((ServerTestGUI.ServerTestGUI)gui).setText("[" + i + "]"));
                expected = i > 1 ? "[" + i + "]" + expected : expected;
            }
            Assert.Equal(expected, Ui.Text(gui, "display"));
        }
    }
}
