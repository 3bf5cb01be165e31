/*
 * A Windows Forms window with a Checkweigher tab and a Metal Detector tab, each holding input
 * boxes, command buttons and a read-only answer box. The constructor builds the controls and then
 * creates one ClientModuleWrapper, passing the form itself as its ClientAppInterface. Each click
 * handler reads that tab's input boxes, calls the matching wrapper method and writes the XML of
 * the returned message into that tab's answer box. The wrapper can call back into
 * alertClientError, which asks the same wrapper for an error text and shows it in a message box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CWXmlStack;

namespace ClientTestGUI
{
    /// <summary>
    /// Main window of the test client. The Checkweigher tab sends the checkweigher commands with
    /// up to three parameters, the Metal Detector tab the metal detector commands; each tab has
    /// its own address and port, which ClientModuleWrapper reads at every send.
    /// </summary>
    public class ClientTestGUI : Form, ClientAppInterface
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// The components container is disposed only when disposing is true, that is, on an
        /// explicit Dispose call and not from a finalizer; base.Dispose then releases the form and
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every control is created first and layout is suspended while properties are set, then
        /// resumed once at the end. Both tabs reuse the same coordinates because only one tab shows
        /// at a time. The default ports differ per tab (60001 and 60002), and both answer boxes are
        /// anchored on all four sides so they grow with the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.ipAddressControl1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CW_NS_RemotePort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CW_Param1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CW_Param2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CW_Param3 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ipAddressControl2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.MD_RemotePort = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.MD_LineNo = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.MD_ArticleNo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.MD_BatchNo = new System.Windows.Forms.TextBox();
            this.cmdCheckweigherState = new System.Windows.Forms.Button();
            this.cmdGetLastError = new System.Windows.Forms.Button();
            this.cmdDeleteErrorFifo = new System.Windows.Forms.Button();
            this.cmdGetIntermediateReport = new System.Windows.Forms.Button();
            this.cmdGetEntryReport = new System.Windows.Forms.Button();
            this.cmdGetAutoReport = new System.Windows.Forms.Button();
            this.cmdGetFinalReport = new System.Windows.Forms.Button();
            this.cmdGetProducttype = new System.Windows.Forms.Button();
            this.cmdLoadProducttype = new System.Windows.Forms.Button();
            this.cmdLoadProducttypeSPCfWin = new System.Windows.Forms.Button();
            this.cmdStartBatch = new System.Windows.Forms.Button();
            this.cmdStartBatchWithType = new System.Windows.Forms.Button();
            this.cmdStopBatch = new System.Windows.Forms.Button();
            this.cmdActivateCancelledBatch = new System.Windows.Forms.Button();
            this.cmdSetDateTime = new System.Windows.Forms.Button();
            this.cmdChangeAutoReportSetting = new System.Windows.Forms.Button();
            this.cmdStartFillingSpoutEvaluation = new System.Windows.Forms.Button();
            this.cmdStartAutomaticSampling = new System.Windows.Forms.Button();
            this.cmdGetTestMessage = new System.Windows.Forms.Button();
            this.cmdLoadProductTypeMD = new System.Windows.Forms.Button();
            this.cmdStartBatchMD = new System.Windows.Forms.Button();
            this.cmdStartBatchWithTypeMD = new System.Windows.Forms.Button();
            this.cmdStopBatchMD = new System.Windows.Forms.Button();
            this.cmdGetMD3000Status = new System.Windows.Forms.Button();
            this.cmdSetDateAndTimeMD = new System.Windows.Forms.Button();
            this.cmdTestRequestMD = new System.Windows.Forms.Button();
            this.answerCW = new System.Windows.Forms.TextBox();
            this.answerMD = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(776, 626);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.ipAddressControl1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.CW_NS_RemotePort);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.CW_Param1);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.CW_Param2);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.CW_Param3);
            this.tabPage1.Controls.Add(this.cmdCheckweigherState);
            this.tabPage1.Controls.Add(this.cmdGetLastError);
            this.tabPage1.Controls.Add(this.cmdDeleteErrorFifo);
            this.tabPage1.Controls.Add(this.cmdGetIntermediateReport);
            this.tabPage1.Controls.Add(this.cmdGetEntryReport);
            this.tabPage1.Controls.Add(this.cmdGetAutoReport);
            this.tabPage1.Controls.Add(this.cmdGetFinalReport);
            this.tabPage1.Controls.Add(this.cmdGetProducttype);
            this.tabPage1.Controls.Add(this.cmdLoadProducttype);
            this.tabPage1.Controls.Add(this.cmdLoadProducttypeSPCfWin);
            this.tabPage1.Controls.Add(this.cmdStartBatch);
            this.tabPage1.Controls.Add(this.cmdStartBatchWithType);
            this.tabPage1.Controls.Add(this.cmdStopBatch);
            this.tabPage1.Controls.Add(this.cmdActivateCancelledBatch);
            this.tabPage1.Controls.Add(this.cmdSetDateTime);
            this.tabPage1.Controls.Add(this.cmdChangeAutoReportSetting);
            this.tabPage1.Controls.Add(this.cmdStartFillingSpoutEvaluation);
            this.tabPage1.Controls.Add(this.cmdStartAutomaticSampling);
            this.tabPage1.Controls.Add(this.cmdGetTestMessage);
            this.tabPage1.Controls.Add(this.answerCW);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(768, 600);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Checkweigher";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.ipAddressControl2);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.MD_RemotePort);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.MD_LineNo);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.MD_ArticleNo);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.MD_BatchNo);
            this.tabPage2.Controls.Add(this.cmdLoadProductTypeMD);
            this.tabPage2.Controls.Add(this.cmdStartBatchMD);
            this.tabPage2.Controls.Add(this.cmdStartBatchWithTypeMD);
            this.tabPage2.Controls.Add(this.cmdStopBatchMD);
            this.tabPage2.Controls.Add(this.cmdGetMD3000Status);
            this.tabPage2.Controls.Add(this.cmdSetDateAndTimeMD);
            this.tabPage2.Controls.Add(this.cmdTestRequestMD);
            this.tabPage2.Controls.Add(this.answerMD);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(768, 600);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Metal Detector";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Address:";
            // 
            // ipAddressControl1
            // 
            this.ipAddressControl1.Location = new System.Drawing.Point(110, 12);
            this.ipAddressControl1.Name = "ipAddressControl1";
            this.ipAddressControl1.Size = new System.Drawing.Size(120, 20);
            this.ipAddressControl1.TabIndex = 1;
            this.ipAddressControl1.Text = "127.0.0.1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(250, 15);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Port:";
            // 
            // CW_NS_RemotePort
            // 
            this.CW_NS_RemotePort.Location = new System.Drawing.Point(290, 12);
            this.CW_NS_RemotePort.Name = "CW_NS_RemotePort";
            this.CW_NS_RemotePort.Size = new System.Drawing.Size(70, 20);
            this.CW_NS_RemotePort.TabIndex = 3;
            this.CW_NS_RemotePort.Text = "60001";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 45);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Parameter 1:";
            // 
            // CW_Param1
            // 
            this.CW_Param1.Location = new System.Drawing.Point(110, 42);
            this.CW_Param1.Name = "CW_Param1";
            this.CW_Param1.Size = new System.Drawing.Size(250, 20);
            this.CW_Param1.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 75);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Parameter 2:";
            // 
            // CW_Param2
            // 
            this.CW_Param2.Location = new System.Drawing.Point(110, 72);
            this.CW_Param2.Name = "CW_Param2";
            this.CW_Param2.Size = new System.Drawing.Size(250, 20);
            this.CW_Param2.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 105);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "Parameter 3:";
            // 
            // CW_Param3
            // 
            this.CW_Param3.Location = new System.Drawing.Point(110, 102);
            this.CW_Param3.Name = "CW_Param3";
            this.CW_Param3.Size = new System.Drawing.Size(250, 20);
            this.CW_Param3.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 15);
            this.label6.Name = "label6";
            this.label6.TabIndex = 0;
            this.label6.Text = "Address:";
            // 
            // ipAddressControl2
            // 
            this.ipAddressControl2.Location = new System.Drawing.Point(110, 12);
            this.ipAddressControl2.Name = "ipAddressControl2";
            this.ipAddressControl2.Size = new System.Drawing.Size(120, 20);
            this.ipAddressControl2.TabIndex = 1;
            this.ipAddressControl2.Text = "127.0.0.1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(250, 15);
            this.label7.Name = "label7";
            this.label7.TabIndex = 2;
            this.label7.Text = "Port:";
            // 
            // MD_RemotePort
            // 
            this.MD_RemotePort.Location = new System.Drawing.Point(290, 12);
            this.MD_RemotePort.Name = "MD_RemotePort";
            this.MD_RemotePort.Size = new System.Drawing.Size(70, 20);
            this.MD_RemotePort.TabIndex = 3;
            this.MD_RemotePort.Text = "60002";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 45);
            this.label8.Name = "label8";
            this.label8.TabIndex = 4;
            this.label8.Text = "Line Number:";
            // 
            // MD_LineNo
            // 
            this.MD_LineNo.Location = new System.Drawing.Point(110, 42);
            this.MD_LineNo.Name = "MD_LineNo";
            this.MD_LineNo.Size = new System.Drawing.Size(250, 20);
            this.MD_LineNo.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 75);
            this.label9.Name = "label9";
            this.label9.TabIndex = 6;
            this.label9.Text = "Article Number:";
            // 
            // MD_ArticleNo
            // 
            this.MD_ArticleNo.Location = new System.Drawing.Point(110, 72);
            this.MD_ArticleNo.Name = "MD_ArticleNo";
            this.MD_ArticleNo.Size = new System.Drawing.Size(250, 20);
            this.MD_ArticleNo.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 105);
            this.label10.Name = "label10";
            this.label10.TabIndex = 8;
            this.label10.Text = "Batch Number:";
            // 
            // MD_BatchNo
            // 
            this.MD_BatchNo.Location = new System.Drawing.Point(110, 102);
            this.MD_BatchNo.Name = "MD_BatchNo";
            this.MD_BatchNo.Size = new System.Drawing.Size(250, 20);
            this.MD_BatchNo.TabIndex = 9;
            // 
            // cmdCheckweigherState
            // 
            this.cmdCheckweigherState.Location = new System.Drawing.Point(12, 140);
            this.cmdCheckweigherState.Name = "cmdCheckweigherState";
            this.cmdCheckweigherState.Size = new System.Drawing.Size(175, 26);
            this.cmdCheckweigherState.TabIndex = 10;
            this.cmdCheckweigherState.Text = "Checkweigher State";
            this.cmdCheckweigherState.UseVisualStyleBackColor = true;
            this.cmdCheckweigherState.Click += new System.EventHandler(this.cmdCheckweigherState_Click);
            // 
            // cmdGetLastError
            // 
            this.cmdGetLastError.Location = new System.Drawing.Point(197, 140);
            this.cmdGetLastError.Name = "cmdGetLastError";
            this.cmdGetLastError.Size = new System.Drawing.Size(175, 26);
            this.cmdGetLastError.TabIndex = 11;
            this.cmdGetLastError.Text = "Get Last Error";
            this.cmdGetLastError.UseVisualStyleBackColor = true;
            this.cmdGetLastError.Click += new System.EventHandler(this.cmdGetLastError_Click);
            // 
            // cmdDeleteErrorFifo
            // 
            this.cmdDeleteErrorFifo.Location = new System.Drawing.Point(382, 140);
            this.cmdDeleteErrorFifo.Name = "cmdDeleteErrorFifo";
            this.cmdDeleteErrorFifo.Size = new System.Drawing.Size(175, 26);
            this.cmdDeleteErrorFifo.TabIndex = 12;
            this.cmdDeleteErrorFifo.Text = "Delete Error FIFO";
            this.cmdDeleteErrorFifo.UseVisualStyleBackColor = true;
            this.cmdDeleteErrorFifo.Click += new System.EventHandler(this.cmdDeleteErrorFifo_Click);
            // 
            // cmdGetIntermediateReport
            // 
            this.cmdGetIntermediateReport.Location = new System.Drawing.Point(567, 140);
            this.cmdGetIntermediateReport.Name = "cmdGetIntermediateReport";
            this.cmdGetIntermediateReport.Size = new System.Drawing.Size(175, 26);
            this.cmdGetIntermediateReport.TabIndex = 13;
            this.cmdGetIntermediateReport.Text = "Intermediate Report";
            this.cmdGetIntermediateReport.UseVisualStyleBackColor = true;
            this.cmdGetIntermediateReport.Click += new System.EventHandler(this.cmdGetIntermediateReport_Click);
            // 
            // cmdGetEntryReport
            // 
            this.cmdGetEntryReport.Location = new System.Drawing.Point(12, 172);
            this.cmdGetEntryReport.Name = "cmdGetEntryReport";
            this.cmdGetEntryReport.Size = new System.Drawing.Size(175, 26);
            this.cmdGetEntryReport.TabIndex = 14;
            this.cmdGetEntryReport.Text = "Entry Report";
            this.cmdGetEntryReport.UseVisualStyleBackColor = true;
            this.cmdGetEntryReport.Click += new System.EventHandler(this.cmdGetEntryReport_Click);
            // 
            // cmdGetAutoReport
            // 
            this.cmdGetAutoReport.Location = new System.Drawing.Point(197, 172);
            this.cmdGetAutoReport.Name = "cmdGetAutoReport";
            this.cmdGetAutoReport.Size = new System.Drawing.Size(175, 26);
            this.cmdGetAutoReport.TabIndex = 15;
            this.cmdGetAutoReport.Text = "Auto Report";
            this.cmdGetAutoReport.UseVisualStyleBackColor = true;
            this.cmdGetAutoReport.Click += new System.EventHandler(this.cmdGetAutoReport_Click);
            // 
            // cmdGetFinalReport
            // 
            this.cmdGetFinalReport.Location = new System.Drawing.Point(382, 172);
            this.cmdGetFinalReport.Name = "cmdGetFinalReport";
            this.cmdGetFinalReport.Size = new System.Drawing.Size(175, 26);
            this.cmdGetFinalReport.TabIndex = 16;
            this.cmdGetFinalReport.Text = "Final Report";
            this.cmdGetFinalReport.UseVisualStyleBackColor = true;
            this.cmdGetFinalReport.Click += new System.EventHandler(this.cmdGetFinalReport_Click);
            // 
            // cmdGetProducttype
            // 
            this.cmdGetProducttype.Location = new System.Drawing.Point(567, 172);
            this.cmdGetProducttype.Name = "cmdGetProducttype";
            this.cmdGetProducttype.Size = new System.Drawing.Size(175, 26);
            this.cmdGetProducttype.TabIndex = 17;
            this.cmdGetProducttype.Text = "Get Product Type";
            this.cmdGetProducttype.UseVisualStyleBackColor = true;
            this.cmdGetProducttype.Click += new System.EventHandler(this.cmdGetProducttype_Click);
            // 
            // cmdLoadProducttype
            // 
            this.cmdLoadProducttype.Location = new System.Drawing.Point(12, 204);
            this.cmdLoadProducttype.Name = "cmdLoadProducttype";
            this.cmdLoadProducttype.Size = new System.Drawing.Size(175, 26);
            this.cmdLoadProducttype.TabIndex = 18;
            this.cmdLoadProducttype.Text = "Load Product Type";
            this.cmdLoadProducttype.UseVisualStyleBackColor = true;
            this.cmdLoadProducttype.Click += new System.EventHandler(this.cmdLoadProducttype_Click);
            // 
            // cmdLoadProducttypeSPCfWin
            // 
            this.cmdLoadProducttypeSPCfWin.Location = new System.Drawing.Point(197, 204);
            this.cmdLoadProducttypeSPCfWin.Name = "cmdLoadProducttypeSPCfWin";
            this.cmdLoadProducttypeSPCfWin.Size = new System.Drawing.Size(175, 26);
            this.cmdLoadProducttypeSPCfWin.TabIndex = 19;
            this.cmdLoadProducttypeSPCfWin.Text = "Load Product Type SPCfWIN";
            this.cmdLoadProducttypeSPCfWin.UseVisualStyleBackColor = true;
            this.cmdLoadProducttypeSPCfWin.Click += new System.EventHandler(this.cmdLoadProducttypeSPCfWin_Click);
            // 
            // cmdStartBatch
            // 
            this.cmdStartBatch.Location = new System.Drawing.Point(382, 204);
            this.cmdStartBatch.Name = "cmdStartBatch";
            this.cmdStartBatch.Size = new System.Drawing.Size(175, 26);
            this.cmdStartBatch.TabIndex = 20;
            this.cmdStartBatch.Text = "Start Batch";
            this.cmdStartBatch.UseVisualStyleBackColor = true;
            this.cmdStartBatch.Click += new System.EventHandler(this.cmdStartBatch_Click);
            // 
            // cmdStartBatchWithType
            // 
            this.cmdStartBatchWithType.Location = new System.Drawing.Point(567, 204);
            this.cmdStartBatchWithType.Name = "cmdStartBatchWithType";
            this.cmdStartBatchWithType.Size = new System.Drawing.Size(175, 26);
            this.cmdStartBatchWithType.TabIndex = 21;
            this.cmdStartBatchWithType.Text = "Start Batch with Type";
            this.cmdStartBatchWithType.UseVisualStyleBackColor = true;
            this.cmdStartBatchWithType.Click += new System.EventHandler(this.cmdStartBatchWithType_Click);
            // 
            // cmdStopBatch
            // 
            this.cmdStopBatch.Location = new System.Drawing.Point(12, 236);
            this.cmdStopBatch.Name = "cmdStopBatch";
            this.cmdStopBatch.Size = new System.Drawing.Size(175, 26);
            this.cmdStopBatch.TabIndex = 22;
            this.cmdStopBatch.Text = "Stop Batch";
            this.cmdStopBatch.UseVisualStyleBackColor = true;
            this.cmdStopBatch.Click += new System.EventHandler(this.cmdStopBatch_Click);
            // 
            // cmdActivateCancelledBatch
            // 
            this.cmdActivateCancelledBatch.Location = new System.Drawing.Point(197, 236);
            this.cmdActivateCancelledBatch.Name = "cmdActivateCancelledBatch";
            this.cmdActivateCancelledBatch.Size = new System.Drawing.Size(175, 26);
            this.cmdActivateCancelledBatch.TabIndex = 23;
            this.cmdActivateCancelledBatch.Text = "Activate Cancelled Batch";
            this.cmdActivateCancelledBatch.UseVisualStyleBackColor = true;
            this.cmdActivateCancelledBatch.Click += new System.EventHandler(this.cmdActivateCancelledBatch_Click);
            // 
            // cmdSetDateTime
            // 
            this.cmdSetDateTime.Location = new System.Drawing.Point(382, 236);
            this.cmdSetDateTime.Name = "cmdSetDateTime";
            this.cmdSetDateTime.Size = new System.Drawing.Size(175, 26);
            this.cmdSetDateTime.TabIndex = 24;
            this.cmdSetDateTime.Text = "Set Date and Time";
            this.cmdSetDateTime.UseVisualStyleBackColor = true;
            this.cmdSetDateTime.Click += new System.EventHandler(this.cmdSetDateTime_Click);
            // 
            // cmdChangeAutoReportSetting
            // 
            this.cmdChangeAutoReportSetting.Location = new System.Drawing.Point(567, 236);
            this.cmdChangeAutoReportSetting.Name = "cmdChangeAutoReportSetting";
            this.cmdChangeAutoReportSetting.Size = new System.Drawing.Size(175, 26);
            this.cmdChangeAutoReportSetting.TabIndex = 25;
            this.cmdChangeAutoReportSetting.Text = "Change Auto Report Setting";
            this.cmdChangeAutoReportSetting.UseVisualStyleBackColor = true;
            this.cmdChangeAutoReportSetting.Click += new System.EventHandler(this.cmdChangeAutoReportSetting_Click);
            // 
            // cmdStartFillingSpoutEvaluation
            // 
            this.cmdStartFillingSpoutEvaluation.Location = new System.Drawing.Point(12, 268);
            this.cmdStartFillingSpoutEvaluation.Name = "cmdStartFillingSpoutEvaluation";
            this.cmdStartFillingSpoutEvaluation.Size = new System.Drawing.Size(175, 26);
            this.cmdStartFillingSpoutEvaluation.TabIndex = 26;
            this.cmdStartFillingSpoutEvaluation.Text = "Filling Spout Evaluation";
            this.cmdStartFillingSpoutEvaluation.UseVisualStyleBackColor = true;
            this.cmdStartFillingSpoutEvaluation.Click += new System.EventHandler(this.cmdStartFillingSpoutEvaluation_Click);
            // 
            // cmdStartAutomaticSampling
            // 
            this.cmdStartAutomaticSampling.Location = new System.Drawing.Point(197, 268);
            this.cmdStartAutomaticSampling.Name = "cmdStartAutomaticSampling";
            this.cmdStartAutomaticSampling.Size = new System.Drawing.Size(175, 26);
            this.cmdStartAutomaticSampling.TabIndex = 27;
            this.cmdStartAutomaticSampling.Text = "Automatic Sampling";
            this.cmdStartAutomaticSampling.UseVisualStyleBackColor = true;
            this.cmdStartAutomaticSampling.Click += new System.EventHandler(this.cmdStartAutomaticSampling_Click);
            // 
            // cmdGetTestMessage
            // 
            this.cmdGetTestMessage.Location = new System.Drawing.Point(382, 268);
            this.cmdGetTestMessage.Name = "cmdGetTestMessage";
            this.cmdGetTestMessage.Size = new System.Drawing.Size(175, 26);
            this.cmdGetTestMessage.TabIndex = 28;
            this.cmdGetTestMessage.Text = "Get Test Message";
            this.cmdGetTestMessage.UseVisualStyleBackColor = true;
            this.cmdGetTestMessage.Click += new System.EventHandler(this.cmdGetTestMessage_Click);
            // 
            // cmdLoadProductTypeMD
            // 
            this.cmdLoadProductTypeMD.Location = new System.Drawing.Point(12, 140);
            this.cmdLoadProductTypeMD.Name = "cmdLoadProductTypeMD";
            this.cmdLoadProductTypeMD.Size = new System.Drawing.Size(175, 26);
            this.cmdLoadProductTypeMD.TabIndex = 10;
            this.cmdLoadProductTypeMD.Text = "Load Product Type";
            this.cmdLoadProductTypeMD.UseVisualStyleBackColor = true;
            this.cmdLoadProductTypeMD.Click += new System.EventHandler(this.cmdLoadProductTypeMD_Click);
            // 
            // cmdStartBatchMD
            // 
            this.cmdStartBatchMD.Location = new System.Drawing.Point(197, 140);
            this.cmdStartBatchMD.Name = "cmdStartBatchMD";
            this.cmdStartBatchMD.Size = new System.Drawing.Size(175, 26);
            this.cmdStartBatchMD.TabIndex = 11;
            this.cmdStartBatchMD.Text = "Start Batch";
            this.cmdStartBatchMD.UseVisualStyleBackColor = true;
            this.cmdStartBatchMD.Click += new System.EventHandler(this.cmdStartBatchMD_Click);
            // 
            // cmdStartBatchWithTypeMD
            // 
            this.cmdStartBatchWithTypeMD.Location = new System.Drawing.Point(382, 140);
            this.cmdStartBatchWithTypeMD.Name = "cmdStartBatchWithTypeMD";
            this.cmdStartBatchWithTypeMD.Size = new System.Drawing.Size(175, 26);
            this.cmdStartBatchWithTypeMD.TabIndex = 12;
            this.cmdStartBatchWithTypeMD.Text = "Start Batch with Type";
            this.cmdStartBatchWithTypeMD.UseVisualStyleBackColor = true;
            this.cmdStartBatchWithTypeMD.Click += new System.EventHandler(this.cmdStartBatchWithTypeMD_Click);
            // 
            // cmdStopBatchMD
            // 
            this.cmdStopBatchMD.Location = new System.Drawing.Point(567, 140);
            this.cmdStopBatchMD.Name = "cmdStopBatchMD";
            this.cmdStopBatchMD.Size = new System.Drawing.Size(175, 26);
            this.cmdStopBatchMD.TabIndex = 13;
            this.cmdStopBatchMD.Text = "Stop Batch";
            this.cmdStopBatchMD.UseVisualStyleBackColor = true;
            this.cmdStopBatchMD.Click += new System.EventHandler(this.cmdStopBatchMD_Click);
            // 
            // cmdGetMD3000Status
            // 
            this.cmdGetMD3000Status.Location = new System.Drawing.Point(12, 172);
            this.cmdGetMD3000Status.Name = "cmdGetMD3000Status";
            this.cmdGetMD3000Status.Size = new System.Drawing.Size(175, 26);
            this.cmdGetMD3000Status.TabIndex = 14;
            this.cmdGetMD3000Status.Text = "MD3000 Status";
            this.cmdGetMD3000Status.UseVisualStyleBackColor = true;
            this.cmdGetMD3000Status.Click += new System.EventHandler(this.cmdGetMD3000Status_Click);
            // 
            // cmdSetDateAndTimeMD
            // 
            this.cmdSetDateAndTimeMD.Location = new System.Drawing.Point(197, 172);
            this.cmdSetDateAndTimeMD.Name = "cmdSetDateAndTimeMD";
            this.cmdSetDateAndTimeMD.Size = new System.Drawing.Size(175, 26);
            this.cmdSetDateAndTimeMD.TabIndex = 15;
            this.cmdSetDateAndTimeMD.Text = "Set Date and Time";
            this.cmdSetDateAndTimeMD.UseVisualStyleBackColor = true;
            this.cmdSetDateAndTimeMD.Click += new System.EventHandler(this.cmdSetDateAndTimeMD_Click);
            // 
            // cmdTestRequestMD
            // 
            this.cmdTestRequestMD.Location = new System.Drawing.Point(382, 172);
            this.cmdTestRequestMD.Name = "cmdTestRequestMD";
            this.cmdTestRequestMD.Size = new System.Drawing.Size(175, 26);
            this.cmdTestRequestMD.TabIndex = 16;
            this.cmdTestRequestMD.Text = "Test Request";
            this.cmdTestRequestMD.UseVisualStyleBackColor = true;
            this.cmdTestRequestMD.Click += new System.EventHandler(this.cmdTestRequestMD_Click);
            // 
            // answerCW
            // 
            this.answerCW.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.answerCW.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.answerCW.Location = new System.Drawing.Point(12, 304);
            this.answerCW.Multiline = true;
            this.answerCW.Name = "answerCW";
            this.answerCW.ReadOnly = true;
            this.answerCW.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.answerCW.Size = new System.Drawing.Size(744, 284);
            this.answerCW.TabIndex = 29;
            // 
            // answerMD
            // 
            this.answerMD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.answerMD.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.answerMD.Location = new System.Drawing.Point(12, 208);
            this.answerMD.Multiline = true;
            this.answerMD.Name = "answerMD";
            this.answerMD.ReadOnly = true;
            this.answerMD.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.answerMD.Size = new System.Drawing.Size(744, 380);
            this.answerMD.TabIndex = 17;
            // 
            // ClientTestGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 650);
            this.Controls.Add(this.tabControl1);
            this.Name = "ClientTestGUI";
            this.Text = "XML Client Test";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Controls are created before the wrapper receives this, so any form member the wrapper
        /// reaches through that reference already exists.
        /// </summary>
        public ClientTestGUI()
        {
            InitializeComponent();

            client = new ClientModuleWrapper(this);
        }

        #endregion

        #region Buttonhandling

        /// <summary>
        /// Every handler calls the wrapper synchronously on the UI thread, so the window stops
        /// responding until the wrapper method returns its answer.
        /// </summary>
        private void cmdCheckweigherState_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandCheckweigherState());
        }

        private void cmdGetLastError_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandGetLastError());
        }

        private void cmdDeleteErrorFifo_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandDeleteErrorFifo());
        }

        private void cmdGetIntermediateReport_Click(object sender, EventArgs e)
        {
            // Only Parameter 1 is sent here; text in Parameter 2 and 3 is ignored, as it is in
            // every single-parameter handler.
            showAnswer(answerCW, client.sendCommandGetIntermediateReport(CW_Param1.Text));
        }

        private void cmdGetEntryReport_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandGetEntryReport(CW_Param1.Text));
        }

        private void cmdGetAutoReport_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandGetAutoReport(CW_Param1.Text));
        }

        private void cmdGetFinalReport_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandGetFinalReport(CW_Param1.Text));
        }

        private void cmdGetProducttype_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandGetProducttype(CW_Param1.Text));
        }

        private void cmdLoadProducttype_Click(object sender, EventArgs e)
        {
            // All three checkweigher parameter boxes are passed, in on-screen order.
            showAnswer(answerCW, client.sendCommandLoadProducttype(CW_Param1.Text, CW_Param2.Text, CW_Param3.Text));
        }

        private void cmdLoadProducttypeSPCfWin_Click(object sender, EventArgs e)
        {
            // Only Parameter 1 and 2 are sent; Parameter 3 is ignored.
            showAnswer(answerCW, client.sendCommandLoadProducttypeSPCfWin(CW_Param1.Text, CW_Param2.Text));
        }

        private void cmdStartBatch_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandStartBatch(CW_Param1.Text));
        }

        private void cmdStartBatchWithType_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandStartBatchWithType(CW_Param1.Text, CW_Param2.Text, CW_Param3.Text));
        }

        private void cmdStopBatch_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandStopBatch(CW_Param1.Text));
        }

        private void cmdActivateCancelledBatch_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandActivateCancelledBatch(CW_Param1.Text));
        }

        private void cmdSetDateTime_Click(object sender, EventArgs e)
        {
            // Takes no input; all three parameter boxes are ignored.
            showAnswer(answerCW, client.sendCommandSetDateTime());
        }

        private void cmdChangeAutoReportSetting_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandChangeAutoReportSetting(CW_Param1.Text, CW_Param2.Text));
        }

        private void cmdStartFillingSpoutEvaluation_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandStartFillingSpoutEvaluation(CW_Param1.Text, CW_Param2.Text, CW_Param3.Text));
        }

        private void cmdStartAutomaticSampling_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandStartAutomaticSampling(CW_Param1.Text, CW_Param2.Text, CW_Param3.Text));
        }

        private void cmdGetTestMessage_Click(object sender, EventArgs e)
        {
            showAnswer(answerCW, client.sendCommandGetTestMessage());
        }

        private void cmdLoadProductTypeMD_Click(object sender, EventArgs e)
        {
            // The metal detector handlers pass the same boxes in different orders (line then
            // article here; batch then line; article, batch, line). Keep each order matched to its
            // wrapper method's parameters when changing a call.
            showAnswer(answerMD, client.loadProductTypeMD(MD_LineNo.Text, MD_ArticleNo.Text));
        }

        private void cmdStartBatchMD_Click(object sender, EventArgs e)
        {
            showAnswer(answerMD, client.startBatchMD(MD_BatchNo.Text, MD_LineNo.Text));
        }

        private void cmdStartBatchWithTypeMD_Click(object sender, EventArgs e)
        {
            showAnswer(answerMD, client.startBatchWithTypeMD(MD_ArticleNo.Text, MD_BatchNo.Text, MD_LineNo.Text));
        }

        private void cmdStopBatchMD_Click(object sender, EventArgs e)
        {
            showAnswer(answerMD, client.stopBatchMD(MD_LineNo.Text));
        }

        private void cmdGetMD3000Status_Click(object sender, EventArgs e)
        {
            // Takes no input, so the line, article and batch boxes are ignored.
            showAnswer(answerMD, client.getMD3000Status());
        }

        private void cmdSetDateAndTimeMD_Click(object sender, EventArgs e)
        {
            showAnswer(answerMD, client.setDateAndTimeMD());
        }

        private void cmdTestRequestMD_Click(object sender, EventArgs e)
        {
            showAnswer(answerMD, client.getMDTestMessage(MD_LineNo.Text));
        }

        /// <summary>
        /// Shows the XML of an answer; an answer that never came leaves the box empty.
        /// </summary>
        private void showAnswer(TextBox box, CWXmlDataWrapper msg)
        {
            // The two replacements run in order so that mixed line endings all become
            // Environment.NewLine, which a multiline TextBox needs to break lines. For example,
            // "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc". Replacing "\n" alone would
            // turn "\r\n" into "\r\r\n".
            box.Text = msg.toXmlString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        #endregion

        #region Alert

        /// <summary>
        /// Called by the module during a send that failed, on the thread that sent.
        /// </summary>
        public void alertClientError()
        {
            // The builder's capacity of 1000 is passed as the buffer size, so the wrapper is told
            // how much text it may write into st.
            StringBuilder st = new StringBuilder(1000);
            bool ret = client.getClientErrorMessage(st, st.Capacity);

            // The message box appears only when the wrapper reports true; otherwise the failed
            // send shows nothing beyond what the answer box receives.
            if (ret == true)
            {
                // MessageBox.Show is modal, so the calling thread stays here until the user
                // presses OK.
                MessageBox.Show(st.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Private-Member

        /// <summary>
        /// Created once in the constructor and shared by every click handler and by
        /// alertClientError.
        /// </summary>
        private ClientModuleWrapper client;

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The address and port boxes of both tabs are internal, so other types in this assembly
        /// can reach them; the parameter and answer boxes stay private.
        /// </summary>
        internal System.Windows.Forms.TextBox ipAddressControl1;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox CW_NS_RemotePort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox CW_Param1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox CW_Param2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox CW_Param3;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.TextBox ipAddressControl2;
        private System.Windows.Forms.Label label7;
        internal System.Windows.Forms.TextBox MD_RemotePort;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox MD_LineNo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox MD_ArticleNo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox MD_BatchNo;
        private System.Windows.Forms.Button cmdCheckweigherState;
        private System.Windows.Forms.Button cmdGetLastError;
        private System.Windows.Forms.Button cmdDeleteErrorFifo;
        private System.Windows.Forms.Button cmdGetIntermediateReport;
        private System.Windows.Forms.Button cmdGetEntryReport;
        private System.Windows.Forms.Button cmdGetAutoReport;
        private System.Windows.Forms.Button cmdGetFinalReport;
        private System.Windows.Forms.Button cmdGetProducttype;
        private System.Windows.Forms.Button cmdLoadProducttype;
        private System.Windows.Forms.Button cmdLoadProducttypeSPCfWin;
        private System.Windows.Forms.Button cmdStartBatch;
        private System.Windows.Forms.Button cmdStartBatchWithType;
        private System.Windows.Forms.Button cmdStopBatch;
        private System.Windows.Forms.Button cmdActivateCancelledBatch;
        private System.Windows.Forms.Button cmdSetDateTime;
        private System.Windows.Forms.Button cmdChangeAutoReportSetting;
        private System.Windows.Forms.Button cmdStartFillingSpoutEvaluation;
        private System.Windows.Forms.Button cmdStartAutomaticSampling;
        private System.Windows.Forms.Button cmdGetTestMessage;
        private System.Windows.Forms.Button cmdLoadProductTypeMD;
        private System.Windows.Forms.Button cmdStartBatchMD;
        private System.Windows.Forms.Button cmdStartBatchWithTypeMD;
        private System.Windows.Forms.Button cmdStopBatchMD;
        private System.Windows.Forms.Button cmdGetMD3000Status;
        private System.Windows.Forms.Button cmdSetDateAndTimeMD;
        private System.Windows.Forms.Button cmdTestRequestMD;
        private System.Windows.Forms.TextBox answerCW;
        private System.Windows.Forms.TextBox answerMD;
        #endregion

        #endregion
    }
}
