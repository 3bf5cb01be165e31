/*
 * Tests the message and save rules without the window. The test object is the callback interface
 * of a ServerModuleWrapper listening on a free port, and alertReport queues each received report.
 * receive pushes a document with Device.Send and then takes the next report from the queue. The
 * constructor writes the port into the module configuration, starts monitoring and waits until the
 * module listens; Dispose stops it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using CWXmlStack;
using DLLWrapperLibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The message and save rules, on documents received by a server module over loopback.
    /// </summary>
    public class StackTests : ServerTestGUI.ServerAppInterface, IDisposable
    {
        /// <summary>
        /// Filled by alertReport and drained by receive.
        /// </summary>
        private readonly BlockingCollection<CWXmlDataWrapper> reports = new BlockingCollection<CWXmlDataWrapper>();
        private readonly int port = Device.FreePort();
        private readonly ServerModuleWrapper server;

        public StackTests()
        {
            server = new ServerModuleWrapper(this);
            // Written before startMonitoring, so that the module listens on this test's port.
            DLLWrapper.writeConfigurationFile("", 0, port);
            Assert.True(server.startMonitoring());
            Ui.WaitFor(() => server.isListening(), "listening");
        }

        public void Dispose()
        {
            server.stopMonitoring();
        }

        /// <summary>
        /// Callbacks without a report are ignored here.
        /// </summary>
        void ServerTestGUI.ServerAppInterface.alert() { }

        void ServerTestGUI.ServerAppInterface.alertServerError() { }

        void ServerTestGUI.ServerAppInterface.alertReport(CWXmlDataWrapper report)
        {
            reports.Add(report);
        }

        private CWXmlDataWrapper receive(string xml)
        {
            CWXmlDataWrapper report;
            Assert.True(Device.Send(port, xml));
            // The ten-second timeout fails the test instead of hanging when no report arrives.
            Assert.True(reports.TryTake(out report, 10000));
            return report;
        }

        [Fact]
        public void DocumentTypeNameAttributeAndTestElementAreReadFromTheMessage()
        {
            string final = "<?xml version=\"1.0\"?>\n<!DOCTYPE Final_Report SYSTEM \"report.dtd\">\n<Final_Report><Batch>7</Batch></Final_Report>\n";
            CWXmlDataWrapper report = receive(final);
            // The doc type stays empty until getDocTypeStringParam parses it.
            Assert.Equal("", report.getDocTypeString());
            report.getDocTypeStringParam();
            Assert.Equal("Final_Report", report.getDocTypeString());
            Assert.Equal(final, report.toXmlString());
            Assert.Equal("127.0.0.1", report.getServerIPAddress());
            Assert.Equal("", report.getAttributeNameParam());
            // With null, the check looks for an element that Final_Report lacks but the nested
            // Flipper in the Test_Message below has; an explicit name such as Batch is found
            // directly.
            Assert.False(report.getTestMessageElement(null));
            Assert.True(report.getTestMessageElement("Batch"));

            // An internal DTD subset still gives the doctype name, and the name attribute is read.
            report = receive("<!DOCTYPE Metaldetector_Message [<!ELEMENT Metaldetector_Message ANY>]>\n<Metaldetector_Message name=\"WARNING\"><Text>coil</Text></Metaldetector_Message>");
            report.getDocTypeStringParam();
            Assert.Equal("Metaldetector_Message", report.getDocTypeString());
            Assert.Equal("WARNING", report.getAttributeNameParam());

            report = receive("<!DOCTYPE Test_Message>\n<Test_Message><Line><Flipper>2</Flipper></Line></Test_Message>");
            Assert.True(report.getTestMessageElement(null));

            // Without a DOCTYPE the type is empty, even though the root element is Final_Report.
            report = receive("<Final_Report name=\"x\"/>");
            report.getDocTypeStringParam();
            Assert.Equal("", report.getDocTypeString());

            // A truncated document gives an empty type, no name and no test element.
            report = receive("<!DOCTYPE Final_Report>\n<Final_Report><Batch>");
            report.getDocTypeStringParam();
            Assert.Equal("", report.getDocTypeString());
            Assert.Equal("", report.getAttributeNameParam());
            Assert.False(report.getTestMessageElement(null));
        }

        [Fact]
        public void SaveChoosesTheFolderByDeviceAndProductTypeAndSavesNothingWhenNotAsked()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            CWXmlSaveSettings settings = new CWXmlSaveSettings();
            settings.ewkReportFolderPath = Path.Combine(dir, "cw");
            settings.productTypeFolderPath = Path.Combine(dir, "cwTypes");
            settings.ewkReportFolderPathMD = Path.Combine(dir, "md");
            settings.productTypeFolderPathMD = Path.Combine(dir, "mdTypes");
            CWXmlDataWrapper report = receive("<!DOCTYPE Producttype>\n<Producttype><Article>1</Article></Producttype>");
            IntPtr module = server.getServerModule();

            // When saving is not asked for, nothing is written, not even the root folder.
            Assert.False(settings.saveIfSpecifiedServer(module, report, "127.0.0.1", "Final_Report", false, false));
            Assert.False(Directory.Exists(dir));

            // Producttype goes to the product-type folder of its device side, while other types go
            // to the report folder in a subfolder named after them. The last flag picks the metal
            // detector folders, and saving the same type twice gives two files.
            Assert.True(settings.saveIfSpecifiedServer(module, report, "127.0.0.1", "Final_Report", true, false));
            Assert.True(settings.saveIfSpecifiedServer(module, report, "127.0.0.1", "Final_Report", true, false));
            Assert.True(settings.saveIfSpecifiedServer(module, report, "127.0.0.1", "Producttype", true, false));
            Assert.True(settings.saveIfSpecifiedServer(module, report, "127.0.0.1", "METAL", true, true));
            Assert.True(settings.saveIfSpecifiedServer(module, report, "127.0.0.1", "Producttype", true, true));

            Assert.Equal(2, Directory.GetFiles(Path.Combine(dir, "cw", "Final_Report")).Length);
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "cwTypes", "Producttype")));
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "md", "METAL")));
            string[] files = Directory.GetFiles(Path.Combine(dir, "mdTypes", "Producttype"));
            Assert.Equal(report.toXmlString(), File.ReadAllText(Assert.Single(files)));
            // Four folders in all: cw, cwTypes, md and mdTypes.
            Assert.Equal(4, Directory.GetDirectories(dir).Length);
        }
    }
}
