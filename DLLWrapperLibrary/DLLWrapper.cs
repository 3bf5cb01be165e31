using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DLLWrapperLibrary
{
    /// <summary>
    /// Callback without arguments. The native module raises it for a status change or an error;
    /// the receiver reads the new text itself.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void AlertFunction();

    /// <summary>
    /// Callback for one received document. The argument is its message stack, which the receiver
    /// owns from then on.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void ReportFunction(IntPtr stack);

    /// <summary>
    /// Entry points of the native XML module (libCWXmlModule.so). Client and server modules are
    /// handles of the same kind; a message stack holds one document and the peer's address.
    /// </summary>
    public static class DLLWrapper
    {
        private const string MODULE = "CWXmlModule";

        #region Client

        [DllImport(MODULE)]
        public static extern IntPtr CreateCWXmlClientModule();

        [DllImport(MODULE)]
        public static extern void DestroyCWXmlClientModule(IntPtr module);

        /// <summary>
        /// Registers a callback: type 1 is the status callback, type 2 the error callback.
        /// </summary>
        [DllImport(MODULE)]
        public static extern void SetErrorCallBackPointer(IntPtr module, AlertFunction callback, int type);

        [DllImport(MODULE)]
        public static extern void writeConfigurationFile(string ipAddress, int remotePort, int localPort);

        [DllImport(MODULE)]
        public static extern IntPtr sendCommand(IntPtr module, string cmd, string p1, string p2, string p3);

        [DllImport(MODULE)]
        public static extern IntPtr getDateTime();

        /// <summary>
        /// Copies the last error text; false, with len set to the size needed, if len is too small.
        /// </summary>
        [DllImport(MODULE)]
        public static extern bool getErrorMessageClient(IntPtr module, StringBuilder errorMsg, ref int len);

        #endregion

        #region Server

        [DllImport(MODULE)]
        public static extern IntPtr CreateCWXmlServerModule();

        [DllImport(MODULE)]
        public static extern void DestroyCWXmlServerModule(IntPtr module);

        [DllImport(MODULE)]
        public static extern void SetReportCallBackPointer(IntPtr module, ReportFunction callback);

        [DllImport(MODULE)]
        public static extern bool startMonitoring(IntPtr module);

        [DllImport(MODULE)]
        public static extern void stopMonitoring(IntPtr module);

        [DllImport(MODULE)]
        public static extern bool isListening(IntPtr module);

        [DllImport(MODULE)]
        public static extern IntPtr getServerStatus(IntPtr module);

        [DllImport(MODULE)]
        public static extern bool getErrorMessageServer(IntPtr module, StringBuilder errorMsg, ref int len);

        #endregion

        #region Message stack

        [DllImport(MODULE)]
        public static extern IntPtr getMessageXml(IntPtr stack);

        [DllImport(MODULE)]
        public static extern IntPtr getMessageIPAddress(IntPtr stack);

        [DllImport(MODULE)]
        public static extern void DestroyMessageStack(IntPtr stack);

        #endregion
    }
}
