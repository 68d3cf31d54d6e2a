/*
 * Drives Form1 through FormHost, each test in a fresh install folder. Start-up lists the libraries
 * and creates the paths file, and a recorded run is listed again after a restart. The log list
 * filters and sorts, the engine choice sets how libraries are selected, and Help and Close raise
 * message boxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class Form1Tests
{
    private readonly FormHost host = new FormHost();

    /// <summary>
    /// Returns item texts in display order, so asserts see the current sort.
    /// </summary>
    private string[] Names(string listView)
    {
        return host.Get<ListView>(listView).Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
    }

    /// <summary>
    /// Each file holds its own name as text, so its size in bytes equals the name's length.
    /// </summary>
    private string RunFolder(string name, params string[] files)
    {
        string folder = Path.Combine(host.Install, "out_dirs", name);
        Directory.CreateDirectory(folder);
        foreach (string file in files)
        {
            File.WriteAllText(Path.Combine(folder, file), file);
        }
        return folder;
    }

    [Fact]
    public void StartListsTheLibrariesAndCreatesThePathsFile()
    {
        host.Run(() =>
        {
            // Sorted first, so only the set of library names is checked, not the order the form
            // lists them in.
            Assert.Equal(new[] { "human", "yeast" }, host.Get<ListBox>("listBox_Libraries").Items.Cast<string>().OrderBy(name => name));
            Assert.True(File.Exists(Path.Combine(host.Install, "scripts", "logPaths.txt")));
            Assert.StartsWith("ftp://", (string)host.Get<LinkLabel>("linkLabel_FTP").Links[0].LinkData);
        });
    }

    [Fact]
    public void RecordedRunIsListedAfterARestartWithItsFilesUnderTheFilter()
    {
        // notes.txt is there to be hidden by the default filter; pending is never created on disk.
        string run = RunFolder("runA", "runA_report.msqc", "runA.log", "runA_mcp_summary.csv", "notes.txt");
        string pending = Path.Combine(host.Install, "out_dirs", "not_yet_written");
        // This first Run only records the two folders and writes the paths file; Run disposes the
        // form, so the second Run reads that file at a fresh start.
        host.Run(() =>
        {
            Dictionary<string, string> logPathsList = host.Get<Dictionary<string, string>>("logPathsList");
            logPathsList.Add(run, Path.GetDirectoryName(run));
            logPathsList.Add(pending, Path.GetDirectoryName(pending));
            host.Call("UpdateLogPathsFile");
        });
        host.Run(() =>
        {
            host.Get<TabControl>("tabControl_Main").SelectedIndex = 2;
            ListView runs = host.Get<ListView>("listView_logDirs");
            // Both folders were recorded, yet only runA is listed while logPathsList still counts
            // 2: the folder that does not exist is left off the list but not dropped.
            Assert.Equal(new[] { "runA" }, Names("listView_logDirs"));
            // Sub-item 2 is expected to be the run's parent folder, the value stored for it in
            // logPathsList.
            Assert.Equal(Path.GetDirectoryName(run), runs.Items[0].SubItems[2].Text);
            Assert.Equal(2, host.Get<Dictionary<string, string>>("logPathsList").Count);

            runs.Items[0].Selected = true;
            // The handler gets null arguments, so it has to find the run from the list view's
            // selection.
            host.Call("listView_logDirs_MouseClick", null, null);
            // Under the default filter notes.txt is left out; order is ignored by sorting first.
            Assert.Equal(new[] { "runA.log", "runA_mcp_summary.csv", "runA_report.msqc" }, Names("listView_Logs").OrderBy(name => name));
            ListViewItem report = host.Get<ListView>("listView_Logs").Items.Cast<ListViewItem>().First(item => item.Text == "runA_report.msqc");
            // Sub-item 2 holds the file's folder; joined with a backslash it must still open the
            // same file.
            Assert.Equal(File.ReadAllText(Path.Combine(run, report.Text)), File.ReadAllText(report.SubItems[2].Text + "\\" + report.Text));
            // The file holds its 16-character name, 16 bytes, which is expected to show as 0.02
            // KB.
            Assert.Equal("0.02 KB", report.SubItems[3].Text);

            ComboBox filter = host.Get<ComboBox>("comboBox_OutputFilter");
            filter.SelectedItem = "Show All";
            // Setting SelectedItem from code raises no SelectionChangeCommitted, so the handler is
            // called by hand; Show All then lists all 4 files.
            host.Call("comboBox_OutputFilter_SelectionChangeCommitted", filter, EventArgs.Empty);
            Assert.Equal(4, Names("listView_Logs").Length);
        });
    }

    [Fact]
    public void ColumnClickSortsAndASecondClickReverses()
    {
        string run = RunFolder("runB", "b.LOG", "a.LOG", "c.LOG");
        host.Run(() =>
        {
            host.Get<TabControl>("tabControl_Main").SelectedIndex = 2;
            // The run folder is loaded directly, with no run list involved.
            host.Call("PopulateLogList", run);
            // A first click on column 0, the sorter's start column, sorts descending, so the
            // name column is reached from another one.
            host.Call("listView_Logs_ColumnClick", null, new ColumnClickEventArgs(1));
            host.Call("listView_Logs_ColumnClick", null, new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "a.LOG", "b.LOG", "c.LOG" }, Names("listView_Logs"));
            // A second click on the same column reverses the order.
            host.Call("listView_Logs_ColumnClick", null, new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "c.LOG", "b.LOG", "a.LOG" }, Names("listView_Logs"));
        });
    }

    [Fact]
    public void EnginesSwitchTheLibrariesBetweenSeveralAndOneSelection()
    {
        host.Run(() =>
        {
            ListBox libraries = host.Get<ListBox>("listBox_Libraries");
            // OMSSA and SpectraST allow one library and MSPepSearch several; the count staying at
            // 2 shows switching engines keeps the same library items.
            host.Get<RadioButton>("radioButton_OMSSA").Checked = true;
            Assert.Equal(SelectionMode.One, libraries.SelectionMode);
            Assert.Equal(2, libraries.Items.Count);
            host.Get<RadioButton>("radioButton_MSPepSearch").Checked = true;
            Assert.Equal(SelectionMode.MultiSimple, libraries.SelectionMode);
            host.Get<RadioButton>("radioButton_SpectraST").Checked = true;
            Assert.Equal(SelectionMode.One, libraries.SelectionMode);
            Assert.Equal(2, libraries.Items.Count);
        });
    }

    [Fact]
    public void HelpSaysWhenThePageIsMissingAndCloseAsksFirst()
    {
        // With the help page removed, Help is expected to show exactly one error box.
        File.Delete(Path.Combine(host.Install, "scripts", "PELSALIO_MSQC_Pipeline_help.html"));
        host.Run(() =>
        {
            Assert.Equal("PELSALIO MSQC Pipeline Error;", host.Captions(() => host.Call("toolStripMenuItem_Help_Click", null, EventArgs.Empty)));
            // Closing the exit prompt without a yes must leave the form open, which the next
            // assert checks.
            Assert.Equal("Application Exit;", host.Captions(() => host.Call("toolStripMenuItem_Close_Click", null, EventArgs.Empty)));
            Assert.True(host.Form.Visible);
        });
    }
}
