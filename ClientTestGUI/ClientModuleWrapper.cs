using System;
using System.Text;
using System.Windows.Forms;
using DLLWrapperLibrary;
using CWXmlStack;

namespace ClientTestGUI
{
    /// <summary>
    /// Wraps one native client module handle. Every checkweigher and metal detector command goes
    /// through the same handle, and only the configuration file written before each send picks the
    /// target device.
    /// </summary>
    class ClientModuleWrapper
    {
        private ClientAppInterface parent;
        private AlertFunction exportAlertError;
        /// <summary>
        /// Handle returned by the native library. It is released only in the finalizer, so it lives
        /// until garbage collection runs.
        /// </summary>
        private IntPtr client;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="parentApp">testgui application interface</param>
        public ClientModuleWrapper(ClientAppInterface parentApp)
        {         
            parent = parentApp;
            
            //create C++ client module, called client
            client = DLLWrapper.CreateCWXmlClientModule();
            
            // The delegate is kept in a field so the garbage collector cannot reclaim it while
            // native code still holds the callback pointer. A delegate created inline could be
            // collected and leave the native side calling a dead pointer.
            exportAlertError = new AlertFunction(alertErrorFromDLL); //from native C-Library             
            DLLWrapper.SetErrorCallBackPointer(client, exportAlertError, 2);
        }

        /// <summary>
        /// destructor, delete client
        /// </summary>
        ~ClientModuleWrapper()
        {
            // Runs on the finalizer thread at a time the runtime chooses. Nothing here prevents a
            // call racing with a send still in progress on another thread.
            DLLWrapper.DestroyCWXmlClientModule(client);            
        }

        /// <summary>
        /// allert error from client
        /// </summary>
        public void alertErrorFromDLL()
        {
            // Called from native code through the callback, possibly on a thread other than the UI
            // thread. The receiving window has to marshal any control access itself.
            parent.alertClientError();
        }

        /// <summary>
        /// generic send command
        /// </summary>
        /// <param name="cmd">command number for xml</param>
        /// <param name="p1">optional param 1 (articleNo or time or nosFillingSpouts)</param>
        /// <param name="p2">optional param 2 (batchNo or quality or nosPrelimCycle)</param>
        /// <param name="p3">optional param 3 (batchIndex or nosForSampling or nosOfCycles)</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandCW(string cmd, string p1 = "", string p2 = "", string p3 = "")
        {
            // The configuration file is rewritten before every send because the module shares one
            // file between the checkweigher and metal detector targets. Without this step a
            // command would go to whichever device was written last. Convert.ToInt32 throws on an
            // empty or non-numeric port box before anything is sent. The cast assumes the first
            // open form is the main window.
            DLLWrapper.writeConfigurationFile(((ClientTestGUI)Application.OpenForms[0]).ipAddressControl1.Text, Convert.ToInt32(((ClientTestGUI)Application.OpenForms[0]).CW_NS_RemotePort.Text), 0);
            
            // Empty strings stand for unused parameters. They are passed through as given, not
            // omitted.
            IntPtr tmpStackWrapper = DLLWrapper.sendCommand(client, cmd, p1, p2, p3);

            // The native stack pointer is handed to the wrapper. This method never checks it for
            // zero, so it always returns a non-null wrapper.
            return new CWXmlDataWrapper(tmpStackWrapper);
        }

        /// <summary>
        /// generic send command
        /// </summary>
        /// <param name="cmd">command number for xml</param>
        /// <param name="p1">optional param 1 (articleNo or time or nosFillingSpouts)</param>
        /// <param name="p2">optional param 2 (batchNo or quality or nosPrelimCycle)</param>
        /// <param name="p3">optional param 3 (batchIndex or nosForSampling or nosOfCycles)</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandMD(string cmd, string p1 = "", string p2 = "", string p3 = "")
        {
            // Same as the checkweigher path, but uses the second address box and the metal
            // detector port. The two senders differ only in which pair of controls they read.
            DLLWrapper.writeConfigurationFile(((ClientTestGUI)Application.OpenForms[0]).ipAddressControl2.Text, Convert.ToInt32(((ClientTestGUI)Application.OpenForms[0]).MD_RemotePort.Text), 0);
            
            IntPtr tmpStackWrapper = DLLWrapper.sendCommand(client, cmd, p1, p2, p3);

            return new CWXmlDataWrapper(tmpStackWrapper);
        }

        /// <summary>
        /// Command to obtain the internal status of the checkweigher.
        /// </summary>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandCheckweigherState()
        {           
            // sendCommandCW never returns null, so the null branch below can never be taken. The
            // same pattern repeats in every command method.
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_GET_CHECKWEIGHER_STATE);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Command to delete the messages stored in the error-fifo. The error-fifo is a cyclically overwritten memory, which makes it possible to store the last 20 messages in the checkweigher.
        /// </summary>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandDeleteErrorFifo()
        {            
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_DELETE_ERROR_FIFO);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to obtain the report data of the switched batch in the XML-interface format. The report data is at first transported in an UTF-8 formatted XML message to the xmlclient application.  This message is processed further in the XSLT stylesheet “autoreport.xsl” to the PDF format. The PDF report is then generated in Acrobat Reader. This function delivers a list of processed boxes (as report) for the end of the specified batch. The processed boxes are given in a concise form. Use the function XML_CMD_GET_ENTRY_REPORT to receive a list of all boxes for this batch. With the value for batchIndex set to 0 the current batch will be used (opened batches).
        /// </summary>
        /// <param name="batchIndex">optional param 1 - batchIndex, standard value = 1</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandGetAutoReport(string batchIndex = "1")
        {         
            // batchIndex travels as parameter 1. Here "0" selects the currently open batch.
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_GET_AUTO_REPORT, batchIndex);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to obtain the report data of the switched batch in the XML-interface format. The report data is at first transported in an UTF-8 formatted XML message to the xmlclient application.  This message is processed further in the XSLT stylesheet “entrybox.xsl” to the PDF format. The PDF report is then generated in Acrobat Reader. This function delivers a list of all processed boxes. The start of the list corresponds to the start of the specified batch. The end of the list corresponds to the current end of the specified batch. With the value for batchIndex set to 0 the current batch will be used (opened batches).
        /// </summary>
        /// <param name="batchIndex">optional param 1 - batchIndex, standard value = 1</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandGetEntryReport(string batchIndex = "1")
        {            
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_GET_ENTRY_REPORT, batchIndex);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to obtain the report data of the switched batch in the XML-interface format. The report data is at first transported in an UTF-8 formatted XML message to the xmlclient application.  This message is processed further in the XSLT stylesheet “report.xsl” to the PDF format. The PDF report is then generated in Acrobat Reader. This function delivers a list of processed boxes (as report) for the end of the specified batch. The processed boxes are given in a compact form. Use the function XML_CMD_GET_ENTRY_REPORT to receive a list of all boxes for this batch. With the value for batchIndex set to 0 the current batch will be used (opened batches).
        /// </summary>
        /// <param name="batchIndex">optional param 1 - batchIndex, standard value = 1</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandGetFinalReport(string batchIndex = "1")
        {            
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_GET_FINAL_REPORT, batchIndex);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to obtain the intermediate report data for a specified batch in the XML-interface format.
        /// </summary>
        /// <param name="batchIndex">optional param 1 - batchIndex, standard value = 1</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandGetIntermediateReport(string batchIndex = "1")
        {            
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_GET_INTERMEDIATE_REPORT, batchIndex);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to obtain the newest message stored in the error-fifo. Every single message stays stored until a call of sendCommandCheckweigherState().
        /// </summary>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandGetLastError()
        {            
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_GET_LAST_ERROR);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to get the data of a producttype stored in the checkweigher.
        /// </summary>
        /// <param name="articleNo">articleNo of the producttype</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandGetProducttype(string articleNo)
        {                                 
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_GET_PRODUCTTYPE, articleNo);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to obtain the last test messages, which were created by a 
        /// flippers test or by the download of test data with 
        /// function sendCommandTestRequest(string lineNumber, 
        /// string testArticleNo, string testBatchNo) The test messages are 
        /// containing also the detection number for the battery, which displaces 
        /// the battery flipper of the specified lineNumber.
        /// </summary>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandGetTestMessage()
        {                       
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_GET_TEST_MESSAGE);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to load a product type into the checkweigher without start the processing of the product type.
        /// </summary>
        /// <param name="articleNo">articleNo of the producttype</param>
        /// <param name="batchNo">batchNo of the producttype</param>
        /// <param name="batchIndex">optional param 1 - batchIndex (1, 2 or 3), standard value = 1</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandLoadProducttype(string articleNo, string batchNo, string batchIndex = "1")
        {
            // The parameter order articleNo, batchNo, batchIndex must match the p1, p2, p3 slots
            // the native sendCommand expects for this command number.
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_LOAD_PRODUCTTYPE, articleNo, batchNo, batchIndex);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to load a product type into the checkweigher without start the processing of the product type and activate the SPCfWIN for period of 24 hours.
        /// </summary>
        /// <param name="articleNo">articleNo of the producttype</param>
        /// <param name="batchNo">batchNo of the producttype</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandLoadProducttypeSPCfWin(string articleNo, string batchNo)
        {
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_LOAD_PRODUCTTYPE_SPCFWIN, articleNo, batchNo);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to start processing current loaded product type.
        /// </summary>
        /// <param name="batchIndex">optional param 1 - batchIndex (1, 2 or 3), standard value = 1</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandStartBatch(string batchIndex = "1")
        {                
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_START_BATCH, batchIndex);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to load and process a product type.
        /// </summary>
        /// <param name="articleNo">articleNo of the producttype</param>
        /// <param name="batchNo">batchNo of the producttype</param>
        /// <param name="batchIndex">optional param 1 - batchIndex (1, 2 or 3), standard value = 1</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandStartBatchWithType(string articleNo, string batchNo, string batchIndex = "1")
        {                        
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_START_BATCH_WITH_PRODUCTTYPE, articleNo, batchNo, batchIndex);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to stop the processing of a product type.
        /// </summary>
        /// <param name="batchIndex">optional param 1 - batchIndex (1, 2 or 3), standard value = 1</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandStopBatch(string batchIndex = "1")
        {          
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_STOP_BATCH, batchIndex);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to change the settings for the automatic report trigger.
        /// </summary>
        /// <param name="time">Time since the last entered case in seconds. 0 == off</param>
        /// <param name="quality">minimum quality of the batch given in percent</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandChangeAutoReportSetting(string time, string quality)
        {          
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_CHANGE_AUTO_REPORT_SETTING, time, quality);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to start the evaluation of filling spouts with SPCfWIN data SATWAAVI.DAT. For more information please refer to the Command-reference Version 1 and the checkweigher.ini.
        /// </summary>
        /// <param name="nosFillingSpouts">Number of filling spouts given in service menu of checkweigher</param>
        /// <param name="nosPrelimCycle">minimum number of cycles before the evaluation is started together with delivery of instable and incomplete data</param>
        /// <param name="nosOfCycles">Number of cycles checkweigher should check</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandStartFillingSpoutEvaluation(string nosFillingSpouts, string nosPrelimCycle, string nosOfCycles)
        {        
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_START_FILLING_SPOUT_EVALUATION, nosFillingSpouts, nosPrelimCycle, nosOfCycles);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to start automatic sampling with SPCfWIN data SATWAAVI.DAT. For more information please refer to the Command-reference Version 1 and the checkweigher.ini.
        /// </summary>
        /// <param name="nosForSampling">Number of forced sampling positions (between 0 and 12)</param>
        /// <param name="deadNumber">Number of positions which should be deleted in the middle of measurement data on sampling position</param>
        /// <param name="nosOfSamples">Number of positions which should be sampled (between 10 and 50)</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandStartAutomaticSampling(string nosForSampling, string deadNumber, string nosOfSamples)
        {           
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_START_AUTOMATIC_SAMPLING, nosForSampling, deadNumber, nosOfSamples);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to (re-) activate the cancelled batch. Processing of the product type cancelled (instantly) or within the command start processing current loaded product type will be continued. If the corresponding tray was taken in between the cancellation and the activation, the product type will be reloaded, otherwise the stored buffer information will be used. Please program the strings activateOnSoftkey and masterIndex in the configuration file to get the requested behavior.
        /// </summary>
        /// <param name="batchIndex">optional param 1 - batchIndex (1, 2 or 3), standard value = 1</param>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandActivateCancelledBatch(string batchIndex = "1")
        {          
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_ACTIVATE_CANCELLED_BATCH, batchIndex);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Command to set the date and time.
        /// </summary>
        /// <returns>ClientMessageStack</returns>
        public CWXmlDataWrapper sendCommandSetDateTime()
        {                        
            // The time string comes from the native library as an ANSI pointer and is sent back
            // unchanged as parameter 1. The client clock is never formatted in C#.
            CWXmlDataWrapper msg = sendCommandCW(Constants.XML_CMD_SET_DATE_TIME, System.Runtime.InteropServices.Marshal.PtrToStringAnsi(DLLWrapper.getDateTime()));
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }         
        }

        /// <summary>
        /// Gets client module.
        /// </summary>
        /// <returns></returns>
        public IntPtr getClientModule()
        {
            return client;
        }

        /// <summary>
        /// Gets error message of client.
        /// </summary>
        /// <param name="pErrorMsg">pErrorMsg</param>
        /// <param name="len">len</param>
        /// <returns>is false if buffer is to small</returns>
        public bool getClientErrorMessage(StringBuilder pErrorMsg, int len)
        {
            // len is passed by reference, so the native side may update it, but that new value is
            // not returned to the caller. A false result means the StringBuilder capacity was too
            // small for the message.
            if (DLLWrapper.getErrorMessageClient(client, pErrorMsg, ref len))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public CWXmlDataWrapper loadProductTypeMD(string lineno, string articleno)
        {

            // The same command number as the checkweigher's, but with a different parameter
            // layout. The article goes in p1, p2 is left empty, and the line number goes in p3 in
            // place of the batch index.
            CWXmlDataWrapper msg = sendCommandMD(Constants.XML_CMD_LOAD_PRODUCTTYPE, articleno, "", lineno);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }



        public CWXmlDataWrapper startBatchMD(string batchno, string lineno)
        {

            // The batch number goes in p2 and the line number in p3. p1 stays empty because the
            // metal detector takes no article here.
            CWXmlDataWrapper msg = sendCommandMD(Constants.XML_CMD_START_BATCH, "", batchno, lineno);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }


        public CWXmlDataWrapper startBatchWithTypeMD(string articleno, string batchno, string lineno)
        {
            // The line number takes the p3 slot used for batchIndex on the checkweigher.
            CWXmlDataWrapper msg = sendCommandMD(Constants.XML_CMD_START_BATCH_WITH_PRODUCTTYPE, articleno, batchno, lineno);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }

        public CWXmlDataWrapper stopBatchMD(string lineno)
        {

            // Only p3 carries the line number.
            CWXmlDataWrapper msg = sendCommandMD(Constants.XML_CMD_STOP_BATCH, "", "", lineno);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }


        public CWXmlDataWrapper getMD3000Status()
        {
            CWXmlDataWrapper msg = sendCommandMD(Constants.XML_CMD_GET_MD3000_STATUS, "", "", "");
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }


        public CWXmlDataWrapper setDateAndTimeMD()
        {                        
            // Same date-time handoff as the checkweigher version, but sent through the metal
            // detector address and port.
            CWXmlDataWrapper msg = sendCommandMD(Constants.XML_CMD_SET_DATE_TIME, System.Runtime.InteropServices.Marshal.PtrToStringAnsi(DLLWrapper.getDateTime()));
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }         
        }


        public CWXmlDataWrapper getMDTestMessage(string lineno)
        {
            // Here the line number goes in p1, unlike the other metal detector commands, which put
            // it in p3.
            CWXmlDataWrapper msg = sendCommandMD(Constants.XML_CMD_MD3000_TEST_REQUEST, lineno);
            if (msg != null)
            {
                return msg;
            }
            else
            {
                return null;
            }
        }
    }
}
