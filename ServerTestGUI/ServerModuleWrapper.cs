using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using CWXmlStack;
using ServerTestGUI;

namespace DLLWrapperLibrary
{
    /// <summary>
    /// Wraps one native server module handle. The module listens in a thread of its own and calls
    /// back from there for status changes, errors and every document it receives.
    /// </summary>
    class ServerModuleWrapper
    {
        private ServerAppInterface parent;
        private AlertFunction exportAlert;
        private AlertFunction exportAlertError;
        private ReportFunction exportReport;
        /// <summary>
        /// Context of the thread that created the wrapper, the window's UI thread.
        /// </summary>
        private SynchronizationContext context;
        /// <summary>
        /// Handle returned by the native library, released in the finalizer.
        /// </summary>
        private IntPtr server;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="parentApp">testgui application interface</param>
        public ServerModuleWrapper(ServerAppInterface parentApp)
        {
            parent = parentApp;
            context = SynchronizationContext.Current;

            //create native server module, called server
            server = DLLWrapper.CreateCWXmlServerModule();

            // The delegates are kept in fields so the garbage collector cannot reclaim them while
            // native code still holds the callback pointers.
            exportAlert = new AlertFunction(alertFromDLL);
            exportAlertError = new AlertFunction(alertErrorFromDLL);
            exportReport = new ReportFunction(reportFromDLL);
            DLLWrapper.SetErrorCallBackPointer(server, exportAlert, 1);
            DLLWrapper.SetErrorCallBackPointer(server, exportAlertError, 2);
            DLLWrapper.SetReportCallBackPointer(server, exportReport);
        }

        /// <summary>
        /// destructor, delete server
        /// </summary>
        ~ServerModuleWrapper()
        {
            DLLWrapper.DestroyCWXmlServerModule(server);
        }

        /// <summary>
        /// Status text of the server module.
        /// </summary>
        public string Status
        {
            get { return Marshal.PtrToStringAnsi(DLLWrapper.getServerStatus(server)); }
        }

        /// <summary>
        /// alert status change from server
        /// </summary>
        public void alertFromDLL()
        {
            parent.alert();
        }

        /// <summary>
        /// alert error from server
        /// </summary>
        public void alertErrorFromDLL()
        {
            // Unlike alert and alertReport, alertServerError does not move itself onto the UI
            // thread, and the box it shows must not be made on the native listener thread.
            context.Send(delegate { parent.alertServerError(); }, null);
        }

        /// <summary>
        /// hands a received document to the window
        /// </summary>
        /// <param name="stack">native message stack of the document</param>
        public void reportFromDLL(IntPtr stack)
        {
            parent.alertReport(new CWXmlDataWrapper(stack));
        }

        /// <summary>
        /// Starts listening on the local port of the configuration file.
        /// </summary>
        /// <returns>false if the listener could not be started</returns>
        public bool startMonitoring()
        {
            return DLLWrapper.startMonitoring(server);
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void stopMonitoring()
        {
            DLLWrapper.stopMonitoring(server);
        }

        /// <summary>
        /// Tells whether the server listens.
        /// </summary>
        public bool isListening()
        {
            return DLLWrapper.isListening(server);
        }

        /// <summary>
        /// Gets server module.
        /// </summary>
        public IntPtr getServerModule()
        {
            return server;
        }

        /// <summary>
        /// Gets error message of server.
        /// </summary>
        /// <param name="pErrorMsg">pErrorMsg</param>
        /// <param name="len">len</param>
        /// <returns>is false if buffer is to small</returns>
        public bool getServerErrorMessage(StringBuilder pErrorMsg, int len)
        {
            return DLLWrapper.getErrorMessageServer(server, pErrorMsg, ref len);
        }
    }
}
