/*
 * Runs the test server's main window. It creates a native server module through the wrapper and
 * receives each document through alertReport. Each document is sorted as checkweigher or metal
 * detector, counted, saved under the configured folders and shown in that device's list of recent
 * messages. Settings live in three places: the checkboxes and text boxes, the prev struct holding
 * the last applied values, and Config.xml, which loadConfig reads at startup and saveConfig
 * rewrites on every apply. Save decisions read prev, while save folders are read from the text
 * boxes on each report. Edits set changes_made, which Apply, Cancel, a tab switch or Return on the
 * Settings tab resolve; applying also zeroes the counters and hands the local port to the native
 * module again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ServerTestGUI
{
    /// <summary>
    /// Main window of the test server. It implements ServerAppInterface and is handed to the server
    /// wrapper as its callback target. alert and alertReport move themselves onto the UI thread
    /// with Invoke, so callers may enter them from another thread.
    /// </summary>
    public class ServerTestGUI : Form, ServerAppInterface
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Form disposal: the components container is disposed if present, then the base Form
        /// cleans up. It runs when cmdExit_Click calls Dispose; the native server module is not
        /// released here but in the finalizer of ServerModuleWrapper.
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
        /// Builds the checkweigher and metal detector count pages, the Settings page and the bottom
        /// buttons, and wires every handler. Each counter box starts at "0", the port box at
        /// "60000" and both folder boxes at a relative default. The constructor replaces these from
        /// prev or Config.xml right afterwards. The tab control's Selecting and
        /// SelectedIndexChanged events both go to one handler, and every report checkbox goes to
        /// CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerTestGUI));
            this.cmdStartButton = new System.Windows.Forms.Button();
            this.cmdStopButton = new System.Windows.Forms.Button();
            this.cmdClearbutton = new System.Windows.Forms.Button();
            this.cmdExit = new System.Windows.Forms.Button();
            this.XMLServerTabMain = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.display = new System.Windows.Forms.TextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.CW_COUNT_ANYREPORT = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.CW_COUNT_INTERMEDIATEREPORT = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.CW_COUNT_ERRORMESSAGE = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.CW_COUNT_REMOTEMESSAGE = new System.Windows.Forms.TextBox();
            this.CW_COUNT_INDIVIDUALWEIGHT = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.CW_COUNT_TOTAL = new System.Windows.Forms.TextBox();
            this.CW_COUNT_RANDOMSAMPLE = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CW_COUNT_STATUSREPORT = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.CW_COUNT_AUTOREPORT = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CW_COUNT_FINALREPORT = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.CW_COUNT_ENTRYREPORT = new System.Windows.Forms.TextBox();
            this.CW_COUNT_TESTMESSAGE = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.displayMD = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.MD_COUNT_ANYREPORT = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.MD_COUNT_EVENTMESSAGE = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.MD_COUNT_REMOTEMESSAGE = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.MD_COUNT_TOTAL = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.MD_COUNT_TESTMESSAGE = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.MD_COUNT_PRODUCTIONREPORT = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.MD_COUNT_TESTREPORT = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.MD_COUNT_TESTREQUEST = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.MD_COUNT_GUARDMESSAGE = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.MD_COUNT_ERRORMESSAGE = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.MD_COUNT_PRODUCTMESSAGE = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.MD_COUNT_WARNINGMESSAGE = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.MD_COUNT_METALMESSAGE = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textLocalServerPort = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.MD_CHECK_ANYREPORT = new System.Windows.Forms.CheckBox();
            this.MD_CHECK_REMOTEMESSAGE = new System.Windows.Forms.CheckBox();
            this.MD_CHECK_TESTREPORT = new System.Windows.Forms.CheckBox();
            this.MD_CHECK_EVENTMESSAGE = new System.Windows.Forms.CheckBox();
            this.cmdDeselectAllMD = new System.Windows.Forms.Button();
            this.cmdSelectAllMD = new System.Windows.Forms.Button();
            this.MD_CHECK_GUARDMESSAGE = new System.Windows.Forms.CheckBox();
            this.MD_CHECK_TESTMESSAGE = new System.Windows.Forms.CheckBox();
            this.MD_CHECK_METALMESSAGE = new System.Windows.Forms.CheckBox();
            this.MD_CHECK_PRODUCTIONREPORT = new System.Windows.Forms.CheckBox();
            this.MD_CHECK_WARNINGMESSAGE = new System.Windows.Forms.CheckBox();
            this.MD_CHECK_TESTREQUEST = new System.Windows.Forms.CheckBox();
            this.MD_CHECK_PRODUCTMESSAGE = new System.Windows.Forms.CheckBox();
            this.MD_CHECK_ERRORMESSAGE = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.MD_FOLDERPATH = new System.Windows.Forms.TextBox();
            this.mdReportFolderPath = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.CW_CHECK_INTERMEDIATEREPORT = new System.Windows.Forms.CheckBox();
            this.cmdDeselectAll = new System.Windows.Forms.Button();
            this.cmdSelectAll = new System.Windows.Forms.Button();
            this.CW_CHECK_ANYREPORT = new System.Windows.Forms.CheckBox();
            this.CW_CHECK_ERRORREPORT = new System.Windows.Forms.CheckBox();
            this.CW_CHECK_REMOTEMESSAGE = new System.Windows.Forms.CheckBox();
            this.CW_CHECK_RANDOMSAMPLE = new System.Windows.Forms.CheckBox();
            this.CW_CHECK_STATUSREPORT = new System.Windows.Forms.CheckBox();
            this.CW_CHECK_INDIVIDUALWEIGHT = new System.Windows.Forms.CheckBox();
            this.CW_CHECK_AUTOREPORT = new System.Windows.Forms.CheckBox();
            this.CW_CHECK_FINALREPORT = new System.Windows.Forms.CheckBox();
            this.CW_CHECK_ENTRYREPORT = new System.Windows.Forms.CheckBox();
            this.CW_CHECK_TESTMESSAGE = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.CW_FOLDERPATH = new System.Windows.Forms.TextBox();
            this.cmdReportBrowse = new System.Windows.Forms.Button();
            this.cmdFileCancel = new System.Windows.Forms.Button();
            this.cmdFileApply = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.statusLabel = new System.Windows.Forms.Label();
            this.XMLServerTabMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdStartButton
            // 
            this.cmdStartButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdStartButton.Location = new System.Drawing.Point(304, 665);
            this.cmdStartButton.Name = "cmdStartButton";
            this.cmdStartButton.Size = new System.Drawing.Size(107, 29);
            this.cmdStartButton.TabIndex = 0;
            this.cmdStartButton.Text = "Start Server";
            this.cmdStartButton.UseVisualStyleBackColor = true;
            this.cmdStartButton.Click += new System.EventHandler(this.cmdStartButton_Click);
            // 
            // cmdStopButton
            // 
            this.cmdStopButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdStopButton.Location = new System.Drawing.Point(417, 665);
            this.cmdStopButton.Name = "cmdStopButton";
            this.cmdStopButton.Size = new System.Drawing.Size(96, 29);
            this.cmdStopButton.TabIndex = 0;
            this.cmdStopButton.Text = "Stop Server";
            this.cmdStopButton.UseVisualStyleBackColor = true;
            this.cmdStopButton.Click += new System.EventHandler(this.cmdStopButton_Click);
            // 
            // cmdClearbutton
            // 
            this.cmdClearbutton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdClearbutton.Location = new System.Drawing.Point(555, 665);
            this.cmdClearbutton.Name = "cmdClearbutton";
            this.cmdClearbutton.Size = new System.Drawing.Size(86, 29);
            this.cmdClearbutton.TabIndex = 0;
            this.cmdClearbutton.Tag = "Clear";
            this.cmdClearbutton.Text = "Clear";
            this.cmdClearbutton.UseVisualStyleBackColor = true;
            this.cmdClearbutton.Click += new System.EventHandler(this.cmdClearbutton_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdExit.Location = new System.Drawing.Point(647, 665);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(84, 29);
            this.cmdExit.TabIndex = 0;
            this.cmdExit.Text = "Exit";
            this.cmdExit.UseVisualStyleBackColor = true;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // XMLServerTabMain
            // 
            this.XMLServerTabMain.Controls.Add(this.tabPage1);
            this.XMLServerTabMain.Controls.Add(this.tabPage2);
            this.XMLServerTabMain.Controls.Add(this.tabPage3);
            this.XMLServerTabMain.Location = new System.Drawing.Point(13, 7);
            this.XMLServerTabMain.Name = "XMLServerTabMain";
            this.XMLServerTabMain.SelectedIndex = 0;
            this.XMLServerTabMain.Size = new System.Drawing.Size(760, 652);
            this.XMLServerTabMain.TabIndex = 5;
            this.XMLServerTabMain.SelectedIndexChanged += new System.EventHandler(this.XMLServerTabMain_SelectedIndexChanged);
            this.XMLServerTabMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.XMLServerTabMain_SelectedIndexChanged);
            this.XMLServerTabMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.XMLServerTabMain_KeyDown);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.display);
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(752, 626);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Checkweigher";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // display
            // 
            this.display.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.display.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.display.Location = new System.Drawing.Point(6, 154);
            this.display.MaxLength = 50000;
            this.display.Multiline = true;
            this.display.Name = "display";
            this.display.ReadOnly = true;
            this.display.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.display.Size = new System.Drawing.Size(740, 454);
            this.display.TabIndex = 26;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.CW_COUNT_ANYREPORT);
            this.groupBox8.Controls.Add(this.label25);
            this.groupBox8.Controls.Add(this.CW_COUNT_INTERMEDIATEREPORT);
            this.groupBox8.Controls.Add(this.label22);
            this.groupBox8.Controls.Add(this.CW_COUNT_ERRORMESSAGE);
            this.groupBox8.Controls.Add(this.label21);
            this.groupBox8.Controls.Add(this.label1);
            this.groupBox8.Controls.Add(this.label2);
            this.groupBox8.Controls.Add(this.label5);
            this.groupBox8.Controls.Add(this.CW_COUNT_REMOTEMESSAGE);
            this.groupBox8.Controls.Add(this.CW_COUNT_INDIVIDUALWEIGHT);
            this.groupBox8.Controls.Add(this.label9);
            this.groupBox8.Controls.Add(this.CW_COUNT_TOTAL);
            this.groupBox8.Controls.Add(this.CW_COUNT_RANDOMSAMPLE);
            this.groupBox8.Controls.Add(this.label3);
            this.groupBox8.Controls.Add(this.CW_COUNT_STATUSREPORT);
            this.groupBox8.Controls.Add(this.label6);
            this.groupBox8.Controls.Add(this.label7);
            this.groupBox8.Controls.Add(this.CW_COUNT_AUTOREPORT);
            this.groupBox8.Controls.Add(this.label4);
            this.groupBox8.Controls.Add(this.CW_COUNT_FINALREPORT);
            this.groupBox8.Controls.Add(this.label8);
            this.groupBox8.Controls.Add(this.CW_COUNT_ENTRYREPORT);
            this.groupBox8.Controls.Add(this.CW_COUNT_TESTMESSAGE);
            this.groupBox8.Location = new System.Drawing.Point(6, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(740, 142);
            this.groupBox8.TabIndex = 25;
            this.groupBox8.TabStop = false;
            // 
            // CW_COUNT_ANYREPORT
            // 
            this.CW_COUNT_ANYREPORT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_ANYREPORT.Location = new System.Drawing.Point(624, 71);
            this.CW_COUNT_ANYREPORT.Name = "CW_COUNT_ANYREPORT";
            this.CW_COUNT_ANYREPORT.ReadOnly = true;
            this.CW_COUNT_ANYREPORT.Size = new System.Drawing.Size(100, 20);
            this.CW_COUNT_ANYREPORT.TabIndex = 29;
            this.CW_COUNT_ANYREPORT.Text = "0";
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(527, 74);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(90, 13);
            this.label25.TabIndex = 28;
            this.label25.Text = "Any other Report:";
            // 
            // CW_COUNT_INTERMEDIATEREPORT
            // 
            this.CW_COUNT_INTERMEDIATEREPORT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_INTERMEDIATEREPORT.Location = new System.Drawing.Point(366, 95);
            this.CW_COUNT_INTERMEDIATEREPORT.Name = "CW_COUNT_INTERMEDIATEREPORT";
            this.CW_COUNT_INTERMEDIATEREPORT.ReadOnly = true;
            this.CW_COUNT_INTERMEDIATEREPORT.Size = new System.Drawing.Size(102, 20);
            this.CW_COUNT_INTERMEDIATEREPORT.TabIndex = 27;
            this.CW_COUNT_INTERMEDIATEREPORT.Text = "0";
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(268, 100);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(68, 13);
            this.label22.TabIndex = 26;
            this.label22.Text = "Interm. Rep.:";
            // 
            // CW_COUNT_ERRORMESSAGE
            // 
            this.CW_COUNT_ERRORMESSAGE.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_ERRORMESSAGE.Location = new System.Drawing.Point(121, 97);
            this.CW_COUNT_ERRORMESSAGE.Name = "CW_COUNT_ERRORMESSAGE";
            this.CW_COUNT_ERRORMESSAGE.ReadOnly = true;
            this.CW_COUNT_ERRORMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.CW_COUNT_ERRORMESSAGE.TabIndex = 25;
            this.CW_COUNT_ERRORMESSAGE.Text = "0";
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 100);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(78, 13);
            this.label21.TabIndex = 24;
            this.label21.Text = "Error Message:";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Test Message:";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(269, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Entry Report:";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Indiv. Weight:";
            // 
            // CW_COUNT_REMOTEMESSAGE
            // 
            this.CW_COUNT_REMOTEMESSAGE.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_REMOTEMESSAGE.Location = new System.Drawing.Point(121, 71);
            this.CW_COUNT_REMOTEMESSAGE.Name = "CW_COUNT_REMOTEMESSAGE";
            this.CW_COUNT_REMOTEMESSAGE.ReadOnly = true;
            this.CW_COUNT_REMOTEMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.CW_COUNT_REMOTEMESSAGE.TabIndex = 18;
            this.CW_COUNT_REMOTEMESSAGE.Text = "0";
            // 
            // CW_COUNT_INDIVIDUALWEIGHT
            // 
            this.CW_COUNT_INDIVIDUALWEIGHT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_INDIVIDUALWEIGHT.Location = new System.Drawing.Point(121, 45);
            this.CW_COUNT_INDIVIDUALWEIGHT.Name = "CW_COUNT_INDIVIDUALWEIGHT";
            this.CW_COUNT_INDIVIDUALWEIGHT.ReadOnly = true;
            this.CW_COUNT_INDIVIDUALWEIGHT.Size = new System.Drawing.Size(100, 20);
            this.CW_COUNT_INDIVIDUALWEIGHT.TabIndex = 22;
            this.CW_COUNT_INDIVIDUALWEIGHT.Text = "0";
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 74);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Remote Message:";
            // 
            // CW_COUNT_TOTAL
            // 
            this.CW_COUNT_TOTAL.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_TOTAL.Location = new System.Drawing.Point(624, 97);
            this.CW_COUNT_TOTAL.Name = "CW_COUNT_TOTAL";
            this.CW_COUNT_TOTAL.ReadOnly = true;
            this.CW_COUNT_TOTAL.Size = new System.Drawing.Size(100, 20);
            this.CW_COUNT_TOTAL.TabIndex = 19;
            this.CW_COUNT_TOTAL.Text = "0";
            // 
            // CW_COUNT_RANDOMSAMPLE
            // 
            this.CW_COUNT_RANDOMSAMPLE.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_RANDOMSAMPLE.Location = new System.Drawing.Point(624, 45);
            this.CW_COUNT_RANDOMSAMPLE.Name = "CW_COUNT_RANDOMSAMPLE";
            this.CW_COUNT_RANDOMSAMPLE.ReadOnly = true;
            this.CW_COUNT_RANDOMSAMPLE.Size = new System.Drawing.Size(100, 20);
            this.CW_COUNT_RANDOMSAMPLE.TabIndex = 16;
            this.CW_COUNT_RANDOMSAMPLE.Text = "0";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(270, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Final Report:";
            // 
            // CW_COUNT_STATUSREPORT
            // 
            this.CW_COUNT_STATUSREPORT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_STATUSREPORT.Location = new System.Drawing.Point(624, 19);
            this.CW_COUNT_STATUSREPORT.Name = "CW_COUNT_STATUSREPORT";
            this.CW_COUNT_STATUSREPORT.ReadOnly = true;
            this.CW_COUNT_STATUSREPORT.Size = new System.Drawing.Size(100, 20);
            this.CW_COUNT_STATUSREPORT.TabIndex = 17;
            this.CW_COUNT_STATUSREPORT.Text = "0";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(529, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Status:";
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(527, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Random Sample:";
            // 
            // CW_COUNT_AUTOREPORT
            // 
            this.CW_COUNT_AUTOREPORT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_AUTOREPORT.Location = new System.Drawing.Point(367, 44);
            this.CW_COUNT_AUTOREPORT.Name = "CW_COUNT_AUTOREPORT";
            this.CW_COUNT_AUTOREPORT.ReadOnly = true;
            this.CW_COUNT_AUTOREPORT.Size = new System.Drawing.Size(101, 20);
            this.CW_COUNT_AUTOREPORT.TabIndex = 23;
            this.CW_COUNT_AUTOREPORT.Text = "0";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(269, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Auto Report:";
            // 
            // CW_COUNT_FINALREPORT
            // 
            this.CW_COUNT_FINALREPORT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_FINALREPORT.Location = new System.Drawing.Point(368, 19);
            this.CW_COUNT_FINALREPORT.Name = "CW_COUNT_FINALREPORT";
            this.CW_COUNT_FINALREPORT.ReadOnly = true;
            this.CW_COUNT_FINALREPORT.Size = new System.Drawing.Size(100, 20);
            this.CW_COUNT_FINALREPORT.TabIndex = 20;
            this.CW_COUNT_FINALREPORT.Text = "0";
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(529, 100);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Total:";
            // 
            // CW_COUNT_ENTRYREPORT
            // 
            this.CW_COUNT_ENTRYREPORT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_ENTRYREPORT.Location = new System.Drawing.Point(366, 70);
            this.CW_COUNT_ENTRYREPORT.Name = "CW_COUNT_ENTRYREPORT";
            this.CW_COUNT_ENTRYREPORT.ReadOnly = true;
            this.CW_COUNT_ENTRYREPORT.Size = new System.Drawing.Size(102, 20);
            this.CW_COUNT_ENTRYREPORT.TabIndex = 21;
            this.CW_COUNT_ENTRYREPORT.Text = "0";
            // 
            // CW_COUNT_TESTMESSAGE
            // 
            this.CW_COUNT_TESTMESSAGE.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CW_COUNT_TESTMESSAGE.Location = new System.Drawing.Point(121, 19);
            this.CW_COUNT_TESTMESSAGE.Name = "CW_COUNT_TESTMESSAGE";
            this.CW_COUNT_TESTMESSAGE.ReadOnly = true;
            this.CW_COUNT_TESTMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.CW_COUNT_TESTMESSAGE.TabIndex = 15;
            this.CW_COUNT_TESTMESSAGE.Text = "0";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.displayMD);
            this.tabPage2.Controls.Add(this.groupBox9);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(752, 626);
            this.tabPage2.TabIndex = 3;
            this.tabPage2.Text = "Metal Detector";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // displayMD
            // 
            this.displayMD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.displayMD.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.displayMD.Location = new System.Drawing.Point(6, 169);
            this.displayMD.MaxLength = 50000;
            this.displayMD.Multiline = true;
            this.displayMD.Name = "displayMD";
            this.displayMD.ReadOnly = true;
            this.displayMD.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.displayMD.Size = new System.Drawing.Size(740, 439);
            this.displayMD.TabIndex = 28;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.MD_COUNT_ANYREPORT);
            this.groupBox9.Controls.Add(this.label28);
            this.groupBox9.Controls.Add(this.MD_COUNT_EVENTMESSAGE);
            this.groupBox9.Controls.Add(this.label27);
            this.groupBox9.Controls.Add(this.MD_COUNT_REMOTEMESSAGE);
            this.groupBox9.Controls.Add(this.label26);
            this.groupBox9.Controls.Add(this.MD_COUNT_TOTAL);
            this.groupBox9.Controls.Add(this.label19);
            this.groupBox9.Controls.Add(this.MD_COUNT_TESTMESSAGE);
            this.groupBox9.Controls.Add(this.label18);
            this.groupBox9.Controls.Add(this.MD_COUNT_PRODUCTIONREPORT);
            this.groupBox9.Controls.Add(this.label17);
            this.groupBox9.Controls.Add(this.MD_COUNT_TESTREPORT);
            this.groupBox9.Controls.Add(this.label16);
            this.groupBox9.Controls.Add(this.MD_COUNT_TESTREQUEST);
            this.groupBox9.Controls.Add(this.label15);
            this.groupBox9.Controls.Add(this.MD_COUNT_GUARDMESSAGE);
            this.groupBox9.Controls.Add(this.label14);
            this.groupBox9.Controls.Add(this.MD_COUNT_ERRORMESSAGE);
            this.groupBox9.Controls.Add(this.label13);
            this.groupBox9.Controls.Add(this.MD_COUNT_PRODUCTMESSAGE);
            this.groupBox9.Controls.Add(this.label12);
            this.groupBox9.Controls.Add(this.MD_COUNT_WARNINGMESSAGE);
            this.groupBox9.Controls.Add(this.label11);
            this.groupBox9.Controls.Add(this.MD_COUNT_METALMESSAGE);
            this.groupBox9.Controls.Add(this.label10);
            this.groupBox9.Location = new System.Drawing.Point(7, 10);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(739, 153);
            this.groupBox9.TabIndex = 27;
            this.groupBox9.TabStop = false;
            // 
            // MD_COUNT_ANYREPORT
            // 
            this.MD_COUNT_ANYREPORT.Location = new System.Drawing.Point(623, 96);
            this.MD_COUNT_ANYREPORT.Name = "MD_COUNT_ANYREPORT";
            this.MD_COUNT_ANYREPORT.ReadOnly = true;
            this.MD_COUNT_ANYREPORT.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_ANYREPORT.TabIndex = 45;
            this.MD_COUNT_ANYREPORT.Text = "0";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(521, 99);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(90, 13);
            this.label28.TabIndex = 44;
            this.label28.Text = "Any other Report:";
            // 
            // MD_COUNT_EVENTMESSAGE
            // 
            this.MD_COUNT_EVENTMESSAGE.Location = new System.Drawing.Point(366, 96);
            this.MD_COUNT_EVENTMESSAGE.Name = "MD_COUNT_EVENTMESSAGE";
            this.MD_COUNT_EVENTMESSAGE.ReadOnly = true;
            this.MD_COUNT_EVENTMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_EVENTMESSAGE.TabIndex = 43;
            this.MD_COUNT_EVENTMESSAGE.Text = "0";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(278, 96);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(84, 13);
            this.label27.TabIndex = 42;
            this.label27.Text = "Event Message:";
            // 
            // MD_COUNT_REMOTEMESSAGE
            // 
            this.MD_COUNT_REMOTEMESSAGE.Location = new System.Drawing.Point(120, 93);
            this.MD_COUNT_REMOTEMESSAGE.Name = "MD_COUNT_REMOTEMESSAGE";
            this.MD_COUNT_REMOTEMESSAGE.ReadOnly = true;
            this.MD_COUNT_REMOTEMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_REMOTEMESSAGE.TabIndex = 41;
            this.MD_COUNT_REMOTEMESSAGE.Text = "0";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(18, 96);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(93, 13);
            this.label26.TabIndex = 40;
            this.label26.Text = "Remote Message:";
            // 
            // MD_COUNT_TOTAL
            // 
            this.MD_COUNT_TOTAL.Location = new System.Drawing.Point(623, 122);
            this.MD_COUNT_TOTAL.Name = "MD_COUNT_TOTAL";
            this.MD_COUNT_TOTAL.ReadOnly = true;
            this.MD_COUNT_TOTAL.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_TOTAL.TabIndex = 39;
            this.MD_COUNT_TOTAL.Text = "0";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(521, 125);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(34, 13);
            this.label19.TabIndex = 38;
            this.label19.Text = "Total:";
            // 
            // MD_COUNT_TESTMESSAGE
            // 
            this.MD_COUNT_TESTMESSAGE.Location = new System.Drawing.Point(623, 70);
            this.MD_COUNT_TESTMESSAGE.Name = "MD_COUNT_TESTMESSAGE";
            this.MD_COUNT_TESTMESSAGE.ReadOnly = true;
            this.MD_COUNT_TESTMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_TESTMESSAGE.TabIndex = 37;
            this.MD_COUNT_TESTMESSAGE.Text = "0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(521, 73);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 13);
            this.label18.TabIndex = 36;
            this.label18.Text = "Test Message:";
            // 
            // MD_COUNT_PRODUCTIONREPORT
            // 
            this.MD_COUNT_PRODUCTIONREPORT.Location = new System.Drawing.Point(623, 44);
            this.MD_COUNT_PRODUCTIONREPORT.Name = "MD_COUNT_PRODUCTIONREPORT";
            this.MD_COUNT_PRODUCTIONREPORT.ReadOnly = true;
            this.MD_COUNT_PRODUCTIONREPORT.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_PRODUCTIONREPORT.TabIndex = 35;
            this.MD_COUNT_PRODUCTIONREPORT.Text = "0";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(520, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(96, 13);
            this.label17.TabIndex = 34;
            this.label17.Text = "Production Report:";
            // 
            // MD_COUNT_TESTREPORT
            // 
            this.MD_COUNT_TESTREPORT.Location = new System.Drawing.Point(622, 18);
            this.MD_COUNT_TESTREPORT.Name = "MD_COUNT_TESTREPORT";
            this.MD_COUNT_TESTREPORT.ReadOnly = true;
            this.MD_COUNT_TESTREPORT.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_TESTREPORT.TabIndex = 33;
            this.MD_COUNT_TESTREPORT.Text = "0";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(521, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 13);
            this.label16.TabIndex = 32;
            this.label16.Text = "Test Report:";
            // 
            // MD_COUNT_TESTREQUEST
            // 
            this.MD_COUNT_TESTREQUEST.Location = new System.Drawing.Point(366, 70);
            this.MD_COUNT_TESTREQUEST.Name = "MD_COUNT_TESTREQUEST";
            this.MD_COUNT_TESTREQUEST.ReadOnly = true;
            this.MD_COUNT_TESTREQUEST.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_TESTREQUEST.TabIndex = 31;
            this.MD_COUNT_TESTREQUEST.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(277, 70);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(74, 13);
            this.label15.TabIndex = 30;
            this.label15.Text = "Test Request:";
            // 
            // MD_COUNT_GUARDMESSAGE
            // 
            this.MD_COUNT_GUARDMESSAGE.Location = new System.Drawing.Point(366, 44);
            this.MD_COUNT_GUARDMESSAGE.Name = "MD_COUNT_GUARDMESSAGE";
            this.MD_COUNT_GUARDMESSAGE.ReadOnly = true;
            this.MD_COUNT_GUARDMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_GUARDMESSAGE.TabIndex = 29;
            this.MD_COUNT_GUARDMESSAGE.Text = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(278, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(85, 13);
            this.label14.TabIndex = 28;
            this.label14.Text = "Guard Message:";
            // 
            // MD_COUNT_ERRORMESSAGE
            // 
            this.MD_COUNT_ERRORMESSAGE.Location = new System.Drawing.Point(366, 18);
            this.MD_COUNT_ERRORMESSAGE.Name = "MD_COUNT_ERRORMESSAGE";
            this.MD_COUNT_ERRORMESSAGE.ReadOnly = true;
            this.MD_COUNT_ERRORMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_ERRORMESSAGE.TabIndex = 27;
            this.MD_COUNT_ERRORMESSAGE.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(277, 21);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(78, 13);
            this.label13.TabIndex = 26;
            this.label13.Text = "Error Message:";
            // 
            // MD_COUNT_PRODUCTMESSAGE
            // 
            this.MD_COUNT_PRODUCTMESSAGE.Location = new System.Drawing.Point(120, 67);
            this.MD_COUNT_PRODUCTMESSAGE.Name = "MD_COUNT_PRODUCTMESSAGE";
            this.MD_COUNT_PRODUCTMESSAGE.ReadOnly = true;
            this.MD_COUNT_PRODUCTMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_PRODUCTMESSAGE.TabIndex = 25;
            this.MD_COUNT_PRODUCTMESSAGE.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(17, 70);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(93, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "Product Message:";
            // 
            // MD_COUNT_WARNINGMESSAGE
            // 
            this.MD_COUNT_WARNINGMESSAGE.Location = new System.Drawing.Point(120, 41);
            this.MD_COUNT_WARNINGMESSAGE.Name = "MD_COUNT_WARNINGMESSAGE";
            this.MD_COUNT_WARNINGMESSAGE.ReadOnly = true;
            this.MD_COUNT_WARNINGMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_WARNINGMESSAGE.TabIndex = 23;
            this.MD_COUNT_WARNINGMESSAGE.Text = "0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(18, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(96, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "Warning Message:";
            // 
            // MD_COUNT_METALMESSAGE
            // 
            this.MD_COUNT_METALMESSAGE.Location = new System.Drawing.Point(120, 15);
            this.MD_COUNT_METALMESSAGE.Name = "MD_COUNT_METALMESSAGE";
            this.MD_COUNT_METALMESSAGE.ReadOnly = true;
            this.MD_COUNT_METALMESSAGE.Size = new System.Drawing.Size(100, 20);
            this.MD_COUNT_METALMESSAGE.TabIndex = 21;
            this.MD_COUNT_METALMESSAGE.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(18, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Metal Message:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox1);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Controls.Add(this.cmdFileCancel);
            this.tabPage3.Controls.Add(this.cmdFileApply);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(752, 626);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Settings";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textLocalServerPort);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Location = new System.Drawing.Point(21, 448);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(715, 89);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Network";
            // 
            // textLocalServerPort
            // 
            this.textLocalServerPort.Location = new System.Drawing.Point(173, 33);
            this.textLocalServerPort.Name = "textLocalServerPort";
            this.textLocalServerPort.Size = new System.Drawing.Size(102, 20);
            this.textLocalServerPort.TabIndex = 6;
            this.textLocalServerPort.Text = "60000";
            this.textLocalServerPort.TextChanged += new System.EventHandler(this.textLocalServerPort_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(39, 36);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(89, 13);
            this.label20.TabIndex = 4;
            this.label20.Text = "Local Server Port";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.groupBox2);
            this.groupBox6.Controls.Add(this.groupBox4);
            this.groupBox6.Location = new System.Drawing.Point(16, 235);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(719, 206);
            this.groupBox6.TabIndex = 17;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Metal Detector";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.MD_CHECK_ANYREPORT);
            this.groupBox2.Controls.Add(this.MD_CHECK_REMOTEMESSAGE);
            this.groupBox2.Controls.Add(this.MD_CHECK_TESTREPORT);
            this.groupBox2.Controls.Add(this.MD_CHECK_EVENTMESSAGE);
            this.groupBox2.Controls.Add(this.cmdDeselectAllMD);
            this.groupBox2.Controls.Add(this.cmdSelectAllMD);
            this.groupBox2.Controls.Add(this.MD_CHECK_GUARDMESSAGE);
            this.groupBox2.Controls.Add(this.MD_CHECK_TESTMESSAGE);
            this.groupBox2.Controls.Add(this.MD_CHECK_METALMESSAGE);
            this.groupBox2.Controls.Add(this.MD_CHECK_PRODUCTIONREPORT);
            this.groupBox2.Controls.Add(this.MD_CHECK_WARNINGMESSAGE);
            this.groupBox2.Controls.Add(this.MD_CHECK_TESTREQUEST);
            this.groupBox2.Controls.Add(this.MD_CHECK_PRODUCTMESSAGE);
            this.groupBox2.Controls.Add(this.MD_CHECK_ERRORMESSAGE);
            this.groupBox2.Location = new System.Drawing.Point(18, 37);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(700, 109);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Saved Data";
            // 
            // MD_CHECK_ANYREPORT
            // 
            this.MD_CHECK_ANYREPORT.AutoSize = true;
            this.MD_CHECK_ANYREPORT.Location = new System.Drawing.Point(587, 19);
            this.MD_CHECK_ANYREPORT.Name = "MD_CHECK_ANYREPORT";
            this.MD_CHECK_ANYREPORT.Size = new System.Drawing.Size(106, 17);
            this.MD_CHECK_ANYREPORT.TabIndex = 13;
            this.MD_CHECK_ANYREPORT.Text = "Any other Report";
            this.MD_CHECK_ANYREPORT.UseVisualStyleBackColor = true;
            this.MD_CHECK_ANYREPORT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // MD_CHECK_REMOTEMESSAGE
            // 
            this.MD_CHECK_REMOTEMESSAGE.AutoSize = true;
            this.MD_CHECK_REMOTEMESSAGE.Location = new System.Drawing.Point(454, 44);
            this.MD_CHECK_REMOTEMESSAGE.Name = "MD_CHECK_REMOTEMESSAGE";
            this.MD_CHECK_REMOTEMESSAGE.Size = new System.Drawing.Size(109, 17);
            this.MD_CHECK_REMOTEMESSAGE.TabIndex = 12;
            this.MD_CHECK_REMOTEMESSAGE.Text = "Remote Message";
            this.MD_CHECK_REMOTEMESSAGE.UseVisualStyleBackColor = true;
            this.MD_CHECK_REMOTEMESSAGE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // MD_CHECK_TESTREPORT
            // 
            this.MD_CHECK_TESTREPORT.AutoSize = true;
            this.MD_CHECK_TESTREPORT.Location = new System.Drawing.Point(454, 19);
            this.MD_CHECK_TESTREPORT.Name = "MD_CHECK_TESTREPORT";
            this.MD_CHECK_TESTREPORT.Size = new System.Drawing.Size(82, 17);
            this.MD_CHECK_TESTREPORT.TabIndex = 11;
            this.MD_CHECK_TESTREPORT.Text = "Test Report";
            this.MD_CHECK_TESTREPORT.UseVisualStyleBackColor = true;
            this.MD_CHECK_TESTREPORT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // MD_CHECK_EVENTMESSAGE
            // 
            this.MD_CHECK_EVENTMESSAGE.AutoSize = true;
            this.MD_CHECK_EVENTMESSAGE.Location = new System.Drawing.Point(297, 67);
            this.MD_CHECK_EVENTMESSAGE.Name = "MD_CHECK_EVENTMESSAGE";
            this.MD_CHECK_EVENTMESSAGE.Size = new System.Drawing.Size(100, 17);
            this.MD_CHECK_EVENTMESSAGE.TabIndex = 10;
            this.MD_CHECK_EVENTMESSAGE.Text = "Event Message";
            this.MD_CHECK_EVENTMESSAGE.UseVisualStyleBackColor = true;
            this.MD_CHECK_EVENTMESSAGE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // cmdDeselectAllMD
            // 
            this.cmdDeselectAllMD.Location = new System.Drawing.Point(588, 75);
            this.cmdDeselectAllMD.Name = "cmdDeselectAllMD";
            this.cmdDeselectAllMD.Size = new System.Drawing.Size(81, 23);
            this.cmdDeselectAllMD.TabIndex = 9;
            this.cmdDeselectAllMD.Text = "Deselect All";
            this.cmdDeselectAllMD.UseVisualStyleBackColor = true;
            this.cmdDeselectAllMD.Click += new System.EventHandler(this.cmdDeselectAllMD_Click);
            // 
            // cmdSelectAllMD
            // 
            this.cmdSelectAllMD.Location = new System.Drawing.Point(489, 75);
            this.cmdSelectAllMD.Name = "cmdSelectAllMD";
            this.cmdSelectAllMD.Size = new System.Drawing.Size(81, 23);
            this.cmdSelectAllMD.TabIndex = 8;
            this.cmdSelectAllMD.Text = "Select All";
            this.cmdSelectAllMD.UseVisualStyleBackColor = true;
            this.cmdSelectAllMD.Click += new System.EventHandler(this.cmdSelectAllMD_Click);
            // 
            // MD_CHECK_GUARDMESSAGE
            // 
            this.MD_CHECK_GUARDMESSAGE.AutoSize = true;
            this.MD_CHECK_GUARDMESSAGE.Location = new System.Drawing.Point(161, 42);
            this.MD_CHECK_GUARDMESSAGE.Name = "MD_CHECK_GUARDMESSAGE";
            this.MD_CHECK_GUARDMESSAGE.Size = new System.Drawing.Size(101, 17);
            this.MD_CHECK_GUARDMESSAGE.TabIndex = 4;
            this.MD_CHECK_GUARDMESSAGE.Text = "Guard Message";
            this.MD_CHECK_GUARDMESSAGE.UseVisualStyleBackColor = true;
            this.MD_CHECK_GUARDMESSAGE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // MD_CHECK_TESTMESSAGE
            // 
            this.MD_CHECK_TESTMESSAGE.AutoSize = true;
            this.MD_CHECK_TESTMESSAGE.Location = new System.Drawing.Point(297, 44);
            this.MD_CHECK_TESTMESSAGE.Name = "MD_CHECK_TESTMESSAGE";
            this.MD_CHECK_TESTMESSAGE.Size = new System.Drawing.Size(93, 17);
            this.MD_CHECK_TESTMESSAGE.TabIndex = 7;
            this.MD_CHECK_TESTMESSAGE.Text = "Test Message";
            this.MD_CHECK_TESTMESSAGE.UseVisualStyleBackColor = true;
            this.MD_CHECK_TESTMESSAGE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // MD_CHECK_METALMESSAGE
            // 
            this.MD_CHECK_METALMESSAGE.AutoSize = true;
            this.MD_CHECK_METALMESSAGE.Location = new System.Drawing.Point(17, 19);
            this.MD_CHECK_METALMESSAGE.Name = "MD_CHECK_METALMESSAGE";
            this.MD_CHECK_METALMESSAGE.Size = new System.Drawing.Size(98, 17);
            this.MD_CHECK_METALMESSAGE.TabIndex = 0;
            this.MD_CHECK_METALMESSAGE.Text = "Metal Message";
            this.MD_CHECK_METALMESSAGE.UseVisualStyleBackColor = true;
            this.MD_CHECK_METALMESSAGE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // MD_CHECK_PRODUCTIONREPORT
            // 
            this.MD_CHECK_PRODUCTIONREPORT.AutoSize = true;
            this.MD_CHECK_PRODUCTIONREPORT.Location = new System.Drawing.Point(297, 19);
            this.MD_CHECK_PRODUCTIONREPORT.Name = "MD_CHECK_PRODUCTIONREPORT";
            this.MD_CHECK_PRODUCTIONREPORT.Size = new System.Drawing.Size(112, 17);
            this.MD_CHECK_PRODUCTIONREPORT.TabIndex = 6;
            this.MD_CHECK_PRODUCTIONREPORT.Text = "Production Report";
            this.MD_CHECK_PRODUCTIONREPORT.UseVisualStyleBackColor = true;
            this.MD_CHECK_PRODUCTIONREPORT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // MD_CHECK_WARNINGMESSAGE
            // 
            this.MD_CHECK_WARNINGMESSAGE.AutoSize = true;
            this.MD_CHECK_WARNINGMESSAGE.Location = new System.Drawing.Point(17, 42);
            this.MD_CHECK_WARNINGMESSAGE.Name = "MD_CHECK_WARNINGMESSAGE";
            this.MD_CHECK_WARNINGMESSAGE.Size = new System.Drawing.Size(112, 17);
            this.MD_CHECK_WARNINGMESSAGE.TabIndex = 1;
            this.MD_CHECK_WARNINGMESSAGE.Text = "Warning Message";
            this.MD_CHECK_WARNINGMESSAGE.UseVisualStyleBackColor = true;
            this.MD_CHECK_WARNINGMESSAGE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // MD_CHECK_TESTREQUEST
            // 
            this.MD_CHECK_TESTREQUEST.AutoSize = true;
            this.MD_CHECK_TESTREQUEST.Location = new System.Drawing.Point(160, 65);
            this.MD_CHECK_TESTREQUEST.Name = "MD_CHECK_TESTREQUEST";
            this.MD_CHECK_TESTREQUEST.Size = new System.Drawing.Size(90, 17);
            this.MD_CHECK_TESTREQUEST.TabIndex = 5;
            this.MD_CHECK_TESTREQUEST.Text = "Test Request";
            this.MD_CHECK_TESTREQUEST.UseVisualStyleBackColor = true;
            this.MD_CHECK_TESTREQUEST.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // MD_CHECK_PRODUCTMESSAGE
            // 
            this.MD_CHECK_PRODUCTMESSAGE.AutoSize = true;
            this.MD_CHECK_PRODUCTMESSAGE.Location = new System.Drawing.Point(17, 65);
            this.MD_CHECK_PRODUCTMESSAGE.Name = "MD_CHECK_PRODUCTMESSAGE";
            this.MD_CHECK_PRODUCTMESSAGE.Size = new System.Drawing.Size(109, 17);
            this.MD_CHECK_PRODUCTMESSAGE.TabIndex = 2;
            this.MD_CHECK_PRODUCTMESSAGE.Text = "Product Message";
            this.MD_CHECK_PRODUCTMESSAGE.UseVisualStyleBackColor = true;
            this.MD_CHECK_PRODUCTMESSAGE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // MD_CHECK_ERRORMESSAGE
            // 
            this.MD_CHECK_ERRORMESSAGE.AutoSize = true;
            this.MD_CHECK_ERRORMESSAGE.Location = new System.Drawing.Point(161, 19);
            this.MD_CHECK_ERRORMESSAGE.Name = "MD_CHECK_ERRORMESSAGE";
            this.MD_CHECK_ERRORMESSAGE.Size = new System.Drawing.Size(94, 17);
            this.MD_CHECK_ERRORMESSAGE.TabIndex = 3;
            this.MD_CHECK_ERRORMESSAGE.Text = "Error Message";
            this.MD_CHECK_ERRORMESSAGE.UseVisualStyleBackColor = true;
            this.MD_CHECK_ERRORMESSAGE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.MD_FOLDERPATH);
            this.groupBox4.Controls.Add(this.mdReportFolderPath);
            this.groupBox4.Location = new System.Drawing.Point(20, 146);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(700, 48);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Folder Paths";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(24, 20);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(124, 13);
            this.label23.TabIndex = 3;
            this.label23.Text = "XML Report Folder Path:";
            // 
            // MD_FOLDERPATH
            // 
            this.MD_FOLDERPATH.Location = new System.Drawing.Point(158, 15);
            this.MD_FOLDERPATH.Name = "MD_FOLDERPATH";
            this.MD_FOLDERPATH.Size = new System.Drawing.Size(424, 20);
            this.MD_FOLDERPATH.TabIndex = 0;
            this.MD_FOLDERPATH.Text = "..\\xml\\reports\\";
            this.MD_FOLDERPATH.TextChanged += new System.EventHandler(this.MD_FOLDERPATH_TextChanged);
            // 
            // mdReportFolderPath
            // 
            this.mdReportFolderPath.Location = new System.Drawing.Point(598, 14);
            this.mdReportFolderPath.Name = "mdReportFolderPath";
            this.mdReportFolderPath.Size = new System.Drawing.Size(71, 23);
            this.mdReportFolderPath.TabIndex = 2;
            this.mdReportFolderPath.Text = "Browse...";
            this.mdReportFolderPath.UseVisualStyleBackColor = true;
            this.mdReportFolderPath.Click += new System.EventHandler(this.mdReportFolderPath_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.groupBox7);
            this.groupBox3.Location = new System.Drawing.Point(16, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(719, 205);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "CheckWeigher";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.CW_CHECK_INTERMEDIATEREPORT);
            this.groupBox5.Controls.Add(this.cmdDeselectAll);
            this.groupBox5.Controls.Add(this.cmdSelectAll);
            this.groupBox5.Controls.Add(this.CW_CHECK_ANYREPORT);
            this.groupBox5.Controls.Add(this.CW_CHECK_ERRORREPORT);
            this.groupBox5.Controls.Add(this.CW_CHECK_REMOTEMESSAGE);
            this.groupBox5.Controls.Add(this.CW_CHECK_RANDOMSAMPLE);
            this.groupBox5.Controls.Add(this.CW_CHECK_STATUSREPORT);
            this.groupBox5.Controls.Add(this.CW_CHECK_INDIVIDUALWEIGHT);
            this.groupBox5.Controls.Add(this.CW_CHECK_AUTOREPORT);
            this.groupBox5.Controls.Add(this.CW_CHECK_FINALREPORT);
            this.groupBox5.Controls.Add(this.CW_CHECK_ENTRYREPORT);
            this.groupBox5.Controls.Add(this.CW_CHECK_TESTMESSAGE);
            this.groupBox5.Location = new System.Drawing.Point(6, 33);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(700, 109);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Saved Data";
            // 
            // CW_CHECK_INTERMEDIATEREPORT
            // 
            this.CW_CHECK_INTERMEDIATEREPORT.AutoSize = true;
            this.CW_CHECK_INTERMEDIATEREPORT.Location = new System.Drawing.Point(489, 43);
            this.CW_CHECK_INTERMEDIATEREPORT.Name = "CW_CHECK_INTERMEDIATEREPORT";
            this.CW_CHECK_INTERMEDIATEREPORT.Size = new System.Drawing.Size(122, 17);
            this.CW_CHECK_INTERMEDIATEREPORT.TabIndex = 5;
            this.CW_CHECK_INTERMEDIATEREPORT.Text = "Intermediate_Report";
            this.CW_CHECK_INTERMEDIATEREPORT.UseVisualStyleBackColor = true;
            this.CW_CHECK_INTERMEDIATEREPORT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // cmdDeselectAll
            // 
            this.cmdDeselectAll.Location = new System.Drawing.Point(588, 75);
            this.cmdDeselectAll.Name = "cmdDeselectAll";
            this.cmdDeselectAll.Size = new System.Drawing.Size(81, 23);
            this.cmdDeselectAll.TabIndex = 4;
            this.cmdDeselectAll.Text = "Deselect All";
            this.cmdDeselectAll.UseVisualStyleBackColor = true;
            this.cmdDeselectAll.Click += new System.EventHandler(this.cmdDeselectAll_Click);
            // 
            // cmdSelectAll
            // 
            this.cmdSelectAll.Location = new System.Drawing.Point(489, 75);
            this.cmdSelectAll.Name = "cmdSelectAll";
            this.cmdSelectAll.Size = new System.Drawing.Size(81, 23);
            this.cmdSelectAll.TabIndex = 3;
            this.cmdSelectAll.Text = "Select All";
            this.cmdSelectAll.UseVisualStyleBackColor = true;
            this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
            // 
            // CW_CHECK_ANYREPORT
            // 
            this.CW_CHECK_ANYREPORT.AutoSize = true;
            this.CW_CHECK_ANYREPORT.Location = new System.Drawing.Point(346, 66);
            this.CW_CHECK_ANYREPORT.Name = "CW_CHECK_ANYREPORT";
            this.CW_CHECK_ANYREPORT.Size = new System.Drawing.Size(101, 17);
            this.CW_CHECK_ANYREPORT.TabIndex = 0;
            this.CW_CHECK_ANYREPORT.Text = "Any other report";
            this.CW_CHECK_ANYREPORT.UseVisualStyleBackColor = true;
            this.CW_CHECK_ANYREPORT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // CW_CHECK_ERRORREPORT
            // 
            this.CW_CHECK_ERRORREPORT.AutoSize = true;
            this.CW_CHECK_ERRORREPORT.Location = new System.Drawing.Point(181, 66);
            this.CW_CHECK_ERRORREPORT.Name = "CW_CHECK_ERRORREPORT";
            this.CW_CHECK_ERRORREPORT.Size = new System.Drawing.Size(86, 17);
            this.CW_CHECK_ERRORREPORT.TabIndex = 0;
            this.CW_CHECK_ERRORREPORT.Text = "Error_Report";
            this.CW_CHECK_ERRORREPORT.UseVisualStyleBackColor = true;
            this.CW_CHECK_ERRORREPORT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // CW_CHECK_REMOTEMESSAGE
            // 
            this.CW_CHECK_REMOTEMESSAGE.AutoSize = true;
            this.CW_CHECK_REMOTEMESSAGE.Location = new System.Drawing.Point(7, 66);
            this.CW_CHECK_REMOTEMESSAGE.Name = "CW_CHECK_REMOTEMESSAGE";
            this.CW_CHECK_REMOTEMESSAGE.Size = new System.Drawing.Size(112, 17);
            this.CW_CHECK_REMOTEMESSAGE.TabIndex = 0;
            this.CW_CHECK_REMOTEMESSAGE.Text = "Remote_Message";
            this.CW_CHECK_REMOTEMESSAGE.UseVisualStyleBackColor = true;
            this.CW_CHECK_REMOTEMESSAGE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // CW_CHECK_RANDOMSAMPLE
            // 
            this.CW_CHECK_RANDOMSAMPLE.AutoSize = true;
            this.CW_CHECK_RANDOMSAMPLE.Location = new System.Drawing.Point(489, 19);
            this.CW_CHECK_RANDOMSAMPLE.Name = "CW_CHECK_RANDOMSAMPLE";
            this.CW_CHECK_RANDOMSAMPLE.Size = new System.Drawing.Size(107, 17);
            this.CW_CHECK_RANDOMSAMPLE.TabIndex = 0;
            this.CW_CHECK_RANDOMSAMPLE.Text = "Random_Sample";
            this.CW_CHECK_RANDOMSAMPLE.UseVisualStyleBackColor = true;
            this.CW_CHECK_RANDOMSAMPLE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // CW_CHECK_STATUSREPORT
            // 
            this.CW_CHECK_STATUSREPORT.AutoSize = true;
            this.CW_CHECK_STATUSREPORT.Location = new System.Drawing.Point(346, 42);
            this.CW_CHECK_STATUSREPORT.Name = "CW_CHECK_STATUSREPORT";
            this.CW_CHECK_STATUSREPORT.Size = new System.Drawing.Size(94, 17);
            this.CW_CHECK_STATUSREPORT.TabIndex = 0;
            this.CW_CHECK_STATUSREPORT.Text = "Status_Report";
            this.CW_CHECK_STATUSREPORT.UseVisualStyleBackColor = true;
            this.CW_CHECK_STATUSREPORT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // CW_CHECK_INDIVIDUALWEIGHT
            // 
            this.CW_CHECK_INDIVIDUALWEIGHT.AutoSize = true;
            this.CW_CHECK_INDIVIDUALWEIGHT.Location = new System.Drawing.Point(346, 19);
            this.CW_CHECK_INDIVIDUALWEIGHT.Name = "CW_CHECK_INDIVIDUALWEIGHT";
            this.CW_CHECK_INDIVIDUALWEIGHT.Size = new System.Drawing.Size(48, 17);
            this.CW_CHECK_INDIVIDUALWEIGHT.TabIndex = 0;
            this.CW_CHECK_INDIVIDUALWEIGHT.Text = "EGA";
            this.CW_CHECK_INDIVIDUALWEIGHT.UseVisualStyleBackColor = true;
            this.CW_CHECK_INDIVIDUALWEIGHT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // CW_CHECK_AUTOREPORT
            // 
            this.CW_CHECK_AUTOREPORT.AutoSize = true;
            this.CW_CHECK_AUTOREPORT.Location = new System.Drawing.Point(181, 43);
            this.CW_CHECK_AUTOREPORT.Name = "CW_CHECK_AUTOREPORT";
            this.CW_CHECK_AUTOREPORT.Size = new System.Drawing.Size(86, 17);
            this.CW_CHECK_AUTOREPORT.TabIndex = 0;
            this.CW_CHECK_AUTOREPORT.Text = "Auto_Report";
            this.CW_CHECK_AUTOREPORT.UseVisualStyleBackColor = true;
            this.CW_CHECK_AUTOREPORT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // CW_CHECK_FINALREPORT
            // 
            this.CW_CHECK_FINALREPORT.AutoSize = true;
            this.CW_CHECK_FINALREPORT.Location = new System.Drawing.Point(181, 19);
            this.CW_CHECK_FINALREPORT.Name = "CW_CHECK_FINALREPORT";
            this.CW_CHECK_FINALREPORT.Size = new System.Drawing.Size(86, 17);
            this.CW_CHECK_FINALREPORT.TabIndex = 0;
            this.CW_CHECK_FINALREPORT.Text = "Final_Report";
            this.CW_CHECK_FINALREPORT.UseVisualStyleBackColor = true;
            this.CW_CHECK_FINALREPORT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // CW_CHECK_ENTRYREPORT
            // 
            this.CW_CHECK_ENTRYREPORT.AutoSize = true;
            this.CW_CHECK_ENTRYREPORT.Location = new System.Drawing.Point(7, 43);
            this.CW_CHECK_ENTRYREPORT.Name = "CW_CHECK_ENTRYREPORT";
            this.CW_CHECK_ENTRYREPORT.Size = new System.Drawing.Size(88, 17);
            this.CW_CHECK_ENTRYREPORT.TabIndex = 0;
            this.CW_CHECK_ENTRYREPORT.Text = "Entry_Report";
            this.CW_CHECK_ENTRYREPORT.UseVisualStyleBackColor = true;
            this.CW_CHECK_ENTRYREPORT.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // CW_CHECK_TESTMESSAGE
            // 
            this.CW_CHECK_TESTMESSAGE.AutoSize = true;
            this.CW_CHECK_TESTMESSAGE.Location = new System.Drawing.Point(7, 20);
            this.CW_CHECK_TESTMESSAGE.Name = "CW_CHECK_TESTMESSAGE";
            this.CW_CHECK_TESTMESSAGE.Size = new System.Drawing.Size(96, 17);
            this.CW_CHECK_TESTMESSAGE.TabIndex = 0;
            this.CW_CHECK_TESTMESSAGE.Text = "Test_Message";
            this.CW_CHECK_TESTMESSAGE.UseVisualStyleBackColor = true;
            this.CW_CHECK_TESTMESSAGE.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label24);
            this.groupBox7.Controls.Add(this.CW_FOLDERPATH);
            this.groupBox7.Controls.Add(this.cmdReportBrowse);
            this.groupBox7.Location = new System.Drawing.Point(6, 143);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(700, 48);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Folder Paths";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(13, 21);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(121, 13);
            this.label24.TabIndex = 3;
            this.label24.Text = "XML Report Folder Path";
            // 
            // CW_FOLDERPATH
            // 
            this.CW_FOLDERPATH.Location = new System.Drawing.Point(141, 16);
            this.CW_FOLDERPATH.Name = "CW_FOLDERPATH";
            this.CW_FOLDERPATH.Size = new System.Drawing.Size(440, 20);
            this.CW_FOLDERPATH.TabIndex = 0;
            this.CW_FOLDERPATH.Text = "..\\xml\\reports\\";
            this.CW_FOLDERPATH.TextChanged += new System.EventHandler(this.CW_FOLDERPATH_TextChanged);
            // 
            // cmdReportBrowse
            // 
            this.cmdReportBrowse.Location = new System.Drawing.Point(598, 14);
            this.cmdReportBrowse.Name = "cmdReportBrowse";
            this.cmdReportBrowse.Size = new System.Drawing.Size(71, 23);
            this.cmdReportBrowse.TabIndex = 2;
            this.cmdReportBrowse.Text = "Browse...";
            this.cmdReportBrowse.UseVisualStyleBackColor = true;
            this.cmdReportBrowse.Click += new System.EventHandler(this.cmdReportBrowse_Click);
            // 
            // cmdFileCancel
            // 
            this.cmdFileCancel.Location = new System.Drawing.Point(567, 563);
            this.cmdFileCancel.Name = "cmdFileCancel";
            this.cmdFileCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdFileCancel.TabIndex = 13;
            this.cmdFileCancel.Text = "Cancel";
            this.cmdFileCancel.UseVisualStyleBackColor = true;
            this.cmdFileCancel.Click += new System.EventHandler(this.cmdFileCancel_Click);
            // 
            // cmdFileApply
            // 
            this.cmdFileApply.Location = new System.Drawing.Point(648, 563);
            this.cmdFileApply.Name = "cmdFileApply";
            this.cmdFileApply.Size = new System.Drawing.Size(75, 23);
            this.cmdFileApply.TabIndex = 12;
            this.cmdFileApply.Text = "Apply";
            this.cmdFileApply.UseVisualStyleBackColor = true;
            this.cmdFileApply.Click += new System.EventHandler(this.cmdFileApply_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.statusLabel.Location = new System.Drawing.Point(33, 665);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 18);
            this.statusLabel.TabIndex = 24;
            // 
            // ServerTestGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 727);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.XMLServerTabMain);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.cmdClearbutton);
            this.Controls.Add(this.cmdStopButton);
            this.Controls.Add(this.cmdStartButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ServerTestGUI";
            this.Load += new System.EventHandler(this.ServerTestGUI_Load);
            this.XMLServerTabMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gives out the saveSettings object that alertReport passes to saveIfSpecifiedServer.
        /// alertReport overwrites its four folder paths from the text boxes before every save, so
        /// paths set through this property last only until the next report.
        /// </summary>
        public CWXmlStack.CWXmlSaveSettings SaveSettings
        {
            get { return saveSettings; }
            set { saveSettings = value; }
        }

        /// <summary>
        /// Reads and replaces the same saveSettings object as SaveSettings. There is no separate
        /// metal detector instance, so setting either property replaces both.
        /// </summary>
        public CWXmlStack.CWXmlSaveSettings SaveSettingsMD
        {
            get { return saveSettings; }
            set { saveSettings = value; }
        }

        #endregion

        #region Private-Member

        /// <summary>
        /// Position of the total placeholder in XML_ITEMS.
        /// </summary>
        private const int totalFieldIndex = 0;
        /// <summary>
        /// Capacity of each ring buffer of recent messages.
        /// </summary>
        private const int XML_STRING_SIZE = 20;

        /// <summary>
        /// Starting value only; the constructor assigns the final path in both of its branches
        /// before loadConfig or saveConfig use it.
        /// </summary>
        private string FILENAME = "Config.xml";
        /// <summary>
        /// One settings object serves both devices. alertReport fills its paths before each save,
        /// and the isMD argument picks the metal detector pair.
        /// </summary>
        private CWXmlStack.CWXmlSaveSettings saveSettings = new CWXmlStack.CWXmlSaveSettings();
        /// <summary>
        /// Ring buffer of the last XML_STRING_SIZE formatted checkweigher messages. Slots start as
        /// null until written or cleared.
        /// </summary>
        private String[] EWK_XML_String = new String[XML_STRING_SIZE];
        /// <summary>
        /// Ring buffer of the same size for metal detector messages, filled by setText when
        /// m_isMD3000 is true.
        /// </summary>
        private String[] MD_XML_String = new String[XML_STRING_SIZE];

        // Client messages from MD
        private String[] ClientMessages = new String[] { "Test_Message", "Metaldetector_Message", "MD_3000ProductionReport" };

        /// <summary>
        /// Index 0 is a placeholder for the total (see totalFieldIndex). getXMLIndex only tests
        /// whether a doc type appears in this table.
        /// </summary>
        private String[] XML_ITEMS = 
        {
            " ", // Das erste Item ist Total
            "Test_Message",
            "Entry_Report",
            "Producttype",
            "Final_Report",
            "Auto_Report",
            "EGA",
            "Status_Report",
            "Random_Sample"
        };

        /// <summary>
        /// Metal detector names for getXMLIndex: the doc types and name attributes that alertReport
        /// can hand on after classification. "EVENT" and "Remote_Message" are counted by
        /// checkIfToSaveAndIncCounter but are not listed here.
        /// </summary>
        private String[] XML_ITEMS_MD =
        {
            "Test_Message",
            "METAL",
            "ERROR",
            "WARNING",
            "PRODUCT",
            "GUARD",
            "TESTREQUEST",
            "TESTREPORT",
            "MD_3000ProductionReport"
        };

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. The controls must exist before values go into them, and the defaults
        /// must be in prev before loadConfig so that missing keys keep them. changes_made is
        /// cleared only after every handler fired by loading has run.
        /// </summary>
        public ServerTestGUI()
        {
            // Creates all controls; from here on, Checked and Text assignments fire the change
            // handlers.
            InitializeComponent();

            // The wrapper registers its three callbacks at once and captures the current
            // synchronization context. It is built here on the UI thread, so that is the context
            // its error callback is sent to.
            server = new DLLWrapperLibrary.ServerModuleWrapper(this);

            // CommonApplicationData is the machine-wide folder shared by all users. An empty
            // result selects the relative fallback below.
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // An empty result falls back to paths relative to the working directory. In that case
            // no directory is created and Config.xml lands in the working directory.
            if (appDataPath != "")
            {
                // prev is a struct field, so each prev.X assignment writes into the field itself;
                // changing a local copy of prev would leave the stored settings untouched. Each
                // device gets its own reports folder under one shared tree.
                prev.CW_FolderPath = appDataPath + "\\LorvoLio\\XMLSupportKit\\XML\\EWK\\reports\\";
                prev.MD_FolderPath = appDataPath + "\\LorvoLio\\XMLSupportKit\\XML\\MD\\reports\\";
                // Config.xml sits in a folder of its own, next to the report tree.
                FILENAME = appDataPath + "\\LorvoLio\\XMLSupportKit\\CSharpTestServer\\Config.xml";
                // Only the folder that holds Config.xml is created here; the report folders are
                // not.
                DirectoryInfo di = new DirectoryInfo(appDataPath + "\\LorvoLio\\XMLSupportKit\\CSharpTestServer");
                if (!di.Exists)
                {
                    // DirectoryInfo.Create also makes any missing parent folders, so the whole
                    // chain down to the server folder exists afterwards.
                    di.Create();
                }
            }
            else
            {
                // These relative paths are resolved against the working directory each time a file
                // or folder is used.
                prev.CW_FolderPath = "..\\XML\\EWK\\reports\\";
                prev.MD_FolderPath = "..\\XML\\MD\\reports\\";
                FILENAME = "Config.xml";
            }
            
            // Defaults: every report type is saved and the port is 60000. They reach the controls
            // only if no config file is found.
            prev.CW_TestMessage = true;
            prev.CW_RandomSample = true;
            prev.CW_EntryRep = true;
            prev.CW_RemoteMessage = true;
            prev.CW_FinalReport = true;
            prev.CW_AutoReport = true;
            prev.CW_ErrorReport = true;
            prev.CW_IndiviualWeight = true;
            prev.CW_StatusReport = true;
            prev.CW_AnyReport = true;
            prev.CW_IntermediateReport = true;
            prev.MD_ErrorMessage = true;
            prev.MD_GuardMessage = true;
            prev.MD_MetalMessage = true;
            prev.MD_ProductionReport = true;
            prev.MD_ProductMessage = true;
            prev.MD_TestMessage = true;
            prev.MD_TestRequest = true;
            prev.MD_WarningMessage = true;
            prev.MD_EventMessage = true;
            prev.MD_TestReport = true;
            prev.MD_RemoteMessage = true;
            prev.MD_AnyReport = true;

            prev.textLocalServerPort = "60000";

            // On first run there is no file, so the defaults go into the controls and are written
            // out at once. Otherwise loadConfig has filled the controls, and
            // StorePreferenceSettings copies them back so prev agrees with them.
            if (loadConfig() == false)
            {
                RestorePreferenceSettings();

                saveConfig();
            }
            else
            {
                StorePreferenceSettings();
            }

            // Setting Checked and Text above fired CheckedChanged and the TextChanged handlers,
            // which set changes_made. Clearing it here stops the first tab switch from asking to
            // save settings nobody changed.
            changes_made = false;

            // An empty address and remote port 0 are passed together with the local port from the
            // box. saveConfig makes the same pair of calls after every save.
            DLLWrapperLibrary.DLLWrapper.CreateCWXmlClientModule();
            // loadConfig takes only a numeric port, so the port box holds a number here.
            DLLWrapperLibrary.DLLWrapper.writeConfigurationFile("", 0, Convert.ToInt32(textLocalServerPort.Text));
        }

        /// <summary>
        /// Copies prev, the last applied state, into the controls. It loads the defaults on first
        /// run and undoes unapplied edits on Cancel or on a "No" at the save prompt.
        /// </summary>
        private void RestorePreferenceSettings()
        {
            // Setting Checked fires CheckedChanged only when the value actually differs. Restoring
            // can therefore set changes_made and enable Apply, and every caller clears the flag
            // afterwards.
            CW_CHECK_TESTMESSAGE.Checked = prev.CW_TestMessage;
            CW_CHECK_RANDOMSAMPLE.Checked = prev.CW_RandomSample;
            CW_CHECK_ENTRYREPORT.Checked = prev.CW_EntryRep;
            CW_CHECK_REMOTEMESSAGE.Checked = prev.CW_RemoteMessage;
            CW_CHECK_FINALREPORT.Checked = prev.CW_FinalReport;
            CW_CHECK_AUTOREPORT.Checked = prev.CW_AutoReport;
            CW_CHECK_ERRORREPORT.Checked = prev.CW_ErrorReport;
            CW_CHECK_INDIVIDUALWEIGHT.Checked = prev.CW_IndiviualWeight;
            CW_CHECK_STATUSREPORT.Checked = prev.CW_StatusReport;
            CW_CHECK_INTERMEDIATEREPORT.Checked = prev.CW_IntermediateReport;
            CW_CHECK_ANYREPORT.Checked = prev.CW_AnyReport;

            MD_CHECK_ERRORMESSAGE.Checked = prev.MD_ErrorMessage;
            MD_CHECK_GUARDMESSAGE.Checked = prev.MD_GuardMessage;
            MD_CHECK_METALMESSAGE.Checked = prev.MD_MetalMessage;
            MD_CHECK_PRODUCTIONREPORT.Checked = prev.MD_ProductionReport;
            MD_CHECK_PRODUCTMESSAGE.Checked = prev.MD_ProductMessage;
            MD_CHECK_TESTMESSAGE.Checked = prev.MD_TestMessage;
            MD_CHECK_TESTREQUEST.Checked = prev.MD_TestRequest;
            MD_CHECK_WARNINGMESSAGE.Checked = prev.MD_WarningMessage;
            MD_CHECK_EVENTMESSAGE.Checked = prev.MD_EventMessage;
            MD_CHECK_TESTREPORT.Checked = prev.MD_TestReport;
            MD_CHECK_REMOTEMESSAGE.Checked = prev.MD_RemoteMessage;
            MD_CHECK_ANYREPORT.Checked = prev.MD_AnyReport;

            // Path and port assignments fire their TextChanged handlers the same way.
            CW_FOLDERPATH.Text = prev.CW_FolderPath;
            MD_FOLDERPATH.Text = prev.MD_FolderPath;
            // prev holds a numeric port here, because both StorePreferenceSettings and loadConfig
            // accept only numbers.
            textLocalServerPort.Text = prev.textLocalServerPort;
        }

        /// <summary>
        /// Copies the controls into prev. Callers that need the old paths, such as
        /// cmdFileApply_Click, must read prev before calling this.
        /// </summary>
        private void StorePreferenceSettings()
        {
            // The mapping matches RestorePreferenceSettings one to one. A box added to the
            // Settings page must also be added there, in saveConfig and in loadConfig.
            prev.CW_TestMessage = CW_CHECK_TESTMESSAGE.Checked;
            prev.CW_RandomSample = CW_CHECK_RANDOMSAMPLE.Checked;
            prev.CW_EntryRep = CW_CHECK_ENTRYREPORT.Checked;
            prev.CW_RemoteMessage = CW_CHECK_REMOTEMESSAGE.Checked;
            prev.CW_FinalReport = CW_CHECK_FINALREPORT.Checked;
            prev.CW_AutoReport = CW_CHECK_AUTOREPORT.Checked;
            prev.CW_ErrorReport = CW_CHECK_ERRORREPORT.Checked;
            prev.CW_IndiviualWeight = CW_CHECK_INDIVIDUALWEIGHT.Checked;
            prev.CW_StatusReport = CW_CHECK_STATUSREPORT.Checked;
            prev.CW_IntermediateReport = CW_CHECK_INTERMEDIATEREPORT.Checked;
            prev.CW_AnyReport = CW_CHECK_ANYREPORT.Checked;


            prev.MD_ErrorMessage = MD_CHECK_ERRORMESSAGE.Checked;
            prev.MD_GuardMessage = MD_CHECK_GUARDMESSAGE.Checked;
            prev.MD_MetalMessage = MD_CHECK_METALMESSAGE.Checked;
            prev.MD_ProductionReport = MD_CHECK_PRODUCTIONREPORT.Checked;
            prev.MD_ProductMessage = MD_CHECK_PRODUCTMESSAGE.Checked;
            prev.MD_TestMessage = MD_CHECK_TESTMESSAGE.Checked;
            prev.MD_TestRequest = MD_CHECK_TESTREQUEST.Checked;
            prev.MD_WarningMessage = MD_CHECK_WARNINGMESSAGE.Checked;
            prev.MD_EventMessage = MD_CHECK_EVENTMESSAGE.Checked;
            prev.MD_TestReport = MD_CHECK_TESTREPORT.Checked;
            prev.MD_RemoteMessage = MD_CHECK_REMOTEMESSAGE.Checked;
            prev.MD_AnyReport = MD_CHECK_ANYREPORT.Checked;

            // Paths are stored exactly as typed, with no check that the folder exists; it is
            // created only when a report is saved into it.
            prev.CW_FolderPath = CW_FOLDERPATH.Text;
            prev.MD_FolderPath = MD_FOLDERPATH.Text;
            int port;
            if (!Int32.TryParse(textLocalServerPort.Text, out port))
            {
                // A port that is not a number is not taken; the last applied port goes back.
                MessageBox.Show("The local server port must be a number.", "Port Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting the text fires textLocalServerPort_TextChanged, which sets changes_made
                // again. Each caller clears the flag after calling this method.
                textLocalServerPort.Text = prev.textLocalServerPort;
            }
            prev.textLocalServerPort = textLocalServerPort.Text;
        }

        /// <summary>
        /// Returns false only when the file does not exist; a file that is present is always
        /// treated as loaded. Each entry updates both the control and prev. A boolean entry that is
        /// missing, or holds anything other than "True" or "False", leaves the current value, so a
        /// file lacking a key keeps the default for it.
        /// </summary>
        private bool loadConfig()
        {
            // Without a file nothing is changed, and the constructor then puts the defaults into
            // the controls and writes them out.
            if (File.Exists(FILENAME) == false) { return false; }

            // The whole file is read once, and every key is searched for in this one string.
            string text = File.ReadAllText(FILENAME);
            string value = "";

            // Path entries are taken as they stand. If an entry is missing, the "NOTEXISTING"
            // sentinel from loadParam becomes the text. A port that is missing or not a number
            // leaves the current port.
            value = loadParam(text, "EWK_XMLReportPath");
            CW_FOLDERPATH.Text = value;
            prev.CW_FolderPath = value;

            value = loadParam(text, "MD_XMLReportPath");
            MD_FOLDERPATH.Text = value;
            prev.MD_FolderPath = value;

            value = loadParam(text, "LocalServerPort");
            int port;
            // Example: a value of "abc", or the NOTEXISTING sentinel, fails TryParse, so the port
            // stays at the default "60000". TryParse accepts any Int32, so any number, negative
            // ones included, is taken here as it stands.
            if (Int32.TryParse(value, out port))
            {
                textLocalServerPort.Text = value;
                prev.textLocalServerPort = value;
            }

            // Every boolean block follows this shape. File keys starting with EWK_ belong to the
            // checkweigher boxes named CW_, and keys starting with MD_ to the metal detector
            // boxes. Example: <Value>False</Value> clears the box and prev, while
            // <Value>false</Value> matches neither literal, so both keep the default true.
            value = loadParam(text, "EWK_TestMessage");
            if (value == "True")
            {
                CW_CHECK_TESTMESSAGE.Checked = true;
                prev.CW_TestMessage = true;
            }
            else if (value == "False")
            {
                CW_CHECK_TESTMESSAGE.Checked = false;
                prev.CW_TestMessage = false;
            }

            value = loadParam(text, "EWK_EntryReport");
            if (value == "True")
            {
                CW_CHECK_ENTRYREPORT.Checked = true;
                prev.CW_EntryRep = true;
            }
            else if (value == "False")
            {
                CW_CHECK_ENTRYREPORT.Checked = false;
                prev.CW_EntryRep = false;
            }

            value = loadParam(text, "EWK_RemoteMessage");
            if (value == "True")
            {
                CW_CHECK_REMOTEMESSAGE.Checked = true;
                prev.CW_RemoteMessage = true;
            }
            else if (value == "False")
            {
                CW_CHECK_REMOTEMESSAGE.Checked = false;
                prev.CW_RemoteMessage = false;
            }

            value = loadParam(text, "EWK_FinalReport");
            if (value == "True")
            {
                CW_CHECK_FINALREPORT.Checked = true;
                prev.CW_FinalReport = true;
            }
            else if (value == "False")
            {
                CW_CHECK_FINALREPORT.Checked = false;
                prev.CW_FinalReport = false;
            }

            value = loadParam(text, "EWK_AutoReport");
            if (value == "True")
            {
                CW_CHECK_AUTOREPORT.Checked = true;
                prev.CW_AutoReport = true;
            }
            else if (value == "False")
            {
                CW_CHECK_AUTOREPORT.Checked = false;
                prev.CW_AutoReport = false;
            }

            value = loadParam(text, "EWK_ErrorReport");
            if (value == "True")
            {
                CW_CHECK_ERRORREPORT.Checked = true;
                prev.CW_ErrorReport = true;
            }
            else if (value == "False")
            {
                CW_CHECK_ERRORREPORT.Checked = false;
                prev.CW_ErrorReport = false;
            }

            // The key EWK_EGA feeds the individual weight box and prev.CW_IndiviualWeight.
            value = loadParam(text, "EWK_EGA");
            if (value == "True")
            {
                CW_CHECK_INDIVIDUALWEIGHT.Checked = true;
                prev.CW_IndiviualWeight = true;
            }
            else if (value == "False")
            {
                CW_CHECK_INDIVIDUALWEIGHT.Checked = false;
                prev.CW_IndiviualWeight = false;
            }

            value = loadParam(text, "EWK_StatusReport");
            if (value == "True")
            {
                CW_CHECK_STATUSREPORT.Checked = true;
                prev.CW_StatusReport = true;
            }
            else if (value == "False")
            {
                CW_CHECK_STATUSREPORT.Checked = false;
                prev.CW_StatusReport = false;
            }

            value = loadParam(text, "EWK_IntermediateReport");
            if (value == "True")
            {
                CW_CHECK_INTERMEDIATEREPORT.Checked = true;
                prev.CW_IntermediateReport = true;
            }
            else if (value == "False")
            {
                CW_CHECK_INTERMEDIATEREPORT.Checked = false;
                prev.CW_IntermediateReport = false;
            }

            value = loadParam(text, "EWK_AnyReport");
            if (value == "True")
            {
                CW_CHECK_ANYREPORT.Checked = true;
                prev.CW_AnyReport = true;
            }
            else if (value == "False")
            {
                CW_CHECK_ANYREPORT.Checked = false;
                prev.CW_AnyReport = false;
            }

            value = loadParam(text, "EWK_RandomSample");
            if (value == "True")
            {
                CW_CHECK_RANDOMSAMPLE.Checked = true;
                prev.CW_RandomSample = true;
            }
            else if (value == "False")
            {
                CW_CHECK_RANDOMSAMPLE.Checked = false;
                prev.CW_RandomSample = false;
            }

            // From here on, the MD_ keys map to the metal detector boxes by the same pattern.
            value = loadParam(text, "MD_ErrorMessage");
            if (value == "True")
            {
                MD_CHECK_ERRORMESSAGE.Checked = true;
                prev.MD_ErrorMessage = true;
            }
            else if (value == "False")
            {
                MD_CHECK_ERRORMESSAGE.Checked = false;
                prev.MD_ErrorMessage = false;
            }

            value = loadParam(text, "MD_GuardMessage");
            if (value == "True")
            {
                MD_CHECK_GUARDMESSAGE.Checked = true;
                prev.MD_GuardMessage = true;
            }
            else if (value == "False")
            {
                MD_CHECK_GUARDMESSAGE.Checked = false;
                prev.MD_GuardMessage = false;
            }

            value = loadParam(text, "MD_MetalMessage");
            if (value == "True")
            {
                MD_CHECK_METALMESSAGE.Checked = true;
                prev.MD_MetalMessage = true;
            }
            else if (value == "False")
            {
                MD_CHECK_METALMESSAGE.Checked = false;
                prev.MD_MetalMessage = false;
            }

            value = loadParam(text, "MD_ProductionReport");
            if (value == "True")
            {
                MD_CHECK_PRODUCTIONREPORT.Checked = true;
                prev.MD_ProductionReport = true;
            }
            else if (value == "False")
            {
                MD_CHECK_PRODUCTIONREPORT.Checked = false;
                prev.MD_ProductionReport = false;
            }

            value = loadParam(text, "MD_ProductMessage");
            if (value == "True")
            {
                MD_CHECK_PRODUCTMESSAGE.Checked = true;
                prev.MD_ProductMessage = true;
            }
            else if (value == "False")
            {
                MD_CHECK_PRODUCTMESSAGE.Checked = false;
                prev.MD_ProductMessage = false;
            }

            value = loadParam(text, "MD_TestMessage");
            if (value == "True")
            {
                MD_CHECK_TESTMESSAGE.Checked = true;
                prev.MD_TestMessage = true;
            }
            else if (value == "False")
            {
                MD_CHECK_TESTMESSAGE.Checked = false;
                prev.MD_TestMessage = false;
            }

            value = loadParam(text, "MD_TestRequest");
            if (value == "True")
            {
                MD_CHECK_TESTREQUEST.Checked = true;
                prev.MD_TestRequest = true;
            }
            else if (value == "False")
            {
                MD_CHECK_TESTREQUEST.Checked = false;
                prev.MD_TestRequest = false;
            }

            value = loadParam(text, "MD_WarningMessage");
            if (value == "True")
            {
                MD_CHECK_WARNINGMESSAGE.Checked = true;
                prev.MD_WarningMessage = true;
            }
            else if (value == "False")
            {
                MD_CHECK_WARNINGMESSAGE.Checked = false;
                prev.MD_WarningMessage = false;
            }

            value = loadParam(text, "MD_EventMessage");
            if (value == "True")
            {
                MD_CHECK_EVENTMESSAGE.Checked = true;
                prev.MD_EventMessage = true;
            }
            else if (value == "False")
            {
                MD_CHECK_EVENTMESSAGE.Checked = false;
                prev.MD_EventMessage = false;
            }

            value = loadParam(text, "MD_TestReport");
            if (value == "True")
            {
                MD_CHECK_TESTREPORT.Checked = true;
                prev.MD_TestReport = true;
            }
            else if (value == "False")
            {
                MD_CHECK_TESTREPORT.Checked = false;
                prev.MD_TestReport = false;
            }

            value = loadParam(text, "MD_RemoteMessage");
            if (value == "True")
            {
                MD_CHECK_REMOTEMESSAGE.Checked = true;
                prev.MD_RemoteMessage = true;
            }
            else if (value == "False")
            {
                MD_CHECK_REMOTEMESSAGE.Checked = false;
                prev.MD_RemoteMessage = false;
            }

            value = loadParam(text, "MD_AnyReport");
            if (value == "True")
            {
                MD_CHECK_ANYREPORT.Checked = true;
                prev.MD_AnyReport = true;
            }
            else if (value == "False")
            {
                MD_CHECK_ANYREPORT.Checked = false;
                prev.MD_AnyReport = false;
            }

            // Also reached when every key was missing. All booleans and the port then keep their
            // defaults, and both paths hold the sentinel.
            return true;
        }

        /// <summary>
        /// This is a plain text search, not an XML parse. It finds the first occurrence of name
        /// anywhere in the file, then the first &lt;Value&gt;...&lt;/Value&gt; after it. A key must
        /// not appear inside an earlier key or value; none of the current keys contains another. It
        /// returns "NOTEXISTING" when name is absent. If name is present but no &lt;Value&gt;
        /// follows, end is -1 and Substring throws.
        /// </summary>
        private string loadParam(string text, string name)
        {
            if (text.IndexOf(name) != -1)
            {
                // Example: for "<Name>LocalServerPort</Name>\r\n\t\t<Value>60000</Value>", start
                // lands just past "<Value>" and end at "</Value>", giving "60000".
                int start = text.IndexOf("<Value>", text.IndexOf(name)) + "<Value>".Length;
                // end is searched from the key as well, not from start, so it is the first
                // </Value> after the key. In the layout saveConfig writes, that is the key's own
                // value.
                int end = text.IndexOf("</Value>", text.IndexOf(name));

                // Substring takes a start and a length, hence end - start.
                return text.Substring(start, end - start);
            }
            else
            {
                return "NOTEXISTING";
            }
        }

        /// <summary>
        /// Rewrites the whole file from the controls, not from prev; each caller brings the two in
        /// line first. The order of the entries does not matter to loadParam.
        /// </summary>
        private void saveConfig()
        {
            // The file is rebuilt from scratch each time, so a key this method does not write does
            // not survive a save.
            if(File.Exists(FILENAME) == true)
            {
                File.Delete(FILENAME);
            }

            using (StreamWriter sw = File.CreateText(FILENAME))
            {
                // The root element only wraps the entries; loadParam never looks at it.
                sw.Write("<Config>" + "\r\n");

                sw.Write(saveConfigParam("EWK_TestMessage", CW_CHECK_TESTMESSAGE.Checked));

                sw.Write(saveConfigParam("EWK_EntryReport", CW_CHECK_ENTRYREPORT.Checked));

                sw.Write(saveConfigParam("EWK_RemoteMessage", CW_CHECK_REMOTEMESSAGE.Checked));

                sw.Write(saveConfigParam("EWK_FinalReport", CW_CHECK_FINALREPORT.Checked));

                sw.Write(saveConfigParam("EWK_AutoReport", CW_CHECK_AUTOREPORT.Checked));

                sw.Write(saveConfigParam("EWK_ErrorReport", CW_CHECK_ERRORREPORT.Checked));

                sw.Write(saveConfigParam("EWK_EGA", CW_CHECK_INDIVIDUALWEIGHT.Checked));

                sw.Write(saveConfigParam("EWK_StatusReport", CW_CHECK_STATUSREPORT.Checked));

                sw.Write(saveConfigParam("EWK_AnyReport", CW_CHECK_ANYREPORT.Checked));

                sw.Write(saveConfigParam("EWK_RandomSample", CW_CHECK_RANDOMSAMPLE.Checked));

                sw.Write(saveConfigParam("EWK_IntermediateReport", CW_CHECK_INTERMEDIATEREPORT.Checked));

                //MD
                sw.Write(saveConfigParam("MD_MetalMessage", MD_CHECK_METALMESSAGE.Checked));

                sw.Write(saveConfigParam("MD_ErrorMessage", MD_CHECK_ERRORMESSAGE.Checked));

                sw.Write(saveConfigParam("MD_ProductionReport", MD_CHECK_PRODUCTIONREPORT.Checked));

                sw.Write(saveConfigParam("MD_WarningMessage", MD_CHECK_WARNINGMESSAGE.Checked));

                sw.Write(saveConfigParam("MD_GuardMessage", MD_CHECK_GUARDMESSAGE.Checked));

                sw.Write(saveConfigParam("MD_TestMessage", MD_CHECK_TESTMESSAGE.Checked));

                sw.Write(saveConfigParam("MD_ProductMessage", MD_CHECK_PRODUCTMESSAGE.Checked));

                sw.Write(saveConfigParam("MD_TestRequest", MD_CHECK_TESTREQUEST.Checked));

                sw.Write(saveConfigParam("MD_EventMessage", MD_CHECK_EVENTMESSAGE.Checked));

                sw.Write(saveConfigParam("MD_TestReport", MD_CHECK_TESTREPORT.Checked));

                sw.Write(saveConfigParam("MD_RemoteMessage", MD_CHECK_REMOTEMESSAGE.Checked));

                sw.Write(saveConfigParam("MD_AnyReport", MD_CHECK_ANYREPORT.Checked));

                // Paths are written as raw text with no escaping, and loadParam reads them back
                // the same raw way. A path such as D:\a&b therefore comes back unchanged.
                sw.Write(saveConfigParam("MD_XMLReportPath", MD_FOLDERPATH.Text));

                sw.Write(saveConfigParam("EWK_XMLReportPath", CW_FOLDERPATH.Text));

                sw.Write(saveConfigParam("LocalServerPort", textLocalServerPort.Text));

                sw.Write("</Config>" + "\r\n");
            } // sw is automatically disposed
            
            // After every save the client module is created again and given the current port, so a
            // changed port is passed on here. The port box holds a number, as
            // StorePreferenceSettings and loadConfig take no other.
            DLLWrapperLibrary.DLLWrapper.CreateCWXmlClientModule();
            DLLWrapperLibrary.DLLWrapper.writeConfigurationFile("", 0, Convert.ToInt32(textLocalServerPort.Text));
        }

        /// <summary>
        /// Builds one entry. Example: ("MD_XMLReportPath", "D:\md") gives four lines, each ended by
        /// CR LF: a tab and &lt;Param&gt;, two tabs and &lt;Name&gt;MD_XMLReportPath&lt;/Name&gt;,
        /// two tabs and &lt;Value&gt;D:\md&lt;/Value&gt;, then a tab and &lt;/Param&gt;.
        /// </summary>
        private string saveConfigParam(string name, string value)
        {
            return "\t<Param>" + "\r\n" +
                        "\t\t<Name>" + name + "</Name>" + "\r\n" +
                        "\t\t<Value>" + value + "</Value>" + "\r\n" +
                    "\t</Param>" + "\r\n";
        }

        /// <summary>
        /// Concatenating a bool uses Boolean.ToString, which gives "True" or "False", exactly the
        /// strings loadConfig compares against.
        /// </summary>
        private string saveConfigParam(string name, bool value)
        {
            return "\t<Param>" + "\r\n" +
                        "\t\t<Name>" + name + "</Name>" + "\r\n" +
                        "\t\t<Value>" + value + "</Value>" + "\r\n" +
                    "\t</Param>" + "\r\n";
        }

        #endregion

        #region Buttonhandling

        private void cmdExit_Click(object sender, System.EventArgs e)
        {
            // Disposing the main form closes it and runs the Dispose(bool) override above.
            this.Dispose();
        }

        private void cmdStartButton_Click(object sender, System.EventArgs e)
        {
            if (server != null)
            {

                // A false return from the native start shows nothing and leaves both buttons as
                // they were.
                bool ret = server.startMonitoring();
                if (ret == true)
                {
                    // After a successful start the UI thread sleeps one second, so Status and
                    // isListening are read only after that delay and the window does not respond
                    // meanwhile. If listening fails, Start stays enabled so the user can retry.
                    System.Threading.Thread.Sleep(1000);
                    // The label shows the module's own status text, which the wrapper converts
                    // from an ANSI string.
                    statusLabel.Text = server.Status;
                    if (server.isListening())
                    {
                        cmdStartButton.Enabled = false;
                        cmdStopButton.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show("Unable to listen on the specified port. There could be another program accessing the port.", "Listen Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void cmdStopButton_Click(object sender, System.EventArgs e)
        {
            if (server != null)
            {
                // The wrapper's stopMonitoring returns nothing, so the label text is fixed here
                // rather than read from server.Status.
                server.stopMonitoring();
                // The buttons are switched after the 300 ms pause whatever stopMonitoring did.
                System.Threading.Thread.Sleep(300);
                statusLabel.Text = "Connection Stopped!";
                cmdStartButton.Enabled = true;
                cmdStopButton.Enabled = false;
            }
        }

        /// <summary>
        /// This empties the text boxes, the counters and the message buffers of both devices.
        /// </summary>
        private void cmdClearbutton_Click(object sender, EventArgs e)
        {
            display.Text = "";
            displayMD.Text = "";

            // clearFields also calls updateFields, so the counter boxes show 0 at once.
            clearFields();

            // Both rings are emptied and their positions reset, so earlier messages do not come
            // back with the next report.
            clear_MD_XML_String();
            clear_EWK_XML_String();
        }

        #endregion

        #region Alert

        /// <summary>
        /// Called by the wrapper on a status change, on the native listener thread. It ends by
        /// copying server.Status into the label.
        /// </summary>
        public void alert()
        {
            if (statusLabel.InvokeRequired)
            {
                // Invoke blocks the calling thread until alert runs again on the UI thread, where
                // InvokeRequired is false.
                statusLabel.Invoke(new delAlert(alert));
            }
            else
            {
                this.statusLabel.Text = server.Status;
            }
        }

        /// <summary>
        /// Reached through context.Send in the wrapper, so it already runs on the UI thread and may
        /// show a message box.
        /// </summary>
        public void alertServerError()
        {
            StringBuilder st = new StringBuilder(1000);
            // Worked numbers: the buffer holds 1000 characters and 1001 is passed as the length.
            // The wrapper hands len on by value, so if the native call reports a larger size it
            // needs, that size is not seen here; ret is false and no box appears.
            bool ret = server.getServerErrorMessage(st, st.Capacity + 1);

            if (ret == true)
            {
                MessageBox.Show(st.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called once for each received document. The native thread passes through first, then
        /// Invoke re-enters on the UI thread, which does the work. The listener thread therefore
        /// waits until the document is classified, saved and shown.
        /// </summary>
        public void alertReport(CWXmlStack.CWXmlDataWrapper report)
        {
            // This is reset before the Invoke check, so it also runs on the calling thread. The
            // UI-thread pass resets it again before classifying, so every report starts as
            // checkweigher.
            m_isMD3000 = false;
            if (display.InvokeRequired)
            {
                // report goes to delReport as the single argument. The wrapper object already
                // holds copies of the XML text and the sender's address, and its native stack was
                // released when it was built.
                display.Invoke(new delReport(alertReport), report);
            }
            else
            {

                // The doc type is the name in <!DOCTYPE ...>. Text that does not parse, or has no
                // doctype, gives "", which skips the classification below.
                report.getDocTypeStringParam();
                String docType = report.getDocTypeString();

                // name stays null, which getTestMessageElement takes as "Flipper".
                String name = null;

                //if there is a docType(from a ServerModule this is the case), we can
                //directly check if this is a Metaldetector-Report. 
                if (docType != "")
                {
                    // Classification. "Test_Message" is checkweigher when getTestMessageElement
                    // returns true and metal detector otherwise. "Metaldetector_Message" is metal
                    // detector, and docType becomes the attribute name, which is then compared
                    // with the upper-case names in checkIfToSaveAndIncCounter.
                    // "MD_3000ProductionReport" is metal detector. Any other doc type, or an empty
                    // one, stays checkweigher.
                    for (int i = 0; i < ClientMessages.Length; i++)
                    {
                        if (docType == ClientMessages[i])
                        {
                            // The switch uses the position in ClientMessages: 0 for Test_Message,
                            // 1 for Metaldetector_Message, 2 for MD_3000ProductionReport.
                            // Reordering that array changes which branch a doc type takes.
                            switch (i)
                            {
                                case 0:
                                    // Example: a Test_Message that contains a <Flipper> element
                                    // stays checkweigher and counts as a checkweigher test
                                    // message. Without such an element it goes to the metal
                                    // detector counters instead.
                                    bool hasFlipper = report.getTestMessageElement(name);
                                    if (hasFlipper == true)
                                    {
                                        m_isMD3000 = false;
                                    }
                                    else
                                    {
                                        m_isMD3000 = true;
                                    }
                                    break;
                                case 1:
                                    // Example: <!DOCTYPE Metaldetector_Message> with a root
                                    // name="METAL" goes on as "METAL". Without a name attribute
                                    // docType becomes "", which only the any-other branch accepts.
                                    // It is then saved in the device folder itself, since
                                    // Path.Combine with "" adds no subfolder.
                                    docType = report.getAttributeNameParam();
                                    m_isMD3000 = true;
                                    break;
                                case 2:
                                    // The doc type is kept, and checkIfToSaveAndIncCounter knows
                                    // it as a production report.
                                    m_isMD3000 = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                // The folder paths come straight from the text boxes, not from prev, so an edited
                // but unapplied path is used for saving at once.
                saveSettings.ewkReportFolderPath = CW_FOLDERPATH.Text;
                // The product type path gets the same text, so a "Producttype" document differs
                // only in landing in a "Producttype" subfolder.
                saveSettings.productTypeFolderPath = CW_FOLDERPATH.Text;
                // The metal detector pair is set the same way from its own box.
                saveSettings.ewkReportFolderPathMD = MD_FOLDERPATH.Text;
                saveSettings.productTypeFolderPathMD = MD_FOLDERPATH.Text;

                // checkIfToSaveAndIncCounter runs as an argument, before saveIfSpecifiedServer is
                // entered. Its counters therefore go up whenever it returns true, whatever the
                // save call returns. The text and the flash happen only when the save call returns
                // true.
                if (saveSettings.saveIfSpecifiedServer(server.getServerModule(), report, report.getServerIPAddress(), docType, checkIfToSaveAndIncCounter(docType, m_isMD3000), m_isMD3000))
                {
                    // Example of the saved file: a checkweigher Final_Report goes to <CW
                    // folder>\Final_Report\Final_Report_<ip>_<yyyyMMdd_HHmmss_fff>.xml, with _1,
                    // _2 and so on added when that name exists. The same XML, formatted by
                    // setText, is shown here.
                    setText(report.toXmlString());

                    // updateFields rewrites every counter box; the index only decides whether to
                    // do that now. A type missing from the active item table, such as
                    // "Intermediate_Report" for the checkweigher, is still counted but only shows
                    // at the next refresh.
                    int index = getXMLIndex(docType);
                    if (index != -1) { updateFields(); }

                    if (m_isMD3000)
                    {
                        // Refresh paints the yellow at once, because the UI thread then sleeps 5
                        // ms and handles no paint message in between. The colour returns to White,
                        // not to the ControlLightLight set in the designer.
                        displayMD.BackColor = Color.Yellow;
                        displayMD.Refresh();
                        System.Threading.Thread.Sleep(5);
                        displayMD.BackColor = Color.White;
                    }
                    else
                    {
                        display.BackColor = Color.Yellow;
                        display.Refresh();
                        System.Threading.Thread.Sleep(5);
                        display.BackColor = Color.White;                        
                    }
                }
            }
        }

        /// <summary>
        /// Copies every counter of both devices into its box. It must run on the UI thread.
        /// </summary>
        private void updateFields()
        {
            // Boxes and counters pair by name, except that CW_COUNT_ERRORMESSAGE shows the
            // Error_Report count and CW_COUNT_INDIVIDUALWEIGHT shows the EGA count.
            CW_COUNT_TOTAL.Text = m_countEwkTotal.ToString();
            CW_COUNT_TESTMESSAGE.Text = m_countEwkTestMsg.ToString();
            CW_COUNT_ENTRYREPORT.Text = m_countEwkEntryRep.ToString();
            CW_COUNT_REMOTEMESSAGE.Text = m_countEwkRemoteMsg.ToString();
            CW_COUNT_FINALREPORT.Text = m_countEwkFinalRep.ToString();
            CW_COUNT_AUTOREPORT.Text = m_countEwkAutoRep.ToString();
            CW_COUNT_INDIVIDUALWEIGHT.Text = m_countEwkIndivWeight.ToString();
            CW_COUNT_STATUSREPORT.Text = m_countEwkStatus.ToString();
            CW_COUNT_RANDOMSAMPLE.Text = m_countEwkRandomSample.ToString();
            CW_COUNT_ANYREPORT.Text = m_countEwkAnyReport.ToString();
            CW_COUNT_ERRORMESSAGE.Text = m_countEwkErrorMsg.ToString();
            CW_COUNT_INTERMEDIATEREPORT.Text = m_countEwkIntermediateRep.ToString();

            // The metal detector boxes follow, including the EVENT and Remote_Message counts.
            MD_COUNT_GUARDMESSAGE.Text = m_countMdGuardMsg.ToString();
            MD_COUNT_ERRORMESSAGE.Text = m_countMdErrorMsg.ToString();
            MD_COUNT_EVENTMESSAGE.Text = m_countMdEventMsg.ToString();
            MD_COUNT_WARNINGMESSAGE.Text = m_countMdWarningMsg.ToString();
            MD_COUNT_PRODUCTMESSAGE.Text = m_countMdProductMsg.ToString();
            MD_COUNT_METALMESSAGE.Text = m_countMdMetalMsg.ToString();
            MD_COUNT_TESTREPORT.Text = m_countMdTestReport.ToString();
            MD_COUNT_TESTREQUEST.Text = m_countMdTestRequest.ToString();
            MD_COUNT_PRODUCTIONREPORT.Text = m_countMdProdRep.ToString();
            MD_COUNT_REMOTEMESSAGE.Text = m_countMdRemoteMsg.ToString();
            MD_COUNT_TESTMESSAGE.Text = m_countMdTestMsg.ToString();
            MD_COUNT_TOTAL.Text = m_countMdTotal.ToString();
            MD_COUNT_ANYREPORT.Text = m_countMdAnyReport.ToString();
        }

        /// <summary>
        /// Resets the counters of both devices; the message buffers are not touched. It is also
        /// called after every applied settings change, so the counts always refer to the current
        /// settings.
        /// </summary>
        private void clearFields()
        {
            m_countEwkRemoteMsg = 0;
            m_countEwkTestMsg = 0;
            m_countEwkEntryRep = 0;
            m_countEwkAutoRep = 0;
            m_countEwkStatus = 0;
            m_countEwkFinalRep = 0;
            m_countEwkIntermediateRep = 0;
            m_countEwkErrorMsg = 0;
            m_countEwkIndivWeight = 0;
            m_countEwkRandomSample = 0;
            m_countEwkAnyReport = 0;
            m_countEwkTotal = 0;

            m_countMdGuardMsg = 0;
            m_countMdErrorMsg = 0;
            m_countMdEventMsg = 0;
            m_countMdWarningMsg = 0;
            m_countMdProductMsg = 0;
            m_countMdMetalMsg = 0;
            m_countMdTestReport = 0;
            m_countMdTestRequest = 0;
            m_countMdProdRep = 0;
            m_countMdRemoteMsg = 0;
            m_countMdTestMsg = 0;
            m_countMdTotal = 0;
            m_countMdAnyReport = 0;

            // Refreshes the boxes at once so that they show 0.
            updateFields();
        }


        /*
         *  Gets the index of a specified string you gave it
         */
        private int getXMLIndex(String s)
        {
            // Searches the table for the device of the last report. Equals is case-sensitive.
            // Returns -1 when the type is not listed.
            if (m_isMD3000 == false)
            {
                // Example: with m_isMD3000 false, "Final_Report" gives 4 and "Intermediate_Report"
                // gives -1. Index 0 holds a single space.
                for (int i = 0; i < XML_ITEMS.Length; i++)
                {
                    if (XML_ITEMS[i].Equals(s)) { return i; }
                }
            }
            else
            {
                // Example: "METAL" gives 1 and "EVENT" gives -1.
                for (int i = 0; i < XML_ITEMS_MD.Length; i++)
                {
                    if (XML_ITEMS_MD[i].Equals(s)) { return i; }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns whether the report should be saved, and counts it when it should. It reads prev,
        /// the applied settings, not the checkboxes. The first matching branch wins, and a known
        /// type whose box is off falls through to the "any other" branch. With Test_Message off and
        /// Any on, a Test_Message is counted and saved as an any-other report. Every true return
        /// also raises the device total, so the total equals the sum of the per-type counts.
        /// </summary>
        private bool checkIfToSaveAndIncCounter(string szDocString, bool isMetalDetector)
        {
            if (isMetalDetector == false)
            {
                // Every test needs an exact, case-sensitive match. The order of the named branches
                // therefore cannot change the result; only the final any-other branch depends on
                // all of them failing.
                if (szDocString.Equals("Remote_Message") && prev.CW_RemoteMessage)
                {
                    m_countEwkRemoteMsg++;
                    m_countEwkTotal++;
                    return true;
                }
                else if (szDocString.Equals("Test_Message") && prev.CW_TestMessage)
                {
                    m_countEwkTestMsg++;
                    m_countEwkTotal++;
                    return true;
                }
                else if (szDocString.Equals("Entry_Report") && prev.CW_EntryRep)
                {
                    m_countEwkEntryRep++;
                    m_countEwkTotal++;
                    return true;
                }
                else if (szDocString.Equals("Auto_Report") && prev.CW_AutoReport)
                {
                    m_countEwkAutoRep++;
                    m_countEwkTotal++;
                    return true;
                }
                else if (szDocString.Equals("Status_Report") && prev.CW_StatusReport)
                {
                    m_countEwkStatus++;
                    m_countEwkTotal++;
                    return true;
                }
                else if (szDocString.Equals("Final_Report") && prev.CW_FinalReport)
                {
                    m_countEwkFinalRep++;
                    m_countEwkTotal++;
                    return true;
                }
                else if (szDocString.Equals("Intermediate_Report") && prev.CW_IntermediateReport)
                {
                    m_countEwkIntermediateRep++;
                    m_countEwkTotal++;
                    return true;
                }
                else if (szDocString.Equals("Error_Report") && prev.CW_ErrorReport)
                {
                    m_countEwkErrorMsg++;
                    m_countEwkTotal++;
                    return true;
                }
                else if (szDocString.Equals("EGA") && prev.CW_IndiviualWeight)
                {
                    m_countEwkIndivWeight++;
                    m_countEwkTotal++;
                    return true;
                }
                else if (szDocString.Equals("Random_Sample") && prev.CW_RandomSample)
                {
                    m_countEwkRandomSample++;
                    m_countEwkTotal++;
                    return true;
                }
                else if (prev.CW_AnyReport)
                {
                    m_countEwkAnyReport++;
                    m_countEwkTotal++;
                    return true;
                }

            }
            // This is the Metal-Message
            else
            {
                // The names compared here are mostly upper case, matching the name attributes that
                // alertReport hands on. "Remote_Message", "Test_Message" and
                // "MD_3000ProductionReport" keep their mixed case.
                if (szDocString.Equals("GUARD") && prev.MD_GuardMessage)
                {
                    m_countMdGuardMsg++;
                    m_countMdTotal++;
                    return true;

                }
                else if (szDocString.Equals("ERROR") && prev.MD_ErrorMessage)
                {
                    m_countMdErrorMsg++;
                    m_countMdTotal++;
                    return true;
                }
                else if (szDocString.Equals("EVENT") && prev.MD_EventMessage)
                {
                    m_countMdEventMsg++;
                    m_countMdTotal++;
                    return true;
                }
                else if (szDocString.Equals("WARNING") && prev.MD_WarningMessage)
                {
                    m_countMdWarningMsg++;
                    m_countMdTotal++;
                    return true;
                }
                else if (szDocString.Equals("PRODUCT") && prev.MD_ProductMessage)
                {
                    m_countMdProductMsg++;
                    m_countMdTotal++;
                    return true;
                }
                else if (szDocString.Equals("METAL") && prev.MD_MetalMessage)
                {
                    m_countMdMetalMsg++;
                    m_countMdTotal++;
                    return true;
                }
                else if (szDocString.Equals("TESTREPORT") && prev.MD_TestReport)
                {
                    m_countMdTestReport++;
                    m_countMdTotal++;
                    return true;
                }
                else if (szDocString.Equals("TESTREQUEST") && prev.MD_TestRequest)
                {
                    m_countMdTestRequest++;
                    m_countMdTotal++;
                    return true;
                }
                else if (szDocString.Equals("MD_3000ProductionReport") && prev.MD_ProductionReport)
                {
                    m_countMdProdRep++;
                    m_countMdTotal++;
                    return true;
                }
                else if (szDocString.Equals("Remote_Message") && prev.MD_RemoteMessage)
                {
                    m_countMdRemoteMsg++;
                    m_countMdTotal++;
                    return true;
                }
                else if (szDocString.Equals("Test_Message") && prev.MD_TestMessage)
                {
                    m_countMdTestMsg++;
                    m_countMdTotal++;
                    return true;
                }
                else if (prev.MD_AnyReport)
                {
                    m_countMdAnyReport++;
                    m_countMdTotal++;
                    return true;
                }
            }
            // Reached only when the device's any-other box is off and no enabled type matched.
            // alertReport then saves nothing, counts nothing and shows nothing.
            return false;
        }

        #endregion

        private void ServerTestGUI_Load(object sender, EventArgs e)
        {
            // Stop starts disabled, since no server runs yet.
            cmdStopButton.Enabled = false;
        }

        /// <summary>
        /// Formats the XML for display. It adds a line break before "&lt;?" and "&lt;!-", and two
        /// before "&lt;!DOCTYPE" and after "]&gt;" when "&lt;" follows. Example:
        /// "&lt;?xml?&gt;&lt;!DOCTYPE r []&gt;&lt;r/&gt;" becomes a break, "&lt;?xml?&gt;", two
        /// breaks, "&lt;!DOCTYPE r []&gt;", two breaks, "&lt;r/&gt;".
        /// </summary>
        public void setText(string s)
        {
            // Create new lines
            string temp = s.Replace("\n\n", Environment.NewLine);
            // By this point each "\n\n" pair has become one NewLine. Example: "<a/>\n\n<b/>" is
            // now "<a/>", NewLine, "<b/>".
            temp = temp.Replace("<!DOCTYPE", Environment.NewLine + Environment.NewLine + "<!DOCTYPE");
            temp = temp.Replace("<!-", Environment.NewLine + "<!-");
            temp = temp.Replace("<?", Environment.NewLine + "<?");
            temp = temp.Replace("]><", "]>" + Environment.NewLine + Environment.NewLine + "<");

            // The text goes into the buffer of the device from the last classification. The box
            // shows up to 20 messages, newest first. MaxLength limits only typing, not text set in
            // code.
            if (m_isMD3000)
            {
                // After the add, the position points at this message, so the get call returns it
                // first.
                add_MD_XML_String(temp);
                displayMD.Text = get_MD_XML_String();
            }
            else
            {
                add_EWK_XML_String(temp);
                display.Text = get_EWK_XML_String();
            }
        }

        /// <summary>
        /// Fires on typing, after the Browse button and when settings are restored or loaded; each
        /// of these marks the settings as edited.
        /// </summary>
        private void MD_FOLDERPATH_TextChanged(object sender, EventArgs e)
        {
            cmdFileApply.Enabled = true;
            changes_made = true;
        }

        /// <summary>
        /// True while the Settings tab holds edits that were neither applied nor discarded. It
        /// decides whether a tab switch prompts and whether Return saves.
        /// </summary>
        private bool changes_made;

        /// <summary>
        /// Each box that changes also fires CheckedChanged, which enables Apply. The flag set at
        /// the end is set even when no box changed.
        /// </summary>
        private void cmdSelectAll_Click(object sender, EventArgs e)
        {
            //Entry
            CW_CHECK_TESTMESSAGE.Checked = true;
            CW_CHECK_ENTRYREPORT.Checked = true;
            CW_CHECK_REMOTEMESSAGE.Checked = true;
            CW_CHECK_FINALREPORT.Checked = true;
            CW_CHECK_AUTOREPORT.Checked = true;
            CW_CHECK_ERRORREPORT.Checked = true;
            CW_CHECK_INDIVIDUALWEIGHT.Checked = true;
            CW_CHECK_STATUSREPORT.Checked = true;
            CW_CHECK_ANYREPORT.Checked = true;
            CW_CHECK_RANDOMSAMPLE.Checked = true;
            this.CW_CHECK_INTERMEDIATEREPORT.Checked = true;

            changes_made = true;
        }

        private void cmdDeselectAll_Click(object sender, EventArgs e)
        {
            //Entry
            CW_CHECK_TESTMESSAGE.Checked = false;
            CW_CHECK_ENTRYREPORT.Checked = false;
            CW_CHECK_REMOTEMESSAGE.Checked = false;
            CW_CHECK_FINALREPORT.Checked = false;
            CW_CHECK_AUTOREPORT.Checked = false;
            CW_CHECK_ERRORREPORT.Checked = false;
            CW_CHECK_INDIVIDUALWEIGHT.Checked = false;
            CW_CHECK_STATUSREPORT.Checked = false;
            CW_CHECK_ANYREPORT.Checked = false;
            CW_CHECK_RANDOMSAMPLE.Checked = false;
            this.CW_CHECK_INTERMEDIATEREPORT.Checked = false;
            changes_made = true;
        }

        /// <summary>
        /// Every report checkbox is wired to this handler, so toggling one marks unsaved changes.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            changes_made = true;
            cmdFileApply.Enabled = true;
        }

        /// <summary>
        /// Copies the XML folder beside the working directory into "&lt;to&gt;\XML". A path
        /// containing a quote is refused, because each argument is wrapped in quotes. The trailing
        /// backslash is dropped so the source does not get a doubled separator. Example: working
        /// directory C:\app\bin and to D:\out give xcopy /E /Y /I "C:\app\bin\..\XML" "D:\out\XML".
        /// /E copies subfolders, including empty ones; /Y overwrites without asking; /I treats the
        /// target as a folder. Process.Start does not wait, so the copy may still be running when
        /// the caller goes on.
        /// </summary>
        private void CopyXMLDirectory(string to)
        {
            if (to != null && to.IndexOf('"') != -1)
            {
                return;
            }
            // The source folder is resolved from the process working directory, not from the
            // folder of the executable.
            string curDir = Directory.GetCurrentDirectory();
            if (curDir.EndsWith("\\"))
            {
                curDir = curDir.Remove(curDir.Length - 1);
            }
            string arguments = "/E /Y /I \"" + curDir + "\\..\\XML\" \"" + to + "\\XML\"";

            // The Process object is disposed at once. Disposing frees its handle and does not stop
            // xcopy.
            System.Diagnostics.Process.Start("xcopy", arguments)?.Dispose();
        }

        /// <summary>
        /// Uses the same quoting as CopyXMLDirectory. A trailing backslash on from is removed,
        /// because right before the closing quote it would be read as escaping that quote. A null
        /// from throws on EndsWith.
        /// </summary>
        private void CopyXMLFiles(string from, string to)
        {
            if (from.EndsWith("\\"))
            {
                from = from.Remove(from.Length - 1);
            }
            if (from.IndexOf('"') != -1 || (to != null && to.IndexOf('"') != -1))
            {
                return;
            }
            string arguments = "/E /Y /I \"" + from + "\" \"" + to + "\"";

            System.Diagnostics.Process.Start("xcopy", arguments)?.Dispose();
        }

        /// <summary>
        /// Detects path changes by comparing the boxes with prev, which still holds the last
        /// applied paths. StorePreferenceSettings below overwrites prev, so it must stay after
        /// these checks.
        /// </summary>
        private void cmdFileApply_Click(object sender, EventArgs e)
        {
            // paths have changed...copy old XML contents
            bool changedCW = false;
            bool changedMD = false;

            // prev still holds the applied paths here. The comparison is exact, so "D:\r" against
            // "D:\r\" counts as a change.
            if (prev.MD_FolderPath != MD_FOLDERPATH.Text)
            {
                changedMD = true;
            }
            if (prev.CW_FolderPath != CW_FOLDERPATH.Text)
            {
                changedCW = true;
            }

            if (changedCW || changedMD)
            {
                // One answer covers both devices. The XML folder is copied for every changed path
                // whatever the answer; only the copy of the old report subfolders depends on Yes.
                DialogResult result = MessageBox.Show("New XML-Files will be saved in the new path.\nDo you want to copy the old files?", "One or more XML paths have changed", MessageBoxButtons.YesNo);

                // first create the files in the new path.
                if (changedCW)
                {
                    CopyXMLDirectory(CW_FOLDERPATH.Text);

                    if (result == DialogResult.Yes)
                    {
                        // Both strings end with exactly one backslash afterwards: "D:\old" becomes
                        // "D:\old\", and "D:\old\" stays as it is.
                        string oldOutPath = prev.CW_FolderPath;
                        string checkAgainstWithLastC = oldOutPath;
                        if (!checkAgainstWithLastC.EndsWith("\\"))
                        {
                            checkAgainstWithLastC += "\\";
                        }
                        if (!oldOutPath.EndsWith("\\"))
                        {
                            oldOutPath += "\\";
                        }
                        // An old folder that was never created has nothing to copy. Only the top
                        // level is listed, and each subfolder other than "XML" is copied whole.
                        // Example: old path D:\old with subfolders XML and Final_Report gives one
                        // copy, D:\old\Final_Report to <new>\Final_Report.
                        DirectoryInfo dir = new DirectoryInfo(checkAgainstWithLastC);
                        DirectoryInfo[] directories = dir.Exists ? dir.GetDirectories() : new DirectoryInfo[0];

                        foreach (DirectoryInfo d in directories)
                        {
                            // The XML folder is skipped because CopyXMLDirectory has just copied a
                            // fresh one to the new place.
                            if (d.Name.CompareTo("XML") != 0 && d.Name.CompareTo(".") != 0 && d.Name.CompareTo("..") != 0)
                            {
                                // only copy subdirectories not XML-folder
                                CopyXMLFiles(oldOutPath + d.Name, CW_FOLDERPATH.Text + "\\" + d.Name);
                            }
                        }
                    }
                }
                // Same steps for the metal detector, with prev.MD_FolderPath as the old root.
                if (changedMD)
                {
                    CopyXMLDirectory(MD_FOLDERPATH.Text);

                    if (result == DialogResult.Yes)
                    {
                        string oldOutPath = prev.MD_FolderPath;
                        string checkAgainstWithLastC = oldOutPath;
                        if (!checkAgainstWithLastC.EndsWith("\\"))
                        {
                            checkAgainstWithLastC += "\\";
                        }
                        if (!oldOutPath.EndsWith("\\"))
                        {
                            oldOutPath += "\\";
                        }
                        DirectoryInfo dir = new DirectoryInfo(checkAgainstWithLastC);
                        DirectoryInfo[] directories = dir.Exists ? dir.GetDirectories() : new DirectoryInfo[0];

                        foreach (DirectoryInfo d in directories)
                        {
                            if (d.Name.CompareTo("XML") != 0 && d.Name.CompareTo(".") != 0 && d.Name.CompareTo("..") != 0)
                            {
                                // only copy subdirectories not XML-folder
                                CopyXMLFiles(oldOutPath + d.Name, MD_FOLDERPATH.Text + "\\" + d.Name);
                            }
                        }
                    }
                }
            }


            StorePreferenceSettings();

            // Saves, then zeroes the counters so they count from the new settings on.
            saveConfig();
            clearFields();
            // Apply stays disabled until the next edit handler enables it again.
            cmdFileApply.Enabled = false;
            // Cleared last, because StorePreferenceSettings may have put the old port back and set
            // the flag again.
            changes_made = false;
        }

        private void mdReportFolderPath_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "";
            DialogResult result = folderBrowserDialog1.ShowDialog(this);

            // Any result other than Cancel takes SelectedPath. The explicit flags matter when the
            // same path is picked again, since assigning unchanged text fires no TextChanged.
            if (result != DialogResult.Cancel)
            {
                MD_FOLDERPATH.Text = folderBrowserDialog1.SelectedPath;

                changes_made = true;
                cmdFileApply.Enabled = true;
            }
            else
            {
                // User aborted
            }
        }

        private void cmdReportBrowse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "";
            DialogResult result = folderBrowserDialog1.ShowDialog(this);

            // Same steps as mdReportFolderPath_Click, for the checkweigher path.
            if (result != DialogResult.Cancel)
            {
                CW_FOLDERPATH.Text = folderBrowserDialog1.SelectedPath;

                changes_made = true;
                cmdFileApply.Enabled = true;
            }
            else
            {
                // User aborted
            }
        }

        // Textbox-Handler

        private void CW_FOLDERPATH_TextChanged(object sender, EventArgs e)
        {
            cmdFileApply.Enabled = true;
            changes_made = true;
        }

        /// <summary>
        /// Puts prev back into the controls. That fires CheckedChanged and TextChanged, which set
        /// changes_made and enable Apply, so both are reset afterwards.
        /// </summary>
        private void cmdFileCancel_Click(object sender, EventArgs e)
        {
            RestorePreferenceSettings();
            cmdFileApply.Enabled = false;
            changes_made = false;
        }

        /// <summary>
        /// This handler is hooked to both Selecting and SelectedIndexChanged;
        /// TabControlCancelEventArgs derives from EventArgs, so one handler fits both. The prompt
        /// appears once per switch, because the first call clears changes_made. The switch is never
        /// cancelled: "No" discards the edits, and "Yes" applies them as Apply does but without any
        /// folder copy.
        /// </summary>
        private void XMLServerTabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ask if client wants to make changes...
            if (changes_made == true)
            {
                DialogResult result = MessageBox.Show("Some changes were made!\nDo you want to save?", "Save changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    // The counters are zeroed in this branch too, although the applied settings
                    // have not changed.
                    RestorePreferenceSettings();
                    changes_made = false;
                    clearFields();
                }
                else
                {
                    StorePreferenceSettings();
                    saveConfig();
                    clearFields();
                    cmdFileApply.Enabled = false;
                    changes_made = false;
                }
            }
        }

        private void textLocalServerPort_TextChanged(object sender, EventArgs e)
        {
            // A new port reaches the native module only when the settings are applied, through
            // saveConfig.
            cmdFileApply.Enabled = true;
            changes_made = true;
        }

        private void XMLServerTabMain_KeyDown(object sender, KeyEventArgs e)
        {

            // Return on the Settings tab, index 2 as the third page added, saves the same way as a
            // "Yes" at the tab prompt.
            if ((e.KeyCode == Keys.Return) && (changes_made == true))
            {
                // sender is always the tab control, since only XMLServerTabMain is wired to this
                // handler.
                TabControl tabControl = (TabControl)sender;
                int Idx = tabControl.SelectedIndex;
                if (Idx == 2)
                {
                    StorePreferenceSettings();
                    saveConfig();
                    clearFields();
                    cmdFileApply.Enabled = false;
                    changes_made = false;
                }
                else if (Idx == 3)
                {
                    StorePreferenceSettings();
                    saveConfig();
                    clearFields();
                    cmdFileApply.Enabled = false;
                    changes_made = false;
                }
                else if (Idx == 4)
                {
                    changes_made = false;
                }
            }
        }

        private void cmdSelectAllMD_Click(object sender, EventArgs e)
        {
            // Unlike the checkweigher buttons, this one sets changes_made only through
            // CheckedChanged. A click when every box is already ticked therefore marks nothing.
            MD_CHECK_ANYREPORT.Checked = true;
            MD_CHECK_ERRORMESSAGE.Checked = true;
            MD_CHECK_GUARDMESSAGE.Checked = true;
            MD_CHECK_EVENTMESSAGE.Checked = true;
            MD_CHECK_METALMESSAGE.Checked = true;
            MD_CHECK_PRODUCTIONREPORT.Checked = true;
            MD_CHECK_PRODUCTMESSAGE.Checked = true;
            MD_CHECK_REMOTEMESSAGE.Checked = true;
            MD_CHECK_TESTMESSAGE.Checked = true;
            MD_CHECK_TESTREPORT.Checked = true;
            MD_CHECK_TESTREQUEST.Checked = true;
            MD_CHECK_WARNINGMESSAGE.Checked = true;
        }

        private void cmdDeselectAllMD_Click(object sender, EventArgs e)
        {
            // Likewise, only boxes that actually change mark the settings as edited.
            MD_CHECK_ANYREPORT.Checked = false;
            MD_CHECK_ERRORMESSAGE.Checked = false;
            MD_CHECK_GUARDMESSAGE.Checked = false;
            MD_CHECK_EVENTMESSAGE.Checked = false;
            MD_CHECK_METALMESSAGE.Checked = false;
            MD_CHECK_PRODUCTIONREPORT.Checked = false;
            MD_CHECK_PRODUCTMESSAGE.Checked = false;
            MD_CHECK_REMOTEMESSAGE.Checked = false;
            MD_CHECK_TESTMESSAGE.Checked = false;
            MD_CHECK_TESTREPORT.Checked = false;
            MD_CHECK_TESTREQUEST.Checked = false;
            MD_CHECK_WARNINGMESSAGE.Checked = false;
        }

        #region XML Save & load

        /// <summary>
        /// The position moves before the write, so it always points at the newest entry. Slot 0 is
        /// first filled by the 20th add.
        /// </summary>
        private void add_EWK_XML_String(String str)
        {
            m_EWK_XML_String_pos++;

            if (m_EWK_XML_String_pos >= XML_STRING_SIZE)
            {
                m_EWK_XML_String_pos = 0;
            }

            EWK_XML_String[m_EWK_XML_String_pos] = str;
        }

        /// <summary>
        /// Reads all 20 slots backwards from the newest, wrapping from 0 to 19. Example: after 3
        /// adds the order is 3, 2, 1, 0, 19, ..., 4. Slots never written add nothing, since
        /// concatenating null gives "".
        /// </summary>
        private String get_EWK_XML_String()
        {
            String temp = "";
            int i = m_EWK_XML_String_pos;
            int wait = 0;
            while (wait < XML_STRING_SIZE)
            {
                if (i < 0)
                {
                    i = XML_STRING_SIZE - 1;
                }

                temp += EWK_XML_String[i];
                wait++;
                i--;
            }

            return temp;
        }

        /// <summary>
        /// Also resets the position, so the next message goes to slot 1.
        /// </summary>
        private void clear_EWK_XML_String()
        {
            m_EWK_XML_String_pos = 0;

            for (int i = 0; i < XML_STRING_SIZE; i++)
            {
                // An empty string and null both add nothing when get_EWK_XML_String concatenates
                // the slots.
                EWK_XML_String[i] = "";
            }
        }

        private void add_MD_XML_String(String str)
        {
            // Same ring step as add_EWK_XML_String: advance, wrap from 20 to 0, then write.
            m_MD_XML_String_pos++;

            if (m_MD_XML_String_pos >= XML_STRING_SIZE)
            {
                m_MD_XML_String_pos = 0;
            }

            MD_XML_String[m_MD_XML_String_pos] = str;
        }

        private String get_MD_XML_String()
        {
            String temp = "";
            // Reads newest first, wrapping from 0 to 19, as get_EWK_XML_String does.
            int i = m_MD_XML_String_pos;
            int wait = 0;
            while (wait < XML_STRING_SIZE)
            {
                if (i < 0)
                {
                    i = XML_STRING_SIZE - 1;
                }

                temp += MD_XML_String[i];
                wait++;
                i--;
            }

            return temp;
        }

        private void clear_MD_XML_String()
        {
            // Resets the position as clear_EWK_XML_String does, so the next metal detector message
            // goes to slot 1.
            m_MD_XML_String_pos = 0;

            for (int i = 0; i < XML_STRING_SIZE; i++)
            {
                MD_XML_String[i] = "";
            }
        }
        #endregion

        #region Private-Member

        //Struct for both Checkboxes
        private struct Settings
        {
            //cw
            public bool CW_TestMessage;
            public bool CW_FinalReport;
            /// <summary>
            /// Holds the EGA box, stored under the config key EWK_EGA.
            /// </summary>
            public bool CW_IndiviualWeight;
            public bool CW_RandomSample;
            public bool CW_EntryRep;
            public bool CW_AutoReport;
            public bool CW_StatusReport;
            public bool CW_RemoteMessage;
            public bool CW_ErrorReport;
            public bool CW_AnyReport;
            public bool CW_IntermediateReport;
            /// <summary>
            /// Checkweigher report folder as last applied. alertReport reads the text box instead,
            /// and cmdFileApply compares against this value.
            /// </summary>
            public String CW_FolderPath;

            //MD
            public bool MD_MetalMessage;
            public bool MD_ErrorMessage;
            public bool MD_ProductionReport;
            public bool MD_WarningMessage;
            public bool MD_GuardMessage;
            public bool MD_TestMessage;
            public bool MD_ProductMessage;
            public bool MD_TestRequest;
            public bool MD_EventMessage;
            public bool MD_TestReport;
            public bool MD_RemoteMessage;
            public bool MD_AnyReport;
            /// <summary>
            /// Metal detector report folder as last applied, used the same way as CW_FolderPath.
            /// </summary>
            public String MD_FolderPath;

            /// <summary>
            /// Port kept as text. It stays numeric because StorePreferenceSettings and loadConfig
            /// accept nothing else.
            /// </summary>
            public string textLocalServerPort;
        }

        // Server
        DLLWrapperLibrary.ServerModuleWrapper server;

        // Settings
        Settings prev;

        // XML_STRING Position
        private int m_EWK_XML_String_pos = 0;
        /// <summary>
        /// Each position indexes the newest slot of its ring and changes only in the add and clear
        /// methods.
        /// </summary>
        private int m_MD_XML_String_pos = 0;

        // Server-Message
        private delegate void delAlert();
        private delegate void delAlertError();
        /// <summary>
        /// Matches alertReport so that it can be re-entered on the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void delReport(CWXmlStack.CWXmlDataWrapper data);

        #region EWK-Member
        /// <summary>
        /// Checkweigher counters. They are raised only by checkIfToSaveAndIncCounter, zeroed by
        /// clearFields and shown by updateFields, all on the UI thread.
        /// </summary>
        private int m_countEwkRemoteMsg = 0;
        private int m_countEwkTestMsg = 0;
        private int m_countEwkEntryRep = 0;
        private int m_countEwkAutoRep = 0;
        private int m_countEwkStatus = 0;
        private int m_countEwkFinalRep = 0;
        private int m_countEwkIntermediateRep = 0;
        /// <summary>
        /// Counts Error_Report documents, shown in the Error Message box.
        /// </summary>
        private int m_countEwkErrorMsg = 0;
        /// <summary>
        /// Counts EGA documents, shown in the individual weight box.
        /// </summary>
        private int m_countEwkIndivWeight = 0;
        private int m_countEwkRandomSample = 0;
        /// <summary>
        /// Counts checkweigher documents that matched no enabled type while Any was on.
        /// </summary>
        private int m_countEwkAnyReport = 0;
        /// <summary>
        /// Raised together with every other checkweigher counter, so it equals their sum since the
        /// last clear.
        /// </summary>
        private int m_countEwkTotal = 0;
        #endregion

        #region MD-Member
        /// <summary>
        /// Metal detector counters, with the same rules as the checkweigher ones.
        /// </summary>
        private int m_countMdGuardMsg = 0;
        private int m_countMdErrorMsg = 0;
        /// <summary>
        /// Counts EVENT documents. Since "EVENT" is not in XML_ITEMS_MD, its box updates only with
        /// the next refresh.
        /// </summary>
        private int m_countMdEventMsg = 0;
        private int m_countMdWarningMsg = 0;
        private int m_countMdProductMsg = 0;
        private int m_countMdMetalMsg = 0;
        private int m_countMdTestReport = 0;
        private int m_countMdTestRequest = 0;
        /// <summary>
        /// Counts MD_3000ProductionReport documents.
        /// </summary>
        private int m_countMdProdRep = 0;
        private int m_countMdRemoteMsg = 0;
        private int m_countMdTestMsg = 0;
        /// <summary>
        /// Equals the sum of the other metal detector counters since the last clear.
        /// </summary>
        private int m_countMdTotal = 0;
        private int m_countMdAnyReport = 0;
        #endregion

        /// <summary>
        /// True when the last classified report came from a metal detector. It also decides which
        /// buffer setText fills and which table getXMLIndex searches.
        /// </summary>
        private bool m_isMD3000;

        #region Controls
        /// <summary>
        /// InitializeComponent never assigns it, so the check in Dispose finds null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdStartButton;
        private System.Windows.Forms.Button cmdStopButton;
        private System.Windows.Forms.Button cmdClearbutton;
        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.TabControl XMLServerTabMain;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox CW_COUNT_REMOTEMESSAGE;
        private System.Windows.Forms.TextBox CW_COUNT_TOTAL;
        private System.Windows.Forms.TextBox CW_COUNT_RANDOMSAMPLE;
        private System.Windows.Forms.TextBox CW_COUNT_STATUSREPORT;
        private System.Windows.Forms.TextBox CW_COUNT_INDIVIDUALWEIGHT;
        private System.Windows.Forms.TextBox CW_COUNT_AUTOREPORT;
        private System.Windows.Forms.TextBox CW_COUNT_FINALREPORT;
        private System.Windows.Forms.TextBox CW_COUNT_ENTRYREPORT;
        private System.Windows.Forms.TextBox CW_COUNT_TESTMESSAGE;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox7;
        /// <summary>
        /// Read by alertReport on every report, so a typed but unapplied path is used at once for
        /// saving.
        /// </summary>
        private System.Windows.Forms.TextBox CW_FOLDERPATH;
        private System.Windows.Forms.Button cmdReportBrowse;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button cmdDeselectAll;
        private System.Windows.Forms.Button cmdSelectAll;
        private System.Windows.Forms.CheckBox CW_CHECK_ANYREPORT;
        private System.Windows.Forms.CheckBox CW_CHECK_ERRORREPORT;
        private System.Windows.Forms.CheckBox CW_CHECK_REMOTEMESSAGE;
        private System.Windows.Forms.CheckBox CW_CHECK_RANDOMSAMPLE;
        private System.Windows.Forms.CheckBox CW_CHECK_STATUSREPORT;
        private System.Windows.Forms.CheckBox CW_CHECK_INDIVIDUALWEIGHT;
        private System.Windows.Forms.CheckBox CW_CHECK_AUTOREPORT;
        private System.Windows.Forms.CheckBox CW_CHECK_FINALREPORT;
        private System.Windows.Forms.CheckBox CW_CHECK_ENTRYREPORT;
        private System.Windows.Forms.CheckBox CW_CHECK_TESTMESSAGE;
        private System.Windows.Forms.Button cmdFileCancel;
        /// <summary>
        /// Enabled by every edit handler and disabled after Apply or Cancel.
        /// </summary>
        private System.Windows.Forms.Button cmdFileApply;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox MD_COUNT_TOTAL;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox MD_COUNT_TESTMESSAGE;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox MD_COUNT_PRODUCTIONREPORT;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox MD_COUNT_TESTREPORT;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox MD_COUNT_TESTREQUEST;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox MD_COUNT_GUARDMESSAGE;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox MD_COUNT_ERRORMESSAGE;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox MD_COUNT_PRODUCTMESSAGE;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox MD_COUNT_WARNINGMESSAGE;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox MD_COUNT_METALMESSAGE;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button cmdDeselectAllMD;
        private System.Windows.Forms.Button cmdSelectAllMD;
        private System.Windows.Forms.CheckBox MD_CHECK_GUARDMESSAGE;
        private System.Windows.Forms.CheckBox MD_CHECK_TESTMESSAGE;
        private System.Windows.Forms.CheckBox MD_CHECK_METALMESSAGE;
        private System.Windows.Forms.CheckBox MD_CHECK_PRODUCTIONREPORT;
        private System.Windows.Forms.CheckBox MD_CHECK_WARNINGMESSAGE;
        private System.Windows.Forms.CheckBox MD_CHECK_TESTREQUEST;
        private System.Windows.Forms.CheckBox MD_CHECK_PRODUCTMESSAGE;
        private System.Windows.Forms.CheckBox MD_CHECK_ERRORMESSAGE;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox MD_FOLDERPATH;
        private System.Windows.Forms.Button mdReportFolderPath;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Parsed with Convert.ToInt32 in saveConfig and the constructor, after
        /// StorePreferenceSettings or loadConfig has made sure it is numeric.
        /// </summary>
        private System.Windows.Forms.TextBox textLocalServerPort;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Shows the recent checkweigher messages, newest first, as rebuilt by setText.
        /// </summary>
        private System.Windows.Forms.TextBox display;
        private System.Windows.Forms.TextBox displayMD;
        /// <summary>
        /// Shows the native server status or "Connection Stopped!" after Stop.
        /// </summary>
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.TextBox CW_COUNT_ANYREPORT;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox CW_COUNT_INTERMEDIATEREPORT;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox CW_COUNT_ERRORMESSAGE;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox MD_COUNT_ANYREPORT;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox MD_COUNT_EVENTMESSAGE;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox MD_COUNT_REMOTEMESSAGE;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.CheckBox MD_CHECK_ANYREPORT;
        private System.Windows.Forms.CheckBox MD_CHECK_REMOTEMESSAGE;
        private System.Windows.Forms.CheckBox MD_CHECK_TESTREPORT;
        private System.Windows.Forms.CheckBox MD_CHECK_EVENTMESSAGE;
        private System.Windows.Forms.CheckBox CW_CHECK_INTERMEDIATEREPORT;
        #endregion

        #endregion

    }
}
