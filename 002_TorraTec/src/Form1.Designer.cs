namespace TorraTec
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl_Main = new System.Windows.Forms.TabControl();
            this.tabPage_Required = new System.Windows.Forms.TabPage();
            this.groupBox_OptionalSettings = new System.Windows.Forms.GroupBox();
            this.textBox_TargetFile = new System.Windows.Forms.TextBox();
            this.label_TargetFile = new System.Windows.Forms.Label();
            this.checkBox_Verbose = new System.Windows.Forms.CheckBox();
            this.checkBox_ProMS = new System.Windows.Forms.CheckBox();
            this.checkBox_LogFile = new System.Windows.Forms.CheckBox();
            this.checkBox_MCPSummary = new System.Windows.Forms.CheckBox();
            this.checkBox_NoPeptide = new System.Windows.Forms.CheckBox();
            this.checkBox_OverwriteSearches = new System.Windows.Forms.CheckBox();
            this.checkBox_OverwriteAll = new System.Windows.Forms.CheckBox();
            this.textBox_IniTag = new System.Windows.Forms.TextBox();
            this.label_IniTag = new System.Windows.Forms.Label();
            this.button_Fasta = new System.Windows.Forms.Button();
            this.textBox_Fasta = new System.Windows.Forms.TextBox();
            this.label_Fasta = new System.Windows.Forms.Label();
            this.groupBox_SearchEngines = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabel_FTP = new System.Windows.Forms.LinkLabel();
            this.listBox_Libraries = new System.Windows.Forms.ListBox();
            this.radioButton_SpectraST = new System.Windows.Forms.RadioButton();
            this.label_FTP_Instruction2 = new System.Windows.Forms.Label();
            this.label_Libraries = new System.Windows.Forms.Label();
            this.radioButton_OMSSA = new System.Windows.Forms.RadioButton();
            this.radioButton_MSPepSearch = new System.Windows.Forms.RadioButton();
            this.label_FTP_Instruction1 = new System.Windows.Forms.Label();
            this.groupBox_Mode = new System.Windows.Forms.GroupBox();
            this.radioButton_Full = new System.Windows.Forms.RadioButton();
            this.radioButton_Lite = new System.Windows.Forms.RadioButton();
            this.groupBox_SortBy = new System.Windows.Forms.GroupBox();
            this.radioButton_Name = new System.Windows.Forms.RadioButton();
            this.radioButton_Date = new System.Windows.Forms.RadioButton();
            this.groupBox_InstrumentType = new System.Windows.Forms.GroupBox();
            this.radioButton_ORBI_HCD = new System.Windows.Forms.RadioButton();
            this.radioButton_AGILENT_QTOF = new System.Windows.Forms.RadioButton();
            this.radioButton_ORBI = new System.Windows.Forms.RadioButton();
            this.radioButton_FT = new System.Windows.Forms.RadioButton();
            this.radioButton_LXQ = new System.Windows.Forms.RadioButton();
            this.radioButton_LTQ = new System.Windows.Forms.RadioButton();
            this.radioButton_LCQ = new System.Windows.Forms.RadioButton();
            this.button_GetInDir = new System.Windows.Forms.Button();
            this.textBox_SummaryFile = new System.Windows.Forms.TextBox();
            this.button_GetOutDir = new System.Windows.Forms.Button();
            this.button_ClearInDir = new System.Windows.Forms.Button();
            this.textBox_OutDir = new System.Windows.Forms.TextBox();
            this.label_OutputFileName = new System.Windows.Forms.Label();
            this.label_OutDir = new System.Windows.Forms.Label();
            this.textBox_InDirs = new System.Windows.Forms.TextBox();
            this.label_InDir = new System.Windows.Forms.Label();
            this.tabPage_Output = new System.Windows.Forms.TabPage();
            this.splitContainer_RunProgress = new System.Windows.Forms.SplitContainer();
            this.richTextBox_StdOut = new System.Windows.Forms.RichTextBox();
            this.richTextBox_StdErr = new System.Windows.Forms.RichTextBox();
            this.tabPage_Logs = new System.Windows.Forms.TabPage();
            this.comboBox_OutputFilter = new System.Windows.Forms.ComboBox();
            this.label_ReportFilter = new System.Windows.Forms.Label();
            this.splitContainer_Output = new System.Windows.Forms.SplitContainer();
            this.listView_logDirs = new System.Windows.Forms.ListView();
            this.columnHeader_RunName = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_RunDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_RunLocation = new System.Windows.Forms.ColumnHeader();
            this.listView_Logs = new System.Windows.Forms.ListView();
            this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Date = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Location = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Size = new System.Windows.Forms.ColumnHeader();
            this.browserDialogInDir = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog_Fasta = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.button_Close = new System.Windows.Forms.Button();
            this.button_Run = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label_Progress = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorker_Notepad = new System.ComponentModel.BackgroundWorker();
            this.tabControl_Main.SuspendLayout();
            this.tabPage_Required.SuspendLayout();
            this.groupBox_OptionalSettings.SuspendLayout();
            this.groupBox_SearchEngines.SuspendLayout();
            this.groupBox_Mode.SuspendLayout();
            this.groupBox_SortBy.SuspendLayout();
            this.groupBox_InstrumentType.SuspendLayout();
            this.tabPage_Output.SuspendLayout();
            this.splitContainer_RunProgress.Panel1.SuspendLayout();
            this.splitContainer_RunProgress.Panel2.SuspendLayout();
            this.splitContainer_RunProgress.SuspendLayout();
            this.tabPage_Logs.SuspendLayout();
            this.splitContainer_Output.Panel1.SuspendLayout();
            this.splitContainer_Output.Panel2.SuspendLayout();
            this.splitContainer_Output.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Main
            // 
            this.tabControl_Main.Controls.Add(this.tabPage_Required);
            this.tabControl_Main.Controls.Add(this.tabPage_Output);
            this.tabControl_Main.Controls.Add(this.tabPage_Logs);
            this.tabControl_Main.Location = new System.Drawing.Point(8, 27);
            this.tabControl_Main.Name = "tabControl_Main";
            this.tabControl_Main.SelectedIndex = 0;
            this.tabControl_Main.Size = new System.Drawing.Size(679, 646);
            this.tabControl_Main.TabIndex = 0;
            // 
            // tabPage_Required
            // 
            this.tabPage_Required.Controls.Add(this.groupBox_OptionalSettings);
            this.tabPage_Required.Controls.Add(this.groupBox_SearchEngines);
            this.tabPage_Required.Controls.Add(this.groupBox_Mode);
            this.tabPage_Required.Controls.Add(this.groupBox_SortBy);
            this.tabPage_Required.Controls.Add(this.groupBox_InstrumentType);
            this.tabPage_Required.Controls.Add(this.button_GetInDir);
            this.tabPage_Required.Controls.Add(this.textBox_SummaryFile);
            this.tabPage_Required.Controls.Add(this.button_GetOutDir);
            this.tabPage_Required.Controls.Add(this.button_ClearInDir);
            this.tabPage_Required.Controls.Add(this.textBox_OutDir);
            this.tabPage_Required.Controls.Add(this.label_OutputFileName);
            this.tabPage_Required.Controls.Add(this.label_OutDir);
            this.tabPage_Required.Controls.Add(this.textBox_InDirs);
            this.tabPage_Required.Controls.Add(this.label_InDir);
            this.tabPage_Required.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Required.Name = "tabPage_Required";
            this.tabPage_Required.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Required.Size = new System.Drawing.Size(671, 620);
            this.tabPage_Required.TabIndex = 0;
            this.tabPage_Required.Text = "Settings";
            this.tabPage_Required.UseVisualStyleBackColor = true;
            // 
            // groupBox_OptionalSettings
            // 
            this.groupBox_OptionalSettings.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox_OptionalSettings.Controls.Add(this.textBox_TargetFile);
            this.groupBox_OptionalSettings.Controls.Add(this.label_TargetFile);
            this.groupBox_OptionalSettings.Controls.Add(this.checkBox_Verbose);
            this.groupBox_OptionalSettings.Controls.Add(this.checkBox_ProMS);
            this.groupBox_OptionalSettings.Controls.Add(this.checkBox_LogFile);
            this.groupBox_OptionalSettings.Controls.Add(this.checkBox_MCPSummary);
            this.groupBox_OptionalSettings.Controls.Add(this.checkBox_NoPeptide);
            this.groupBox_OptionalSettings.Controls.Add(this.checkBox_OverwriteSearches);
            this.groupBox_OptionalSettings.Controls.Add(this.checkBox_OverwriteAll);
            this.groupBox_OptionalSettings.Controls.Add(this.textBox_IniTag);
            this.groupBox_OptionalSettings.Controls.Add(this.label_IniTag);
            this.groupBox_OptionalSettings.Controls.Add(this.button_Fasta);
            this.groupBox_OptionalSettings.Controls.Add(this.textBox_Fasta);
            this.groupBox_OptionalSettings.Controls.Add(this.label_Fasta);
            this.groupBox_OptionalSettings.Location = new System.Drawing.Point(15, 454);
            this.groupBox_OptionalSettings.Name = "groupBox_OptionalSettings";
            this.groupBox_OptionalSettings.Size = new System.Drawing.Size(641, 153);
            this.groupBox_OptionalSettings.TabIndex = 37;
            this.groupBox_OptionalSettings.TabStop = false;
            this.groupBox_OptionalSettings.Text = "Optional Settings";
            // 
            // textBox_TargetFile
            // 
            this.textBox_TargetFile.Location = new System.Drawing.Point(349, 122);
            this.textBox_TargetFile.Name = "textBox_TargetFile";
            this.textBox_TargetFile.Size = new System.Drawing.Size(205, 20);
            this.textBox_TargetFile.TabIndex = 37;
            this.textBox_TargetFile.Visible = false;
            // 
            // label_TargetFile
            // 
            this.label_TargetFile.AutoSize = true;
            this.label_TargetFile.Location = new System.Drawing.Point(286, 122);
            this.label_TargetFile.Name = "label_TargetFile";
            this.label_TargetFile.Size = new System.Drawing.Size(57, 13);
            this.label_TargetFile.TabIndex = 36;
            this.label_TargetFile.Text = "Target file:";
            this.label_TargetFile.Visible = false;
            // 
            // checkBox_Verbose
            // 
            this.checkBox_Verbose.AutoSize = true;
            this.checkBox_Verbose.Checked = true;
            this.checkBox_Verbose.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Verbose.Location = new System.Drawing.Point(470, 92);
            this.checkBox_Verbose.Name = "checkBox_Verbose";
            this.checkBox_Verbose.Size = new System.Drawing.Size(65, 17);
            this.checkBox_Verbose.TabIndex = 33;
            this.checkBox_Verbose.Text = "Verbose";
            this.checkBox_Verbose.UseVisualStyleBackColor = true;
            // 
            // checkBox_ProMS
            // 
            this.checkBox_ProMS.AutoSize = true;
            this.checkBox_ProMS.Checked = true;
            this.checkBox_ProMS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ProMS.Location = new System.Drawing.Point(310, 92);
            this.checkBox_ProMS.Name = "checkBox_ProMS";
            this.checkBox_ProMS.Size = new System.Drawing.Size(58, 17);
            this.checkBox_ProMS.TabIndex = 15;
            this.checkBox_ProMS.Text = "ProMS";
            this.checkBox_ProMS.UseVisualStyleBackColor = true;
            // 
            // checkBox_LogFile
            // 
            this.checkBox_LogFile.AutoSize = true;
            this.checkBox_LogFile.Checked = true;
            this.checkBox_LogFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_LogFile.Location = new System.Drawing.Point(374, 92);
            this.checkBox_LogFile.Name = "checkBox_LogFile";
            this.checkBox_LogFile.Size = new System.Drawing.Size(90, 17);
            this.checkBox_LogFile.TabIndex = 14;
            this.checkBox_LogFile.Text = "Create log file";
            this.checkBox_LogFile.UseVisualStyleBackColor = true;
            // 
            // checkBox_MCPSummary
            // 
            this.checkBox_MCPSummary.AutoSize = true;
            this.checkBox_MCPSummary.Location = new System.Drawing.Point(313, 19);
            this.checkBox_MCPSummary.Name = "checkBox_MCPSummary";
            this.checkBox_MCPSummary.Size = new System.Drawing.Size(93, 17);
            this.checkBox_MCPSummary.TabIndex = 13;
            this.checkBox_MCPSummary.Text = "MCP summary";
            this.checkBox_MCPSummary.UseVisualStyleBackColor = true;
            this.checkBox_MCPSummary.Visible = false;
            // 
            // checkBox_NoPeptide
            // 
            this.checkBox_NoPeptide.AutoSize = true;
            this.checkBox_NoPeptide.Location = new System.Drawing.Point(226, 92);
            this.checkBox_NoPeptide.Name = "checkBox_NoPeptide";
            this.checkBox_NoPeptide.Size = new System.Drawing.Size(78, 17);
            this.checkBox_NoPeptide.TabIndex = 12;
            this.checkBox_NoPeptide.Text = "No peptide";
            this.checkBox_NoPeptide.UseVisualStyleBackColor = true;
            // 
            // checkBox_OverwriteSearches
            // 
            this.checkBox_OverwriteSearches.AutoSize = true;
            this.checkBox_OverwriteSearches.Location = new System.Drawing.Point(103, 92);
            this.checkBox_OverwriteSearches.Name = "checkBox_OverwriteSearches";
            this.checkBox_OverwriteSearches.Size = new System.Drawing.Size(117, 17);
            this.checkBox_OverwriteSearches.TabIndex = 11;
            this.checkBox_OverwriteSearches.Text = "Overwrite searches";
            this.checkBox_OverwriteSearches.UseVisualStyleBackColor = true;
            // 
            // checkBox_OverwriteAll
            // 
            this.checkBox_OverwriteAll.AutoSize = true;
            this.checkBox_OverwriteAll.Location = new System.Drawing.Point(13, 92);
            this.checkBox_OverwriteAll.Name = "checkBox_OverwriteAll";
            this.checkBox_OverwriteAll.Size = new System.Drawing.Size(84, 17);
            this.checkBox_OverwriteAll.TabIndex = 10;
            this.checkBox_OverwriteAll.Text = "Overwrite all";
            this.checkBox_OverwriteAll.UseVisualStyleBackColor = true;
            // 
            // textBox_IniTag
            // 
            this.textBox_IniTag.Location = new System.Drawing.Point(54, 122);
            this.textBox_IniTag.Name = "textBox_IniTag";
            this.textBox_IniTag.Size = new System.Drawing.Size(205, 20);
            this.textBox_IniTag.TabIndex = 9;
            // 
            // label_IniTag
            // 
            this.label_IniTag.AutoSize = true;
            this.label_IniTag.Location = new System.Drawing.Point(9, 122);
            this.label_IniTag.Name = "label_IniTag";
            this.label_IniTag.Size = new System.Drawing.Size(39, 13);
            this.label_IniTag.TabIndex = 8;
            this.label_IniTag.Text = "Ini tag:";
            // 
            // button_Fasta
            // 
            this.button_Fasta.Location = new System.Drawing.Point(67, 19);
            this.button_Fasta.Name = "button_Fasta";
            this.button_Fasta.Size = new System.Drawing.Size(71, 23);
            this.button_Fasta.TabIndex = 5;
            this.button_Fasta.Text = "Open";
            this.button_Fasta.UseVisualStyleBackColor = true;
            this.button_Fasta.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_Fasta_MouseClick);
            // 
            // textBox_Fasta
            // 
            this.textBox_Fasta.Location = new System.Drawing.Point(12, 53);
            this.textBox_Fasta.Name = "textBox_Fasta";
            this.textBox_Fasta.Size = new System.Drawing.Size(542, 20);
            this.textBox_Fasta.TabIndex = 4;
            // 
            // label_Fasta
            // 
            this.label_Fasta.AutoSize = true;
            this.label_Fasta.Location = new System.Drawing.Point(9, 19);
            this.label_Fasta.Name = "label_Fasta";
            this.label_Fasta.Size = new System.Drawing.Size(52, 13);
            this.label_Fasta.TabIndex = 3;
            this.label_Fasta.Text = "Fasta file:";
            // 
            // groupBox_SearchEngines
            // 
            this.groupBox_SearchEngines.Controls.Add(this.label2);
            this.groupBox_SearchEngines.Controls.Add(this.linkLabel_FTP);
            this.groupBox_SearchEngines.Controls.Add(this.listBox_Libraries);
            this.groupBox_SearchEngines.Controls.Add(this.radioButton_SpectraST);
            this.groupBox_SearchEngines.Controls.Add(this.label_FTP_Instruction2);
            this.groupBox_SearchEngines.Controls.Add(this.label_Libraries);
            this.groupBox_SearchEngines.Controls.Add(this.radioButton_OMSSA);
            this.groupBox_SearchEngines.Controls.Add(this.radioButton_MSPepSearch);
            this.groupBox_SearchEngines.Controls.Add(this.label_FTP_Instruction1);
            this.groupBox_SearchEngines.Location = new System.Drawing.Point(330, 303);
            this.groupBox_SearchEngines.Name = "groupBox_SearchEngines";
            this.groupBox_SearchEngines.Size = new System.Drawing.Size(326, 145);
            this.groupBox_SearchEngines.TabIndex = 34;
            this.groupBox_SearchEngines.TabStop = false;
            this.groupBox_SearchEngines.Text = "Search engines";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 41;
            this.label2.Text = "To add libraries:";
            // 
            // linkLabel_FTP
            // 
            this.linkLabel_FTP.AutoSize = true;
            this.linkLabel_FTP.Location = new System.Drawing.Point(160, 112);
            this.linkLabel_FTP.Name = "linkLabel_FTP";
            this.linkLabel_FTP.Size = new System.Drawing.Size(46, 13);
            this.linkLabel_FTP.TabIndex = 38;
            this.linkLabel_FTP.TabStop = true;
            this.linkLabel_FTP.Text = "FTP site";
            this.linkLabel_FTP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_FTP_LinkClicked);
            // 
            // listBox_Libraries
            // 
            this.listBox_Libraries.FormattingEnabled = true;
            this.listBox_Libraries.Location = new System.Drawing.Point(64, 19);
            this.listBox_Libraries.Name = "listBox_Libraries";
            this.listBox_Libraries.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBox_Libraries.Size = new System.Drawing.Size(157, 69);
            this.listBox_Libraries.TabIndex = 19;
            // 
            // radioButton_SpectraST
            // 
            this.radioButton_SpectraST.AutoSize = true;
            this.radioButton_SpectraST.Location = new System.Drawing.Point(227, 64);
            this.radioButton_SpectraST.Name = "radioButton_SpectraST";
            this.radioButton_SpectraST.Size = new System.Drawing.Size(76, 17);
            this.radioButton_SpectraST.TabIndex = 18;
            this.radioButton_SpectraST.TabStop = true;
            this.radioButton_SpectraST.Text = "SpectraST";
            this.radioButton_SpectraST.UseVisualStyleBackColor = true;
            this.radioButton_SpectraST.CheckedChanged += new System.EventHandler(this.radioButton_SpectraST_CheckedChanged);
            // 
            // label_FTP_Instruction2
            // 
            this.label_FTP_Instruction2.AutoSize = true;
            this.label_FTP_Instruction2.Location = new System.Drawing.Point(9, 127);
            this.label_FTP_Instruction2.Name = "label_FTP_Instruction2";
            this.label_FTP_Instruction2.Size = new System.Drawing.Size(122, 13);
            this.label_FTP_Instruction2.TabIndex = 39;
            this.label_FTP_Instruction2.Text = "2) Unzip in 'libs' directory";
            // 
            // label_Libraries
            // 
            this.label_Libraries.AutoSize = true;
            this.label_Libraries.Location = new System.Drawing.Point(9, 19);
            this.label_Libraries.Name = "label_Libraries";
            this.label_Libraries.Size = new System.Drawing.Size(49, 13);
            this.label_Libraries.TabIndex = 14;
            this.label_Libraries.Text = "Libraries:";
            // 
            // radioButton_OMSSA
            // 
            this.radioButton_OMSSA.AutoSize = true;
            this.radioButton_OMSSA.Location = new System.Drawing.Point(227, 41);
            this.radioButton_OMSSA.Name = "radioButton_OMSSA";
            this.radioButton_OMSSA.Size = new System.Drawing.Size(63, 17);
            this.radioButton_OMSSA.TabIndex = 17;
            this.radioButton_OMSSA.TabStop = true;
            this.radioButton_OMSSA.Text = "OMSSA";
            this.radioButton_OMSSA.UseVisualStyleBackColor = true;
            this.radioButton_OMSSA.CheckedChanged += new System.EventHandler(this.radioButton_OMSSA_CheckedChanged);
            // 
            // radioButton_MSPepSearch
            // 
            this.radioButton_MSPepSearch.AutoSize = true;
            this.radioButton_MSPepSearch.Checked = true;
            this.radioButton_MSPepSearch.Location = new System.Drawing.Point(227, 19);
            this.radioButton_MSPepSearch.Name = "radioButton_MSPepSearch";
            this.radioButton_MSPepSearch.Size = new System.Drawing.Size(94, 17);
            this.radioButton_MSPepSearch.TabIndex = 16;
            this.radioButton_MSPepSearch.TabStop = true;
            this.radioButton_MSPepSearch.Text = "MSPepSearch";
            this.radioButton_MSPepSearch.UseVisualStyleBackColor = true;
            this.radioButton_MSPepSearch.CheckedChanged += new System.EventHandler(this.radioButton_MSPepSearch_CheckedChanged);
            // 
            // label_FTP_Instruction1
            // 
            this.label_FTP_Instruction1.AutoSize = true;
            this.label_FTP_Instruction1.Location = new System.Drawing.Point(9, 112);
            this.label_FTP_Instruction1.Name = "label_FTP_Instruction1";
            this.label_FTP_Instruction1.Size = new System.Drawing.Size(156, 13);
            this.label_FTP_Instruction1.TabIndex = 40;
            this.label_FTP_Instruction1.Text = "1) Download libraries from PELSALIO";
            // 
            // groupBox_Mode
            // 
            this.groupBox_Mode.Controls.Add(this.radioButton_Full);
            this.groupBox_Mode.Controls.Add(this.radioButton_Lite);
            this.groupBox_Mode.Location = new System.Drawing.Point(165, 402);
            this.groupBox_Mode.Name = "groupBox_Mode";
            this.groupBox_Mode.Size = new System.Drawing.Size(137, 46);
            this.groupBox_Mode.TabIndex = 36;
            this.groupBox_Mode.TabStop = false;
            this.groupBox_Mode.Text = "Mode";
            // 
            // radioButton_Full
            // 
            this.radioButton_Full.AutoSize = true;
            this.radioButton_Full.Checked = true;
            this.radioButton_Full.Location = new System.Drawing.Point(54, 19);
            this.radioButton_Full.Name = "radioButton_Full";
            this.radioButton_Full.Size = new System.Drawing.Size(41, 17);
            this.radioButton_Full.TabIndex = 1;
            this.radioButton_Full.TabStop = true;
            this.radioButton_Full.Text = "Full";
            this.radioButton_Full.UseVisualStyleBackColor = true;
            // 
            // radioButton_Lite
            // 
            this.radioButton_Lite.AutoSize = true;
            this.radioButton_Lite.Location = new System.Drawing.Point(6, 19);
            this.radioButton_Lite.Name = "radioButton_Lite";
            this.radioButton_Lite.Size = new System.Drawing.Size(42, 17);
            this.radioButton_Lite.TabIndex = 0;
            this.radioButton_Lite.Tag = "";
            this.radioButton_Lite.Text = "Lite";
            this.radioButton_Lite.UseVisualStyleBackColor = true;
            // 
            // groupBox_SortBy
            // 
            this.groupBox_SortBy.Controls.Add(this.radioButton_Name);
            this.groupBox_SortBy.Controls.Add(this.radioButton_Date);
            this.groupBox_SortBy.Location = new System.Drawing.Point(15, 402);
            this.groupBox_SortBy.Name = "groupBox_SortBy";
            this.groupBox_SortBy.Size = new System.Drawing.Size(137, 46);
            this.groupBox_SortBy.TabIndex = 35;
            this.groupBox_SortBy.TabStop = false;
            this.groupBox_SortBy.Text = "Sort by";
            // 
            // radioButton_Name
            // 
            this.radioButton_Name.AutoSize = true;
            this.radioButton_Name.Location = new System.Drawing.Point(60, 19);
            this.radioButton_Name.Name = "radioButton_Name";
            this.radioButton_Name.Size = new System.Drawing.Size(53, 17);
            this.radioButton_Name.TabIndex = 1;
            this.radioButton_Name.TabStop = true;
            this.radioButton_Name.Text = "Name";
            this.radioButton_Name.UseVisualStyleBackColor = true;
            // 
            // radioButton_Date
            // 
            this.radioButton_Date.AutoSize = true;
            this.radioButton_Date.Checked = true;
            this.radioButton_Date.Location = new System.Drawing.Point(6, 19);
            this.radioButton_Date.Name = "radioButton_Date";
            this.radioButton_Date.Size = new System.Drawing.Size(48, 17);
            this.radioButton_Date.TabIndex = 0;
            this.radioButton_Date.TabStop = true;
            this.radioButton_Date.Text = "Date";
            this.radioButton_Date.UseVisualStyleBackColor = true;
            // 
            // groupBox_InstrumentType
            // 
            this.groupBox_InstrumentType.Controls.Add(this.radioButton_ORBI_HCD);
            this.groupBox_InstrumentType.Controls.Add(this.radioButton_AGILENT_QTOF);
            this.groupBox_InstrumentType.Controls.Add(this.radioButton_ORBI);
            this.groupBox_InstrumentType.Controls.Add(this.radioButton_FT);
            this.groupBox_InstrumentType.Controls.Add(this.radioButton_LXQ);
            this.groupBox_InstrumentType.Controls.Add(this.radioButton_LTQ);
            this.groupBox_InstrumentType.Controls.Add(this.radioButton_LCQ);
            this.groupBox_InstrumentType.Location = new System.Drawing.Point(16, 301);
            this.groupBox_InstrumentType.Name = "groupBox_InstrumentType";
            this.groupBox_InstrumentType.Size = new System.Drawing.Size(286, 95);
            this.groupBox_InstrumentType.TabIndex = 33;
            this.groupBox_InstrumentType.TabStop = false;
            this.groupBox_InstrumentType.Text = "Instrument Types";
            // 
            // radioButton_ORBI_HCD
            // 
            this.radioButton_ORBI_HCD.AutoSize = true;
            this.radioButton_ORBI_HCD.Location = new System.Drawing.Point(86, 42);
            this.radioButton_ORBI_HCD.Name = "radioButton_ORBI_HCD";
            this.radioButton_ORBI_HCD.Size = new System.Drawing.Size(77, 17);
            this.radioButton_ORBI_HCD.TabIndex = 6;
            this.radioButton_ORBI_HCD.TabStop = true;
            this.radioButton_ORBI_HCD.Text = "ORBI HCD";
            this.radioButton_ORBI_HCD.UseVisualStyleBackColor = true;
            // 
            // radioButton_AGILENT_QTOF
            // 
            this.radioButton_AGILENT_QTOF.AutoSize = true;
            this.radioButton_AGILENT_QTOF.Location = new System.Drawing.Point(177, 19);
            this.radioButton_AGILENT_QTOF.Name = "radioButton_AGILENT_QTOF";
            this.radioButton_AGILENT_QTOF.Size = new System.Drawing.Size(103, 17);
            this.radioButton_AGILENT_QTOF.TabIndex = 5;
            this.radioButton_AGILENT_QTOF.TabStop = true;
            this.radioButton_AGILENT_QTOF.Text = "AGILENT QTOF";
            this.radioButton_AGILENT_QTOF.UseVisualStyleBackColor = true;
            // 
            // radioButton_ORBI
            // 
            this.radioButton_ORBI.AutoSize = true;
            this.radioButton_ORBI.Location = new System.Drawing.Point(86, 19);
            this.radioButton_ORBI.Name = "radioButton_ORBI";
            this.radioButton_ORBI.Size = new System.Drawing.Size(51, 17);
            this.radioButton_ORBI.TabIndex = 4;
            this.radioButton_ORBI.Text = "ORBI";
            this.radioButton_ORBI.UseVisualStyleBackColor = true;
            // 
            // radioButton_FT
            // 
            this.radioButton_FT.AutoSize = true;
            this.radioButton_FT.Location = new System.Drawing.Point(86, 65);
            this.radioButton_FT.Name = "radioButton_FT";
            this.radioButton_FT.Size = new System.Drawing.Size(38, 17);
            this.radioButton_FT.TabIndex = 3;
            this.radioButton_FT.Text = "FT";
            this.radioButton_FT.UseVisualStyleBackColor = true;
            // 
            // radioButton_LXQ
            // 
            this.radioButton_LXQ.AutoSize = true;
            this.radioButton_LXQ.Location = new System.Drawing.Point(5, 65);
            this.radioButton_LXQ.Name = "radioButton_LXQ";
            this.radioButton_LXQ.Size = new System.Drawing.Size(46, 17);
            this.radioButton_LXQ.TabIndex = 2;
            this.radioButton_LXQ.Text = "LXQ";
            this.radioButton_LXQ.UseVisualStyleBackColor = true;
            // 
            // radioButton_LTQ
            // 
            this.radioButton_LTQ.AutoSize = true;
            this.radioButton_LTQ.Checked = true;
            this.radioButton_LTQ.Location = new System.Drawing.Point(5, 42);
            this.radioButton_LTQ.Name = "radioButton_LTQ";
            this.radioButton_LTQ.Size = new System.Drawing.Size(46, 17);
            this.radioButton_LTQ.TabIndex = 1;
            this.radioButton_LTQ.TabStop = true;
            this.radioButton_LTQ.Text = "LTQ";
            this.radioButton_LTQ.UseVisualStyleBackColor = true;
            // 
            // radioButton_LCQ
            // 
            this.radioButton_LCQ.AutoSize = true;
            this.radioButton_LCQ.Location = new System.Drawing.Point(5, 19);
            this.radioButton_LCQ.Name = "radioButton_LCQ";
            this.radioButton_LCQ.Size = new System.Drawing.Size(46, 17);
            this.radioButton_LCQ.TabIndex = 0;
            this.radioButton_LCQ.Text = "LCQ";
            this.radioButton_LCQ.UseVisualStyleBackColor = true;
            // 
            // button_GetInDir
            // 
            this.button_GetInDir.Location = new System.Drawing.Point(135, 11);
            this.button_GetInDir.Name = "button_GetInDir";
            this.button_GetInDir.Size = new System.Drawing.Size(75, 23);
            this.button_GetInDir.TabIndex = 19;
            this.button_GetInDir.Text = "Open";
            this.button_GetInDir.UseVisualStyleBackColor = true;
            this.button_GetInDir.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_GetInDir_MouseClick);
            // 
            // textBox_SummaryFile
            // 
            this.textBox_SummaryFile.Enabled = false;
            this.textBox_SummaryFile.Location = new System.Drawing.Point(118, 265);
            this.textBox_SummaryFile.Name = "textBox_SummaryFile";
            this.textBox_SummaryFile.Size = new System.Drawing.Size(526, 20);
            this.textBox_SummaryFile.TabIndex = 27;
            // 
            // button_GetOutDir
            // 
            this.button_GetOutDir.Location = new System.Drawing.Point(135, 201);
            this.button_GetOutDir.Name = "button_GetOutDir";
            this.button_GetOutDir.Size = new System.Drawing.Size(71, 23);
            this.button_GetOutDir.TabIndex = 24;
            this.button_GetOutDir.Text = "Open";
            this.button_GetOutDir.UseVisualStyleBackColor = true;
            this.button_GetOutDir.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_GetOutDir_MouseClick);
            // 
            // button_ClearInDir
            // 
            this.button_ClearInDir.Location = new System.Drawing.Point(227, 11);
            this.button_ClearInDir.Name = "button_ClearInDir";
            this.button_ClearInDir.Size = new System.Drawing.Size(75, 23);
            this.button_ClearInDir.TabIndex = 22;
            this.button_ClearInDir.Text = "Clear";
            this.button_ClearInDir.UseVisualStyleBackColor = true;
            this.button_ClearInDir.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_ClearInDir_MouseClick);
            // 
            // textBox_OutDir
            // 
            this.textBox_OutDir.Location = new System.Drawing.Point(15, 230);
            this.textBox_OutDir.Name = "textBox_OutDir";
            this.textBox_OutDir.Size = new System.Drawing.Size(629, 20);
            this.textBox_OutDir.TabIndex = 25;
            // 
            // label_OutputFileName
            // 
            this.label_OutputFileName.AutoSize = true;
            this.label_OutputFileName.Location = new System.Drawing.Point(12, 265);
            this.label_OutputFileName.Name = "label_OutputFileName";
            this.label_OutputFileName.Size = new System.Drawing.Size(87, 13);
            this.label_OutputFileName.TabIndex = 26;
            this.label_OutputFileName.Text = "Report file name:";
            // 
            // label_OutDir
            // 
            this.label_OutDir.AutoSize = true;
            this.label_OutDir.Location = new System.Drawing.Point(12, 201);
            this.label_OutDir.Name = "label_OutDir";
            this.label_OutDir.Size = new System.Drawing.Size(109, 13);
            this.label_OutDir.TabIndex = 23;
            this.label_OutDir.Text = "Output directory path:";
            // 
            // textBox_InDirs
            // 
            this.textBox_InDirs.BackColor = System.Drawing.Color.White;
            this.textBox_InDirs.Location = new System.Drawing.Point(15, 40);
            this.textBox_InDirs.Multiline = true;
            this.textBox_InDirs.Name = "textBox_InDirs";
            this.textBox_InDirs.ReadOnly = true;
            this.textBox_InDirs.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_InDirs.Size = new System.Drawing.Size(641, 144);
            this.textBox_InDirs.TabIndex = 21;
            this.textBox_InDirs.WordWrap = false;
            // 
            // label_InDir
            // 
            this.label_InDir.AutoSize = true;
            this.label_InDir.Location = new System.Drawing.Point(12, 11);
            this.label_InDir.Name = "label_InDir";
            this.label_InDir.Size = new System.Drawing.Size(117, 13);
            this.label_InDir.TabIndex = 20;
            this.label_InDir.Text = "Select input directories:";
            // 
            // tabPage_Output
            // 
            this.tabPage_Output.Controls.Add(this.splitContainer_RunProgress);
            this.tabPage_Output.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Output.Name = "tabPage_Output";
            this.tabPage_Output.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Output.Size = new System.Drawing.Size(671, 620);
            this.tabPage_Output.TabIndex = 2;
            this.tabPage_Output.Text = "Run Progress";
            this.tabPage_Output.UseVisualStyleBackColor = true;
            // 
            // splitContainer_RunProgress
            // 
            this.splitContainer_RunProgress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer_RunProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_RunProgress.Location = new System.Drawing.Point(3, 3);
            this.splitContainer_RunProgress.Name = "splitContainer_RunProgress";
            this.splitContainer_RunProgress.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer_RunProgress.Panel1.Controls.Add(this.richTextBox_StdOut);
            this.splitContainer_RunProgress.Panel2.Controls.Add(this.richTextBox_StdErr);
            this.splitContainer_RunProgress.Size = new System.Drawing.Size(665, 614);
            this.splitContainer_RunProgress.SplitterDistance = 522;
            this.splitContainer_RunProgress.TabIndex = 9;
            // 
            // richTextBox_StdOut
            // 
            this.richTextBox_StdOut.BackColor = System.Drawing.Color.Black;
            this.richTextBox_StdOut.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_StdOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_StdOut.ForeColor = System.Drawing.Color.White;
            this.richTextBox_StdOut.Location = new System.Drawing.Point(0, 0);
            this.richTextBox_StdOut.Name = "richTextBox_StdOut";
            this.richTextBox_StdOut.ReadOnly = true;
            this.richTextBox_StdOut.Size = new System.Drawing.Size(661, 518);
            this.richTextBox_StdOut.TabIndex = 6;
            this.richTextBox_StdOut.Text = "Output:\n";
            // 
            // richTextBox_StdErr
            // 
            this.richTextBox_StdErr.BackColor = System.Drawing.Color.Black;
            this.richTextBox_StdErr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_StdErr.ForeColor = System.Drawing.Color.White;
            this.richTextBox_StdErr.Location = new System.Drawing.Point(0, 0);
            this.richTextBox_StdErr.Name = "richTextBox_StdErr";
            this.richTextBox_StdErr.ReadOnly = true;
            this.richTextBox_StdErr.Size = new System.Drawing.Size(661, 84);
            this.richTextBox_StdErr.TabIndex = 7;
            this.richTextBox_StdErr.Text = "Errors:\n";
            // 
            // tabPage_Logs
            // 
            this.tabPage_Logs.Controls.Add(this.comboBox_OutputFilter);
            this.tabPage_Logs.Controls.Add(this.label_ReportFilter);
            this.tabPage_Logs.Controls.Add(this.splitContainer_Output);
            this.tabPage_Logs.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Logs.Name = "tabPage_Logs";
            this.tabPage_Logs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Logs.Size = new System.Drawing.Size(671, 620);
            this.tabPage_Logs.TabIndex = 4;
            this.tabPage_Logs.Text = "Reports / Logs";
            this.tabPage_Logs.UseVisualStyleBackColor = true;
            // 
            // comboBox_OutputFilter
            // 
            this.comboBox_OutputFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OutputFilter.FormattingEnabled = true;
            this.comboBox_OutputFilter.Items.AddRange(new object[] {
            "All Report Files (*.MSQC; *.LOG; *.CSV)",
            "Log Files (*.LOG)",
            "MCP Summary (*.CSV)",
            "MSQC Report (*.msqc)",
            "Show All"});
            this.comboBox_OutputFilter.Location = new System.Drawing.Point(97, 589);
            this.comboBox_OutputFilter.Name = "comboBox_OutputFilter";
            this.comboBox_OutputFilter.Size = new System.Drawing.Size(350, 21);
            this.comboBox_OutputFilter.Sorted = true;
            this.comboBox_OutputFilter.TabIndex = 4;
            this.comboBox_OutputFilter.SelectionChangeCommitted += new System.EventHandler(this.comboBox_OutputFilter_SelectionChangeCommitted);
            // 
            // label_ReportFilter
            // 
            this.label_ReportFilter.AutoSize = true;
            this.label_ReportFilter.Location = new System.Drawing.Point(6, 589);
            this.label_ReportFilter.Name = "label_ReportFilter";
            this.label_ReportFilter.Size = new System.Drawing.Size(85, 13);
            this.label_ReportFilter.TabIndex = 1;
            this.label_ReportFilter.Text = "Output files filter:";
            // 
            // splitContainer_Output
            // 
            this.splitContainer_Output.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer_Output.Location = new System.Drawing.Point(3, 3);
            this.splitContainer_Output.Name = "splitContainer_Output";
            this.splitContainer_Output.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer_Output.Panel1.Controls.Add(this.listView_logDirs);
            this.splitContainer_Output.Panel2.Controls.Add(this.listView_Logs);
            this.splitContainer_Output.Size = new System.Drawing.Size(656, 577);
            this.splitContainer_Output.SplitterDistance = 429;
            this.splitContainer_Output.TabIndex = 0;
            // 
            // listView_logDirs
            // 
            this.listView_logDirs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_RunName,
            this.columnHeader_RunDate,
            this.columnHeader_RunLocation});
            this.listView_logDirs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_logDirs.Location = new System.Drawing.Point(0, 0);
            this.listView_logDirs.Name = "listView_logDirs";
            this.listView_logDirs.Size = new System.Drawing.Size(652, 425);
            this.listView_logDirs.TabIndex = 0;
            this.listView_logDirs.UseCompatibleStateImageBehavior = false;
            this.listView_logDirs.View = System.Windows.Forms.View.Details;
            this.listView_logDirs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_logDirs_MouseClick);
            this.listView_logDirs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_logDirs_ColumnClick);
            // 
            // columnHeader_RunName
            // 
            this.columnHeader_RunName.Text = "Report  Name";
            this.columnHeader_RunName.Width = 150;
            // 
            // columnHeader_RunDate
            // 
            this.columnHeader_RunDate.Text = "Date Modified";
            this.columnHeader_RunDate.Width = 120;
            // 
            // columnHeader_RunLocation
            // 
            this.columnHeader_RunLocation.Text = "Location";
            this.columnHeader_RunLocation.Width = 280;
            // 
            // listView_Logs
            // 
            this.listView_Logs.AllowColumnReorder = true;
            this.listView_Logs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Name,
            this.columnHeader_Date,
            this.columnHeader_Location,
            this.columnHeader_Size});
            this.listView_Logs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Logs.Location = new System.Drawing.Point(0, 0);
            this.listView_Logs.Name = "listView_Logs";
            this.listView_Logs.Size = new System.Drawing.Size(652, 140);
            this.listView_Logs.TabIndex = 0;
            this.listView_Logs.UseCompatibleStateImageBehavior = false;
            this.listView_Logs.View = System.Windows.Forms.View.Details;
            this.listView_Logs.ItemActivate += new System.EventHandler(this.listView_Logs_ItemActivate);
            this.listView_Logs.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_Logs_ColumnClick);
            // 
            // columnHeader_Name
            // 
            this.columnHeader_Name.Text = "Run Output File Name";
            this.columnHeader_Name.Width = 130;
            // 
            // columnHeader_Date
            // 
            this.columnHeader_Date.Text = "Date Modified";
            this.columnHeader_Date.Width = 130;
            // 
            // columnHeader_Location
            // 
            this.columnHeader_Location.DisplayIndex = 3;
            this.columnHeader_Location.Text = "Location";
            this.columnHeader_Location.Width = 260;
            // 
            // columnHeader_Size
            // 
            this.columnHeader_Size.DisplayIndex = 2;
            this.columnHeader_Size.Text = "Size";
            this.columnHeader_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader_Size.Width = 80;
            // 
            // browserDialogInDir
            // 
            this.browserDialogInDir.ShowNewFolderButton = false;
            // 
            // openFileDialog_Fasta
            // 
            this.openFileDialog_Fasta.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            this.openFileDialog_Fasta.FilterIndex = 0;
            this.openFileDialog_Fasta.InitialDirectory = "C:\\";
            this.openFileDialog_Fasta.Title = "Select FASTA file";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Close,
            this.toolStripMenuItem_Help});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(699, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip";
            // 
            // toolStripMenuItem_Close
            // 
            this.toolStripMenuItem_Close.Name = "toolStripMenuItem_Close";
            this.toolStripMenuItem_Close.Size = new System.Drawing.Size(45, 20);
            this.toolStripMenuItem_Close.Text = "Close";
            this.toolStripMenuItem_Close.Click += new System.EventHandler(this.toolStripMenuItem_Close_Click);
            // 
            // toolStripMenuItem_Help
            // 
            this.toolStripMenuItem_Help.Name = "toolStripMenuItem_Help";
            this.toolStripMenuItem_Help.Size = new System.Drawing.Size(40, 20);
            this.toolStripMenuItem_Help.Text = "Help";
            this.toolStripMenuItem_Help.Click += new System.EventHandler(this.toolStripMenuItem_Help_Click);
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(587, 682);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(90, 26);
            this.button_Close.TabIndex = 2;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button_Close_MouseClick);
            // 
            // button_Run
            // 
            this.button_Run.Location = new System.Drawing.Point(491, 682);
            this.button_Run.Name = "button_Run";
            this.button_Run.Size = new System.Drawing.Size(90, 26);
            this.button_Run.TabIndex = 3;
            this.button_Run.Text = "Run";
            this.button_Run.UseVisualStyleBackColor = true;
            this.button_Run.Click += new System.EventHandler(this.button_Run_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(101, 685);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(384, 23);
            this.progressBar.TabIndex = 8;
            // 
            // label_Progress
            // 
            this.label_Progress.AutoSize = true;
            this.label_Progress.Location = new System.Drawing.Point(12, 685);
            this.label_Progress.Name = "label_Progress";
            this.label_Progress.Size = new System.Drawing.Size(0, 13);
            this.label_Progress.TabIndex = 9;
            this.label_Progress.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(699, 720);
            this.Controls.Add(this.label_Progress);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.button_Run);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.tabControl_Main);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PELSALIO MSQC Pipeline";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl_Main.ResumeLayout(false);
            this.tabPage_Required.ResumeLayout(false);
            this.tabPage_Required.PerformLayout();
            this.groupBox_OptionalSettings.ResumeLayout(false);
            this.groupBox_OptionalSettings.PerformLayout();
            this.groupBox_SearchEngines.ResumeLayout(false);
            this.groupBox_SearchEngines.PerformLayout();
            this.groupBox_Mode.ResumeLayout(false);
            this.groupBox_Mode.PerformLayout();
            this.groupBox_SortBy.ResumeLayout(false);
            this.groupBox_SortBy.PerformLayout();
            this.groupBox_InstrumentType.ResumeLayout(false);
            this.groupBox_InstrumentType.PerformLayout();
            this.tabPage_Output.ResumeLayout(false);
            this.splitContainer_RunProgress.Panel1.ResumeLayout(false);
            this.splitContainer_RunProgress.Panel2.ResumeLayout(false);
            this.splitContainer_RunProgress.ResumeLayout(false);
            this.tabPage_Logs.ResumeLayout(false);
            this.tabPage_Logs.PerformLayout();
            this.splitContainer_Output.Panel1.ResumeLayout(false);
            this.splitContainer_Output.Panel2.ResumeLayout(false);
            this.splitContainer_Output.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabPage tabPage_Logs;
        private System.Windows.Forms.ListView listView_Logs;
        private System.Windows.Forms.ColumnHeader columnHeader_Name;
        private System.Windows.Forms.ColumnHeader columnHeader_Date;
        private System.Windows.Forms.ColumnHeader columnHeader_Location;
        private System.Windows.Forms.TabPage tabPage_Required;
        private System.Windows.Forms.Button button_GetInDir;
        private System.Windows.Forms.TextBox textBox_SummaryFile;
        private System.Windows.Forms.Button button_GetOutDir;
        private System.Windows.Forms.Button button_ClearInDir;
        private System.Windows.Forms.TextBox textBox_OutDir;
        private System.Windows.Forms.Label label_OutputFileName;
        private System.Windows.Forms.Label label_OutDir;
        private System.Windows.Forms.TextBox textBox_InDirs;
        private System.Windows.Forms.Label label_InDir;
        private System.Windows.Forms.GroupBox groupBox_SortBy;
        private System.Windows.Forms.RadioButton radioButton_Name;
        private System.Windows.Forms.RadioButton radioButton_Date;
        private System.Windows.Forms.GroupBox groupBox_SearchEngines;
        private System.Windows.Forms.ListBox listBox_Libraries;
        private System.Windows.Forms.RadioButton radioButton_SpectraST;
        private System.Windows.Forms.Label label_Libraries;
        private System.Windows.Forms.RadioButton radioButton_OMSSA;
        private System.Windows.Forms.RadioButton radioButton_MSPepSearch;
        private System.Windows.Forms.GroupBox groupBox_InstrumentType;
        private System.Windows.Forms.RadioButton radioButton_ORBI;
        private System.Windows.Forms.RadioButton radioButton_FT;
        private System.Windows.Forms.RadioButton radioButton_LXQ;
        private System.Windows.Forms.RadioButton radioButton_LTQ;
        private System.Windows.Forms.RadioButton radioButton_LCQ;
        private System.Windows.Forms.GroupBox groupBox_OptionalSettings;
        private System.Windows.Forms.CheckBox checkBox_ProMS;
        private System.Windows.Forms.CheckBox checkBox_LogFile;
        private System.Windows.Forms.CheckBox checkBox_MCPSummary;
        private System.Windows.Forms.CheckBox checkBox_NoPeptide;
        private System.Windows.Forms.CheckBox checkBox_OverwriteSearches;
        private System.Windows.Forms.CheckBox checkBox_OverwriteAll;
        private System.Windows.Forms.TextBox textBox_IniTag;
        private System.Windows.Forms.Label label_IniTag;
        private System.Windows.Forms.Button button_Fasta;
        private System.Windows.Forms.TextBox textBox_Fasta;
        private System.Windows.Forms.Label label_Fasta;
        private System.Windows.Forms.GroupBox groupBox_Mode;
        private System.Windows.Forms.RadioButton radioButton_Full;
        private System.Windows.Forms.RadioButton radioButton_Lite;
        private System.Windows.Forms.SplitContainer splitContainer_RunProgress;
        private System.Windows.Forms.SplitContainer splitContainer_Output;
        private System.Windows.Forms.ListView listView_logDirs;
        private System.Windows.Forms.ColumnHeader columnHeader_RunName;
        private System.Windows.Forms.ColumnHeader columnHeader_RunDate;
        private System.Windows.Forms.ColumnHeader columnHeader_RunLocation;
        private System.Windows.Forms.ColumnHeader columnHeader_Size;
        private System.Windows.Forms.Label label_ReportFilter;
        private System.Windows.Forms.ComboBox comboBox_OutputFilter;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBox_Verbose;
        private System.ComponentModel.BackgroundWorker backgroundWorker_Notepad;
        private System.Windows.Forms.LinkLabel linkLabel_FTP;
        private System.Windows.Forms.Label label_FTP_Instruction1;
        private System.Windows.Forms.Label label_FTP_Instruction2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_TargetFile;
        private System.Windows.Forms.Label label_TargetFile;
        private System.Windows.Forms.RadioButton radioButton_ORBI_HCD;
        private System.Windows.Forms.RadioButton radioButton_AGILENT_QTOF;
        private System.Windows.Forms.TabControl tabControl_Main;
        private System.Windows.Forms.FolderBrowserDialog browserDialogInDir;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Fasta;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Close;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Help;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Button button_Run;
        private System.Windows.Forms.RichTextBox richTextBox_StdOut;
        private System.Windows.Forms.RichTextBox richTextBox_StdErr;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.TabPage tabPage_Output;
        private System.Windows.Forms.Label label_Progress;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
