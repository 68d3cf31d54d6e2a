/*
 * Collects input folders, an output folder, spectral libraries, instrument type, search engine and
 * option flags, turns them into one command line, and runs a perl wrapper script through cmd.exe
 * on a background worker while its output streams into the Run Progress panes. Form1_Load must run
 * first: it moves the current directory into "scripts", derives parentDir and wrapper, fills the
 * library list, loads the hidden run-record file and attaches the worker handlers. Each run adds
 * its output folder to logPathsList and rewrites that file. When a run succeeds, the runs list is
 * read back so the Reports / Logs tab can list a run folder's files, filtered by the combo box,
 * and open them in notepad or with the file's default program. The static fields workingDir,
 * parentDir, wrapper, shellArgs, currInDir and currLogDir carry state from one handler to the
 * next.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace TorraTec
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {        
        #region Class Members
        /// <summary>
        /// Signature used by SetErrors to call itself again on the UI thread through Invoke.
        /// </summary>
        private delegate void richTextBox_StdErrDelegate(string text);
        /// <summary>
        /// Signature used by SetOutput to call itself again on the UI thread through Invoke.
        /// </summary>
        private delegate void richTextBox_StdOutDelegate(string text);
        /// <summary>
        /// Command prefix put after "/C" by ExecuteShellCommand. Form1_Load sets it to perl
        /// followed by the quoted path of the script in the scripts folder, so it stays empty until
        /// the form has loaded.
        /// </summary>
        private static string wrapper = "";
        /// <summary>
        /// Quoted path of the file to open in notepad. listView_Logs_ItemActivate sets it on the UI
        /// thread before starting backgroundWorker_Notepad, and NotepadWorker_DoWork reads it on
        /// the worker thread.
        /// </summary>
        private static string shellArgs = "";
        /// <summary>
        /// Folder that holds "scripts". The raw, out_dirs and libs lookups are all built from it.
        /// </summary>
        private static string parentDir = "";
        /// <summary>
        /// After Form1_Load this is the full path of the scripts folder. button_Fasta_MouseClick
        /// sets the current directory back to it after its dialog closes.
        /// </summary>
        private static string workingDir = "";
        /// <summary>
        /// Full path of the run folder clicked last. A filter change lists this folder again. While
        /// it is still empty, PopulateLogList finds no such directory and lists nothing.
        /// </summary>
        private static string currLogDir = "";
        /// <summary>
        /// Last folder picked for input. The next input dialog opens there before it tries the raw
        /// or parent folder.
        /// </summary>
        private static string currInDir = "";
        /// <summary>
        /// Relative name, so it resolves against the current directory. Form1_Load points that
        /// directory at the scripts folder before the file is first touched. Each line holds
        /// "output folder|parent folder".
        /// </summary>
        private static string logPaths = "logPaths.txt";
        /// <summary>
        /// In-memory copy of the run-record file, mapping each output folder to its parent.
        /// PopulateRunsList rebuilds it, button_Run_Click adds to it, and UpdateLogPathsFile writes
        /// it back.
        /// </summary>
        private Dictionary<string, string> logPathsList;
        private Dictionary<string, string> TreeViewDict;
        /// <summary>
        /// Sort state for the file list (listView_Logs). listView_Logs_ColumnClick switches its
        /// column and order.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Sort state for the runs list (listView_logDirs). listView_logDirs_ColumnClick switches
        /// its column and order.
        /// </summary>
        private ListViewColumnSorter rvwColumnSorter;
        /// <summary>
        /// Sub-item index of the folder column in both list views: the parent folder for runs and
        /// the run folder for files. In listView_Logs the Location column is shown last because of
        /// DisplayIndex 3, but its data still sits at sub-item 2, because items are built as name,
        /// date, folder, size.
        /// </summary>
        private static int LW_PATH_COLUMN_INDEX = 2;
        /// <summary>
        /// Command line built on the UI thread by button_Run_Click and read by
        /// backgroundWorker1_DoWork. It is set before RunWorkerAsync is called.
        /// </summary>
        private string arguments;
        private string substringDirectory;

        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Constructor, initializes the form and its column sorters
        /// </summary>
        public Form1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The sorters are created after InitializeComponent because the list views they attach
            // to must already exist.
            lvwColumnSorter = new ListViewColumnSorter();
            rvwColumnSorter = new ListViewColumnSorter();
            logPathsList = new Dictionary<string, string>();
            TreeViewDict = new Dictionary<string, string>();
            // Once a sorter is assigned, each Sort() call in the column-click handlers orders the
            // items through that sorter.
            listView_Logs.ListViewItemSorter = lvwColumnSorter;
            listView_logDirs.ListViewItemSorter = rvwColumnSorter;
        }

        #endregion

        #region  Doc Methods

        /// <summary>
        /// This method runs system commands under via System.Diagnostics.Process
        /// </summary>
        /// <param name="_CommandLine"></param>
        /// <returns></returns>
        private int ExecuteShellCommand(string _CommandLine, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Runs "cmd.exe /C wrapper options" with all three standard streams redirected. Each
            // output line goes to the output pane as it is read, and the error text goes to the
            // error pane after the process exits. Exceptions thrown while starting or reading the
            // process are written to the error pane instead of being thrown to the caller. The
            // method returns 0 once the finally block has run.
            System.Diagnostics.Process p = null;

            // Initialize the process and its StartInfo object.
            string exe = string.Format(CultureInfo.InvariantCulture, "{0}\\cmd.exe", System.Environment.SystemDirectory);
            // For example, with wrapper set to perl "C:\app\scripts\run_NISTMSQC_pipeline.pl" and
            // options --out_dir "D:\o", the arguments become /C perl
            // "C:\app\scripts\run_NISTMSQC_pipeline.pl" --out_dir "D:\o". cmd runs the text after
            // /C as one command and then ends.
            string args = string.Format(CultureInfo.InvariantCulture, "/C {0}", wrapper);
            // A null or empty option string runs the wrapper with no options.
            if ((_CommandLine != null) && (_CommandLine.Length > 0))
            {
                args += string.Format(CultureInfo.InvariantCulture, " {0}", _CommandLine);
            }
            System.Diagnostics.ProcessStartInfo sInfo =
                new System.Diagnostics.ProcessStartInfo(exe, args);
            sInfo.CreateNoWindow = true;
            // Redirecting the streams requires UseShellExecute to be false. CreateNoWindow keeps a
            // console window from appearing.
            sInfo.UseShellExecute = false;
            sInfo.RedirectStandardOutput = true;
            sInfo.RedirectStandardInput = true;
            sInfo.RedirectStandardError = true;

            try
            {
                p = new System.Diagnostics.Process();
                p.StartInfo = sInfo;
                p.Start();
                // Standard error is collected while the output is read, so a pipeline that fills
                // the error pipe cannot stall before its output ends.
                System.Threading.Tasks.Task<string> errors = p.StandardError.ReadToEndAsync();

                // Instead of waiting for the process to exit, we handle its output
                // as it becomes available.
                do
                {
                    // ReadLine returns null at the end of the stream, and null plus "\n" is just
                    // "\n". Because the loop reads before it tests EndOfStream, a process with no
                    // output still adds one empty line. The value 60 reaches
                    // backgroundWorker1_ProgressChanged on the UI thread.
                    SetOutput(p.StandardOutput.ReadLine() + "\n");
                    worker.ReportProgress(60);
                }
                while (!p.StandardOutput.EndOfStream);
                // Output has ended at this point. The wait ensures the process has finished before
                // its error text is shown.
                p.WaitForExit();

                // Standard error is shown only after standard output has ended and the process has
                // exited. Error lines therefore appear together after all output lines.
                StringReader errorLines = new StringReader(errors.Result);
                // errors.Result blocks until standard error has been read to its end. Like the
                // output loop, empty error text still appends a single "\n".
                do
                {
                    SetErrors(errorLines.ReadLine() + "\n");
                    worker.ReportProgress(90); 
                }
                while (errorLines.Peek() >= 0);

                p.WaitForExit();
            }

            catch (System.ComponentModel.Win32Exception wine)
            {
                // Log error.
                SetErrors(string.Format(CultureInfo.InvariantCulture, "\nWin32 Exception caught in process: {0}", wine.ToString()));
            }
            catch (System.Exception ex)
            {
                // Log error.
                SetErrors(string.Format(CultureInfo.InvariantCulture, "\nException caught in process: {0}", ex.ToString()));
            }
            finally
            {
                // The finally block releases the process whether it ran or an exception was
                // caught.
                p.Close();
                p.Dispose();
                p = null;
            }
            return 0;
        }

        /// <summary>
        /// This method opens a file in notepad via System.Diagnostics.Process
        /// </summary>
        /// <param name="CommandLine"></param>
        /// <returns></returns>
        private int NotepadExec(string CommandLine, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Starts "cmd.exe /C notepad path" and blocks this worker thread until cmd exits.
            // While it blocks, backgroundWorker_Notepad stays busy, so a second RunWorkerAsync
            // throws, and listView_Logs_ItemActivate catches that and shows its message.
            System.Diagnostics.Process p = null;

            // Initialize the process and its StartInfo object.
            string exe = string.Format(CultureInfo.InvariantCulture, "{0}\\cmd.exe", System.Environment.SystemDirectory);
            // For example, with a shellArgs of "C:\o\runA\runA_report.msqc" in quotes, the
            // arguments become /C notepad "C:\o\runA\runA_report.msqc".
            string args = string.Format(CultureInfo.InvariantCulture, "/C {0}", "notepad");
            if ((CommandLine != null) && (CommandLine.Length > 0))
            {
                args += string.Format(CultureInfo.InvariantCulture, " {0}", CommandLine);
            }
            System.Diagnostics.ProcessStartInfo sInfo =
                new System.Diagnostics.ProcessStartInfo(exe, args);
            sInfo.CreateNoWindow = true;
            sInfo.UseShellExecute = false;
            sInfo.RedirectStandardOutput = true;
            sInfo.RedirectStandardInput = true;
            sInfo.RedirectStandardError = true;

            try
            {
                p = new System.Diagnostics.Process();
                p.StartInfo = sInfo;
                p.Start();
                // The redirected streams are not read here. The call only waits for the process to
                // exit.
                p.WaitForExit();
            }

            catch (System.ComponentModel.Win32Exception wine)
            {
                // Log error.
                SetErrors(string.Format(CultureInfo.InvariantCulture, "\nWin32 Exception caught in process: {0}", wine.ToString()));
            }
            catch (System.Exception ex)
            {
                // Log error.
                SetErrors(string.Format(CultureInfo.InvariantCulture, "\nException caught in process: {0}", ex.ToString()));
            }
            finally
            {
                p.Close();
                p.Dispose();
                p = null;
            }
            return 0;
        }

        /// <summary>
        /// Helper method for multiple threading support
        /// </summary>
        /// <param name="text">String to be displayed in standard error window</param>
        private void SetErrors(string text)
        {

            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.richTextBox_StdErr.InvokeRequired)
            {
                // On a worker thread the text cannot touch the control directly. Invoke runs
                // SetErrors again on the UI thread, where InvokeRequired is false and the text
                // gets appended. Invoke waits until that call finishes, so lines arrive in the
                // order they were sent.
                richTextBox_StdErrDelegate d = new richTextBox_StdErrDelegate(SetErrors);
                object[] args = { text };
                this.Invoke(d, args);
            }
            else
            {
                this.richTextBox_StdErr.AppendText(text);
                // Keeps the newest error text in view.
                this.richTextBox_StdErr.ScrollToCaret();
            }
        }

        /// <summary>
        /// Helper method for multiple threading support
        /// </summary>
        /// <param name="text">String to be displayed in standard output window</param>
        private void SetOutput(string text)
        {

            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.richTextBox_StdOut.InvokeRequired)
            {
                // Same marshalling as SetErrors. Because Invoke is synchronous, the reader loop in
                // ExecuteShellCommand waits for each line to be shown before it reads the next.
                richTextBox_StdOutDelegate d = new richTextBox_StdOutDelegate(SetOutput);
                object[] args = { text };
                this.Invoke(d, args);
            }
            else
            {
                this.richTextBox_StdOut.AppendText(text);
                // Keeps the newest output line in view.
                this.richTextBox_StdOut.ScrollToCaret();
            }
        }

        #endregion

        #region FileBrowserDialogs

        /// <summary>
        /// mouse click in local directory will invoke FileBrowserDialog
        /// </summary>
        private void button_GetInDir_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A new dialog is created on each click. This local hides the designer field of the
            // same name. The dialog starts in the last chosen input folder, else in parentDir\raw,
            // else in parentDir.
            FolderBrowserDialog browserDialogInDir = new FolderBrowserDialog();
            browserDialogInDir.ShowNewFolderButton = false;
            if (Directory.Exists(currInDir))
            {
                browserDialogInDir.SelectedPath = currInDir;
            }
            else if (Directory.Exists(parentDir + "\\raw"))
            {
                browserDialogInDir.SelectedPath = parentDir + "\\raw";
            }
            else
            {
                browserDialogInDir.SelectedPath = parentDir;
            }
            if (browserDialogInDir.ShowDialog() == DialogResult.OK)
            {
                // Folders pile up one per line, separated by "\r\n". button_Run_Click later splits
                // on "\n" and trims the "\r".
                if (textBox_InDirs.Text == "")
                {
                    textBox_InDirs.Text = browserDialogInDir.SelectedPath;
                }
                else
                {
                    textBox_InDirs.Text += "\r\n" + browserDialogInDir.SelectedPath;
                }
                // Remembered so the next dialog reopens at this folder.
                currInDir = browserDialogInDir.SelectedPath;
            }
        }

        private void button_ClearInDir_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the list is emptied. currInDir is kept, so the next dialog still opens at the
            // last folder picked.
            textBox_InDirs.Text = "";
        }

        /// <summary>
        /// mouse click in output directory will invoke FileBrowserDialog
        /// </summary>
        private void button_GetOutDir_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The new-folder button is on, so a run subfolder can be created from inside the
            // dialog. The dialog starts in parentDir\out_dirs when that folder exists.
            FolderBrowserDialog browserDialogInDir = new FolderBrowserDialog();
            string directoryName;
            browserDialogInDir.ShowNewFolderButton = true;
            if (Directory.Exists(parentDir + "\\out_dirs"))
            {
                browserDialogInDir.SelectedPath = parentDir + "\\out_dirs";
            }
            else
            {
                browserDialogInDir.SelectedPath = parentDir;
            }
            if (browserDialogInDir.ShowDialog() == DialogResult.OK)
            {
                // The out_dirs root itself is refused, so each run writes into its own subfolder.
                // The test is an exact string comparison with Path.Combine(parentDir, "out_dirs").
                if (browserDialogInDir.SelectedPath == Path.Combine(parentDir, "out_dirs"))
                {
                    MessageBox.Show("You have selected the root folder for storing output files." +
                        "\nPlease choose or create a subdirectory.", "Output Directory", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
                else
                {
                    // The output path is set only here, by this dialog, together with the report
                    // name below.
                    textBox_OutDir.Text = browserDialogInDir.SelectedPath;
                    // The report name is built from the last path segment. For example,
                    // "C:\\qc\\out_dirs\\runA" gives "runA_report.msqc". A path ending in the separator
                    // gives an empty segment, and so "_report.msqc".
                    directoryName = textBox_OutDir.Text.Substring(textBox_OutDir.Text.LastIndexOf(Path.DirectorySeparatorChar) + 1,
                        textBox_OutDir.Text.Length - textBox_OutDir.Text.LastIndexOf(Path.DirectorySeparatorChar) - 1);
                    // The summary box is disabled, so this is the only place that fills it.
                    // button_Run_Click refuses to run while it is empty.
                    textBox_SummaryFile.Text = (directoryName + "_report.msqc");
                }
            }
        }

        private void button_Fasta_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Offers FASTA files first. The dialog starts in parentDir\libs when that folder
            // exists, else in parentDir.
            OpenFileDialog openFileDialog_Fasta = new OpenFileDialog();
            openFileDialog_Fasta.Filter = "FASTA files (*.fasta)|*.fasta|All files (*.*)|*.*";
            openFileDialog_Fasta.FilterIndex = 0;
            if (Directory.Exists(parentDir + "\\libs"))
                openFileDialog_Fasta.InitialDirectory = parentDir + "\\libs";
            else
                openFileDialog_Fasta.InitialDirectory = parentDir;
            openFileDialog_Fasta.Title = "Select FASTA file";
            // An OpenFileDialog can change the process's current directory. logPaths and the help
            // file are relative paths, so the current directory is set back to workingDir
            // afterwards.
            if (openFileDialog_Fasta.ShowDialog() == DialogResult.OK)
            {
                textBox_Fasta.Text = openFileDialog_Fasta.FileName;
            }
            /** Set back to working directory! **/
            Directory.SetCurrentDirectory(workingDir);
        }
        #endregion

        #region Exit Methods

        private void toolStripMenuItem_Close_Click(object sender, EventArgs e)
        {
            GracefulExit();
        }

        private void button_Close_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            GracefulExit();
        }

        private void GracefulExit()
        {
            // Application.Exit runs only on Yes. No leaves the form open as it was.
            if (DialogResult.Yes ==
                MessageBox.Show("Do you really want to exit application?", "Application Exit",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                Application.Exit();
            }
        }

        #endregion

        #region Run Methods

        #region Arguments

        private string[] DirectoryList()
        {
            // Returns the last path segment of each subfolder of parentDir\libs. When libs is
            // missing, it shows a message and returns null.
            string[] dirs = null;
            string strLib = parentDir + "\\libs";
            string errorMsg;
            char[] sep1;
            string[] parts;
            if (Directory.Exists(strLib))
            {
                dirs = Directory.GetDirectories(strLib);
                for (int i = 0; i < dirs.Length; i++)
                {
                    sep1 = new char[] { Path.DirectorySeparatorChar };
                    // For example, "C:\app\libs\human" gives "human".
                    parts = dirs[i].Split(sep1);
                    dirs[i] = parts[parts.Length - 1];
                }
            }
            else
            {
                errorMsg = "The 'libs' folder does not exist in " + parentDir + ".";
                errorMsg += ("\nPlease close the program and create and populate " + parentDir + "\\libs directory.");
                MessageBox.Show(errorMsg, "Library Error!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return dirs;
        }

        private void PopulateLibListBox()
        {
            // With a null result from DirectoryList, dirs.Length throws and the empty catch
            // absorbs it. A missing libs folder therefore shows only DirectoryList's message and
            // leaves the list empty.
            string errorMsg = null;
            string[] dirs = DirectoryList();
            errorMsg = "There are no libraries available in the " + parentDir + "\\libs directory.";
            errorMsg += ("\nPlease close the program and populate " + parentDir + "\\libs directory.");
            try
            {
                if (dirs.Length < 1)
                {
                    MessageBox.Show(errorMsg, "Library Error!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    // AddRange appends, so the engine radio handlers clear the list before they
                    // call this method.
                    listBox_Libraries.Items.AddRange(dirs);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Wraps a value in double quotes so that the command shell passes it as one argument
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Embedded quotes are removed and the result is wrapped in quotes. For example, my
            // "lib" becomes "my lib" in quotes, and null becomes two quotes around nothing.
            return "\"" + (value ?? "").Replace("\"", "") + "\"";
        }
        #endregion

        /// <summary>
        /// function tied to button_Run.Click that runs whole task
        /// </summary>
        private void button_Run_Click(object sender, System.EventArgs e)
        {
            // Comparing with stop (true) is the same as testing that the text is null or empty.
            // The checks run in order (inputs, output, report name, library), and the first one
            // that fails shows its message and starts nothing.
            bool stop = true;
            string cmdArgs = null;
            int iCount, i;
            string[] parts;
            char[] Achar = null;
            string[] summaryFile;
            string inDir;
            string[] outDir = null;
            // clean-up from previous runs
            richTextBox_StdOut.Text = "Output:\n";
            // Both panes are reset even when validation then stops the run.
            richTextBox_StdErr.Text = "Errors:\n";

            //required inputs
            if (string.IsNullOrEmpty(textBox_InDirs.Text) == stop)
            {
                MessageBox.Show("Please select at least one input directory.", "Input Directory",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (string.IsNullOrEmpty(textBox_OutDir.Text) == stop)
            {
                MessageBox.Show("Please select an output directory.", "Output Directory",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (string.IsNullOrEmpty(textBox_SummaryFile.Text) == stop)
            {
                MessageBox.Show("Please input summary file name.", "Summary File",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (listBox_Libraries.SelectedItems.Count < 1)
            {
                MessageBox.Show("Please Select a library.", "Library", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Achar = new char[] { '\n' };
                // For example, "C:\a\r\nC:\b" gives --in_dir "C:\a"\n--in_dir "C:\b"\n. --out_dir
                // is then added right after the final newline.
                summaryFile = textBox_InDirs.Text.Split(Achar);
                inDir = "";
                foreach (string s in summaryFile)
                {
                    inDir += "--in_dir \"" + s.TrimEnd('\r') + "\"\n";
                }
                cmdArgs = inDir + "--out_dir \"" + textBox_OutDir.Text + "\"";
                // Check if output directory is empty
                if (Directory.Exists(textBox_OutDir.Text))
                {
                    // Only files count, so a folder holding only subfolders does not trigger the
                    // prompt, and neither does a folder that does not exist yet. The answer sets
                    // the checkbox that later adds --overwrite_searches, and No clears it even if
                    // it was ticked.
                    outDir = Directory.GetFiles(textBox_OutDir.Text);
                    if (outDir.Length > 0)
                    {
                        if (DialogResult.Yes ==
                            MessageBox.Show("Output Directory is not empty\n" +
                                "Do you want to overwrite searches?", "Application Exit",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            checkBox_OverwriteSearches.Checked = true;
                        }
                        else
                        {
                            checkBox_OverwriteSearches.Checked = false;
                        }
                    }
                }
                try
                {
                    // The key is the output folder and the value is its parent, e.g.
                    // "C:\\qc\\out_dirs\\runA" maps to "C:\\qc\\out_dirs". Add throws on a key
                    // that already exists, and Substring throws on a path without a separator. The empty
                    // catch absorbs both, so rerunning into the same folder keeps a single entry.
                    logPathsList.Add(textBox_OutDir.Text, textBox_OutDir.Text.Substring(0, textBox_OutDir.Text.LastIndexOf(Path.DirectorySeparatorChar)));
                }
                catch (System.Exception) { }
                // The record file is rewritten before the run starts, so the folder stays recorded
                // even if the run fails. PopulateRunsList shows it only once the folder exists.
                UpdateLogPathsFile();
                // Each selected library gets its own --library option.
                for (i = 0; i < listBox_Libraries.SelectedItems.Count; i++)
                {
                    cmdArgs += ("\n--library " + QuoteArgument(listBox_Libraries.SelectedItems[i].ToString()));
                }
                cmdArgs += "\n--instrument_type ";
                if (radioButton_LCQ.Checked)
                {
                    cmdArgs += "LCQ";
                }
                else if (radioButton_LTQ.Checked)
                {
                    cmdArgs += "LTQ";
                }
                else if (radioButton_LXQ.Checked)
                {
                    cmdArgs += "LXQ";
                }
                else if (radioButton_ORBI.Checked)
                {
                    cmdArgs += "ORBI";
                }
                else if (radioButton_FT.Checked)
                {
                    cmdArgs += "FT";
                }
                else if (radioButton_AGILENT_QTOF.Checked)
                {
                    cmdArgs += "AGILENT_QTOF";
                }
                else if (radioButton_ORBI_HCD.Checked)
                {
                    cmdArgs += "ORBI_HCD";
                }
                // MSPepSearch adds no --search_engine option. Only OMSSA and SpectraST are named.
                if (radioButton_OMSSA.Checked == true)
                {
                    cmdArgs += "\n--search_engine OMSSA";
                }
                else if (radioButton_SpectraST.Checked == true)
                {
                    cmdArgs += "\n--search_engine SpectraST";
                }
                if (!string.IsNullOrEmpty(textBox_Fasta.Text))
                {
                    cmdArgs += "\n--fasta " + QuoteArgument(textBox_Fasta.Text);
                }
                // Date order adds no option. Only name order is passed.
                if (radioButton_Name.Checked == true)
                {
                    cmdArgs += "\n--sort_by name";
                }
                if (checkBox_OverwriteAll.Checked == true)
                {
                    cmdArgs += "\n--overwrite_all";
                }
                if (checkBox_OverwriteSearches.Checked == true)
                {
                    cmdArgs += "\n--overwrite_searches";
                }
                if (checkBox_NoPeptide.Checked == true)
                {
                    cmdArgs += "\n--no_peptide";
                }
                if (checkBox_MCPSummary.Checked == true)
                {
                    cmdArgs += "\n--mcp_summary";
                }
                if (checkBox_ProMS.Checked == true)
                {
                    cmdArgs += "\n--pro_ms";
                }
                if (checkBox_LogFile.Checked == true)
                {
                    cmdArgs += "\n--log_file";
                }
                if (checkBox_Verbose.Checked == true)
                {
                    cmdArgs += "\n--verbose";
                }
                // Lite mode adds no option. Only full mode is passed.
                if (radioButton_Full.Checked == true)
                {
                    cmdArgs += "\n--mode full";
                }
                if (!string.IsNullOrEmpty(textBox_IniTag.Text))
                {
                    cmdArgs += "\n--ini_tag " + QuoteArgument(textBox_IniTag.Text);
                }
                // textBox_TargetFile is hidden in the designer, so it normally stays empty and
                // this option is left out.
                if (!string.IsNullOrEmpty(textBox_TargetFile.Text))
                {
                    cmdArgs += "\n--target_file " + QuoteArgument(textBox_TargetFile.Text);
                }

                // 10 is the code of '\n'. The newline-separated options are split apart and joined
                // with spaces, and each piece is followed by one space. For example, --in_dir
                // "C:\a"\n--out_dir "D:\o" becomes --in_dir "C:\a" --out_dir "D:\o" followed by a
                // space.
                arguments = MyJoin(MySplit(cmdArgs,10), " ");

                // Index 1 is the Run Progress tab, where the streamed output appears.
                tabControl_Main.SelectedIndex = 1;
                progressBar.Style = ProgressBarStyle.Marquee;
                label_Progress.Visible = true;
                // The Run button is enabled again only in the success branch of
                // backgroundWorker1_RunWorkerCompleted, so a second run cannot start while the
                // worker is busy.
                button_Run.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
                label_Progress.Text = "Processing ...";
                // DoWork runs on a pool thread and reads arguments, which was set above.
                backgroundWorker1.RunWorkerAsync();
            }
        }

        #endregion

        #region Early Validation

        private void toolStripMenuItem_LogOpen_Click(object sender, EventArgs e)
        {
            // Opens the selected files the same way a double-click does.
            listView_Logs_ItemActivate(sender, e);
        }

        private void listView_Logs_ItemActivate(object sender, EventArgs e)
        {
            string path;
            ListView.SelectedListViewItemCollection collection = listView_Logs.SelectedItems;
            string extension;
            foreach (ListViewItem item in collection)
            {
                // Builds the full path from the folder column and the file name. For example,
                // "C:\o\runA" and "runA.LOG" give "C:\o\runA\runA.LOG".
                path = item.SubItems[LW_PATH_COLUMN_INDEX].Text + "\\" + item.SubItems[0].Text;
                FileInfo FI = new FileInfo(path);
                extension = FI.Extension;
                // The test is case-sensitive: only ".msqc" and ".LOG" open in notepad. Anything
                // else, including ".csv" or ".MSQC", goes to Process.Start and opens with the
                // default program.
                if (extension == ".msqc" || extension == ".LOG")
                {
                    shellArgs = QuoteArgument(path);
                    try
                    {
                        // RunWorkerAsync throws while a notepad window from an earlier activation
                        // keeps the worker busy. With several items selected, the second notepad
                        // file lands here as well.
                        backgroundWorker_Notepad.RunWorkerAsync();
                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show("You alredy have a report opened for viewing\n" +
                            "Please close the currently opened report before viewing a different one.",
                            "PELSALIO MSQC Pipeline Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    Process.Start(path);
                }
            }
        }

        private void listView_Logs_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Descending)
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // Perform the sort with these new sort options.
            listView_Logs.Sort();
        }

        private void toolStripMenuItem_Help_Click(object sender, EventArgs e)
        {
            // The relative name resolves against the current directory, which is the scripts
            // folder. That is why the message names parentDir\scripts.
            if (File.Exists(@"PELSALIO_MSQC_Pipeline_help.html"))
            {
                Process.Start(@"PELSALIO_MSQC_Pipeline_help.html");
            }
            else
            {
                MessageBox.Show("Error!\nUnable to access help file " + parentDir +
                    "\\scripts\\PELSALIO_MSQC_Pipeline_help.html.", "PELSALIO MSQC Pipeline Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void listView_logDirs_MouseClick(object sender, MouseEventArgs e)
        {
            ListView.SelectedListViewItemCollection collection = listView_logDirs.SelectedItems;
            foreach (ListViewItem item in collection)
            {
                // Joins the parent column with the folder name to rebuild the recorded output
                // folder. For example, "runA" under "C:\qc\out_dirs" gives "C:\qc\out_dirs\runA".
                currLogDir = item.SubItems[LW_PATH_COLUMN_INDEX].Text + "\\" + item.SubItems[0].Text;
                PopulateLogList(currLogDir);
            }
        }

        private void listView_logDirs_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == rvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (rvwColumnSorter.Order == SortOrder.Descending)
                {
                    rvwColumnSorter.Order = SortOrder.Ascending;
                }
                else
                {
                    rvwColumnSorter.Order = SortOrder.Descending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                rvwColumnSorter.SortColumn = e.Column;
                rvwColumnSorter.Order = SortOrder.Ascending;
            }
            // Perform the sort with these new sort options.
            listView_logDirs.Sort();
        }

        private void comboBox_OutputFilter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Lists the current run folder again with the new filter. Before any run is clicked,
            // currLogDir is empty and nothing is listed.
            PopulateLogList(currLogDir);
        }
        #endregion

        #region LibraryHelp

        /// <summary>
        /// LinkData is the address that Form1_Load attaches to the whole label text. A value
        /// starting with "ftp" is passed to Process.Start, which opens it with the registered
        /// handler.
        /// </summary>
        private void linkLabel_FTP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Determine which link was clicked within the LinkLabel.
            this.linkLabel_FTP.Links[linkLabel_FTP.Links.IndexOf(e.Link)].Visited = true;

            // Displays the appropriate link based on the value of the 
            // LinkData property of the Link object.
            string target = e.Link.LinkData as string;

            // If the value looks like a URL
            if (null != target && target.StartsWith("ftp"))

                // Open the link in a browser
                Process.Start(target);
            // Otherwise, display a message indicating the link clicked.
            else
                MessageBox.Show("Item clicked: {0}", target);
        }

        #endregion

        #region Form Functions

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds toolTip1, which the designer created with this.components, so
            // disposing it also releases the tooltip. base.Dispose sits in finally so it runs even
            // if components.Dispose throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Attaches hover help to the settings and report controls. It is called once from
        /// Form1_Load.
        /// </summary>
        private void SetToolTips()
        {
            toolTip1.SetToolTip(textBox_InDirs, "Input directories containing Thermo .RAW files or previously generated MGF+MS1 files.");
            toolTip1.SetToolTip(textBox_OutDir, "Directory where output files will be written.");
            toolTip1.SetToolTip(label_OutputFileName, "Final report file containing all of the calculated metrics for all runs and series.");
            toolTip1.SetToolTip(listBox_Libraries, "Search library to use.  Must be appropriate for the sample being analyzed.\n" +
                "Multiple libraries can be selected ONLY with MSPepSearch");
            toolTip1.SetToolTip(radioButton_OMSSA, "Use OMSSA as the search engine.");
            toolTip1.SetToolTip(radioButton_MSPepSearch, "Use PELSALIO MSPepSearch as the search engine.");
            toolTip1.SetToolTip(radioButton_SpectraST, "Use SpectraST as the search engine.");
            toolTip1.SetToolTip(groupBox_SortBy, "How to order the runs as columns in the final report file.");
            toolTip1.SetToolTip(groupBox_Mode, "If \"full\" is specified, additional peptide and protein-level analysis will be performed.");
            toolTip1.SetToolTip(textBox_Fasta, "Path to an alternate/custom fasta file.  Use only in 'full' mode AND when searching multiple libraries with MSPepSearch.");
            toolTip1.SetToolTip(checkBox_OverwriteAll, "Re-process all RAW files.  Consequently, all current output files will be overwritten.");
            toolTip1.SetToolTip(checkBox_OverwriteSearches, "Re-search data files.  Only TSV or pepXML will be overwritten.");
            toolTip1.SetToolTip(checkBox_NoPeptide, "Use if non-peptide spectra (e.g. metabolites) are being processed.  A spectral library search engine must be specified.");
            toolTip1.SetToolTip(checkBox_MCPSummary, "Generate a simple CSV report sorted by the metric codes used in the MCP publication (Doe et al, PubMed 19837981).");
            toolTip1.SetToolTip(checkBox_ProMS, "Process MS spectra using ProMS, a PELSALIO-developed MS1 data analysis program.  Calculations from ProMS will be used instead of those from ReAdW4Mascot2.");
            toolTip1.SetToolTip(checkBox_LogFile, "Generate a log file for this run.");
            toolTip1.SetToolTip(textBox_IniTag, "Use instruction in a section of the ms.ini file.  This is an advanced option requiring manual editing of the ms.ini file.");
            toolTip1.SetToolTip(listView_logDirs, "List of runs.\nClick on a run name to view the output files generated during run.");
            toolTip1.SetToolTip(listView_Logs, "Double-click on a file to open it.");
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The order of steps matters: the directory change must come before the relative
            // logPaths file is checked, and the worker handlers are attached last, before any run
            // can start.
            DirectoryInfo dirInfo = null;
            SetToolTips();
            linkLabel_FTP.Links.Add(0, linkLabel_FTP.Text.Length,
                "ftp://downloads.example/download/peptide_library/software/current_releases/MSQC_Pipeline/libs/");
            workingDir = Directory.GetCurrentDirectory();
            // Moves into the "scripts" folder under the startup folder. SetCurrentDirectory throws
            // if that folder does not exist.
            Directory.SetCurrentDirectory(workingDir + "\\scripts");
            // Read back so workingDir holds the full path of the scripts folder.
            workingDir = Directory.GetCurrentDirectory();
            dirInfo = new DirectoryInfo(workingDir);
            // The parent of scripts is the startup folder. The raw, libs and out_dirs lookups all
            // hang off it.
            parentDir = dirInfo.Parent.FullName;
            wrapper = "perl \"" + workingDir + "\\run_NISTMSQC_pipeline.pl\"";
            // In the designer, MSPepSearch is checked before its CheckedChanged handler is
            // attached, so the handler never fired. The list is filled here instead.
            PopulateLibListBox();
            // The combo box is sorted, so index 0 is "All Report Files (*.MSQC; *.LOG; *.CSV)".
            comboBox_OutputFilter.SelectedIndex = 0;
            if (!File.Exists(logPaths))
            {
                // The record file is created empty on first start, so PopulateRunsList reads no
                // lines.
                if (CreateLogPathsFile())
                {
                    PopulateRunsList();
                }
                else
                {
                    MessageBox.Show("Error!\nUnable to access file paths for logs of the runs.\n" +
                        "The program will terminate.", "PELSALIO MSQC Pipeline Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Application.Exit();
                }
            }
            else
            {
                PopulateRunsList();
            }
            // The handlers are attached here, not in the designer. Neither worker may be started
            // before Load has run.
            InitializeBackgoundWorker();
            InitializeNotePadWorker();
        }

        #endregion

        #region Library methods

        private void radioButton_MSPepSearch_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button that loses the check and for the one that
            // gains it. This guard acts only for the newly chosen engine. Clearing the items also
            // drops every selection before the list is filled again.
            if (radioButton_MSPepSearch.Checked == true)
            {
                // Allow library multiselection
                listBox_Libraries.Items.Clear();
                // Several libraries can be ticked at once here, and the single-choice engines
                // switch back to one.
                listBox_Libraries.SelectionMode = SelectionMode.MultiSimple;
                PopulateLibListBox();
            }
        }

        private void radioButton_OMSSA_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_OMSSA.Checked == true)
            {
                // Allow only single selection
                listBox_Libraries.Items.Clear();
                listBox_Libraries.SelectionMode = SelectionMode.One;
                PopulateLibListBox();
            }
        }

        private void radioButton_SpectraST_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SpectraST.Checked == true)
            {
                // Allow only single selection
                listBox_Libraries.Items.Clear();
                listBox_Libraries.SelectionMode = SelectionMode.One;
                PopulateLibListBox();
            }
        }

        #endregion

        #region Global Functions

        /// <summary>
        /// The code is cast to a char. Callers pass 10 for '\n' and '|' for the record separator.
        /// The sbyte type limits codes to 0 through 127.
        /// </summary>
        private string[] MySplit(string MyString, sbyte SplitChar)
        {
            char[] charArray;
            string[] Achar = null;
            charArray = new Char[1];
            charArray[0] = (Char)SplitChar;
            Achar = MyString.Split(charArray);
            return Achar;
        }

        /// <summary>
        /// Every element is followed by JoinChar, including the last one. For example, ["a","b"]
        /// with " " gives "a b " with a trailing space, and an empty array gives "".
        /// </summary>
        private string MyJoin(string[] MyArray, string JoinChar)
        {
            int index;
            string returnStr = "";
            for (index = 0; index < MyArray.Length; index++)
            {
                returnStr += (MyArray[index] + JoinChar);
            }
            return returnStr;
        }

        #endregion

        #region NotepadWorker
        private void InitializeNotePadWorker()
        {
            // Set up the notepad worker
            backgroundWorker_Notepad.DoWork += new DoWorkEventHandler(NotepadWorker_DoWork);
            backgroundWorker_Notepad.RunWorkerCompleted += new RunWorkerCompletedEventHandler(NotepadWorker_RunWorkerCompleted);
        }

        private void NotepadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker notepadworker = sender as BackgroundWorker;
            // The path comes from shellArgs, which was set before RunWorkerAsync.
            e.Result = this.NotepadExec(shellArgs, notepadworker, e);
        }

        private void NotepadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // NotepadExec catches exceptions inside its own try, so only failures outside that
            // block reach e.Error.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                MessageBox.Show("Notepad Cancelled");
            }
        }

        #endregion

        #region BackGroundWorker Information

        private void InitializeBackgoundWorker()
        {
            // Connects DoWork, completion and progress for the pipeline run. Progress is reported
            // by ExecuteShellCommand.
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.ProgressChanged +=
                new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The result is the 0 returned by ExecuteShellCommand. Pipeline failures show in the
            // error pane, not here.
            e.Result = this.ExecuteShellCommand(arguments, worker, e);
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Receives the values 60 and 90 from ExecuteShellCommand on the UI thread. The bar
            // stays in Marquee style until the run completes.
            this.progressBar.Value = e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The Error and Cancelled branches leave the Marquee bar, the wait cursor and the
            // disabled Run button as they are.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                label_Progress.Text = "Cancelled";
            }
            else
            {
                label_Progress.Text = "Done";
                progressBar.Value = 100;
                progressBar.Style = ProgressBarStyle.Blocks;
                Cursor.Current = Cursors.Default;
                // Reads the record file back so the new output folder is listed, and clears the
                // file list because no run is selected.
                PopulateRunsList();
                listView_Logs.Items.Clear();
                button_Run.Enabled = true;
            }
        }
        #endregion

        #region OtherFunctions

        /// <summary>
        /// create the hidden file that keeps the paths of the run logs
        /// </summary>
        private bool CreateLogPathsFile()
        {
            // FileMode.CreateNew throws if the file exists. Form1_Load calls this only when it
            // does not. On failure the method shows the message and returns false, and Form1_Load
            // then exits.
            StreamWriter sw = null;
            try
            {
                FileStream fs = new FileStream(logPaths, FileMode.CreateNew, FileAccess.Write);
                sw = new StreamWriter(fs);
                // The file is marked hidden while its stream is still open.
                File.SetAttributes(logPaths, File.GetAttributes(logPaths) | FileAttributes.Hidden);
                // Closing the writer also closes the underlying stream.
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, " PELSALIO MSQC Pipeline Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// writes the recorded runs, one "output folder|its parent" line each, into the hidden file
        /// </summary>
        private void UpdateLogPathsFile()
        {
            try
            {
                // FileMode.Create refuses a hidden file on Windows, so the file is opened and
                // emptied instead.
                FileStream fs = new FileStream(logPaths, FileMode.OpenOrCreate, FileAccess.Write);
                // Truncating keeps a shorter new content from leaving old bytes at the end of the
                // file.
                fs.SetLength(0);
                // Disposing the writer flushes it and closes the stream.
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    foreach (KeyValuePair<string, string> run in logPathsList)
                    {
                        // For example, "C:\qc\out_dirs\runA|C:\qc\out_dirs".
                        sw.WriteLine(run.Key + "|" + run.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, " PELSALIO MSQC Pipeline Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// reads the recorded runs back and lists each run folder that exists
        /// </summary>
        private void PopulateRunsList()
        {
            string[] parts;
            DirectoryInfo runDir;
            // Both the dictionary and the list are rebuilt from the file, so the file is the
            // source of truth after each call.
            logPathsList.Clear();
            listView_logDirs.Items.Clear();
            // A line without '|' makes parts[1] throw. Nothing in this method catches that.
            foreach (string line in File.ReadAllLines(logPaths))
            {
                parts = MySplit(line, (sbyte)'|');
                // Indexer assignment lets a later duplicate line replace an earlier one instead of
                // throwing.
                logPathsList[parts[0]] = parts[1];
                // A run whose folder the pipeline has not created (yet) stays recorded but unlisted.
                runDir = new DirectoryInfo(parts[0]);
                if (runDir.Exists)
                {
                    // The columns are name, date and parent folder. listView_logDirs_MouseClick
                    // joins column 2 with column 0 to get the folder back.
                    listView_logDirs.Items.Add(new ListViewItem(new string[] {
                        runDir.Name, runDir.LastWriteTime.ToString(), parts[1] }));
                }
            }
        }

        /// <summary>
        /// lists the files of a run folder that the output filter allows
        /// </summary>
        private void PopulateLogList(string logDir)
        {
            // The filter is read from the combo box's current text.
            string filter = comboBox_OutputFilter.Text;
            string[] patterns = null;
            listView_Logs.Items.Clear();
            // The patterns stand in the item text, e.g. "(*.MSQC; *.LOG; *.CSV)"; "Show All" has
            // none and lists every file.
            if (filter.IndexOf('(') >= 0)
            {
                // For example, "All Report Files (*.MSQC; *.LOG; *.CSV)" gives "*.MSQC", " *.LOG"
                // and " *.CSV". The spaces are trimmed when the patterns are compared.
                patterns = filter.Substring(filter.IndexOf('(') + 1).TrimEnd(')').Split(';');
            }
            // An unknown or empty folder leaves the cleared list empty.
            if (!Directory.Exists(logDir))
            {
                return;
            }
            foreach (FileInfo file in new DirectoryInfo(logDir).GetFiles())
            {
                // The comparison ignores case, so ".msqc" matches "*.MSQC". A file without an
                // extension only matches when there are no patterns, which is the "Show All" case.
                if (patterns == null || Array.Exists(patterns, pattern =>
                    string.Equals(pattern.Trim(), "*" + file.Extension, StringComparison.OrdinalIgnoreCase)))
                {
                    // The folder is stored as sub-item 2, which listView_Logs_ItemActivate reads
                    // to rebuild the path.
                    listView_Logs.Items.Add(new ListViewItem(new string[] {
                        file.Name, file.LastWriteTime.ToString(), logDir, ConvertBytes(file.Length) }));
                }
            }
        }

        /// <summary>
        /// converts a size in bytes to a text in kilobytes
        /// </summary>
        private string ConvertBytes(ValueType bytes)
        {
            double size;
            // For example, 1536 bytes gives 1.5 and is shown as "1.5 KB". Convert.ToString uses
            // the current culture's decimal separator.
            size = Convert.ToInt64(bytes) / 1024.0;
            // Rounded to two decimals. For example, 1000 bytes gives 0.9765625, which becomes 0.98
            // and is shown as "0.98 KB". Zero bytes gives "0 KB".
            size = Math.Round(size, 2);
            return Convert.ToString(size) + " KB";
        }

        #endregion
    }
}
