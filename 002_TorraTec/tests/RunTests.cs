using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class RunTests
{
    private readonly FormHost host = new FormHost();

    /// <summary>
    /// Fills the four fields Run needs; the summary name comes from the output folder, so runC
    /// gives runC_report.msqc.
    /// </summary>
    private void Fill(string inDirs, string outDir, string library)
    {
        host.Get<TextBox>("textBox_InDirs").Text = inDirs;
        host.Get<TextBox>("textBox_OutDir").Text = outDir;
        host.Get<TextBox>("textBox_SummaryFile").Text = Path.GetFileName(outDir) + "_report.msqc";
        host.Get<ListBox>("listBox_Libraries").SelectedItem = library;
    }

    [Fact]
    public void RunStreamsThePipelineOutputAndListsTheNewRun()
    {
        string raw = Path.Combine(host.Install, "raw");
        string second = Path.Combine(raw, "second_run");
        Directory.CreateDirectory(second);
        File.WriteAllText(Path.Combine(second, "sample_03.RAW"), "scan 3");
        // missing_run is never created, so the run must report it on standard error and still
        // process the other folders.
        string missing = Path.Combine(raw, "missing_run");
        string outDir = Path.Combine(host.Install, "out_dirs", "runC");
        host.Run(() =>
        {
            // Input folders are joined as the Open button joins them.
            Fill(Path.Combine(raw, "sample_run") + "\r\n" + second + "\r\n" + missing, outDir, "human");
            // Checking MCP summary is what makes runC_mcp_summary.csv expected below.
            host.Get<CheckBox>("checkBox_MCPSummary").Checked = true;
            host.RunPipeline();

            // The CRLF joining the input folders must not reach the argument string.
            Assert.DoesNotContain("\r", host.Get<string>("arguments"));
            string output = host.Get<RichTextBox>("richTextBox_StdOut").Text;
            // sample_run comes with the copied install folder and second_run was made above; each
            // must have its file processed.
            Assert.Contains("Processing " + raw + "/sample_run/sample_02.RAW", output);
            Assert.Contains("Processing " + second + "/sample_03.RAW", output);
            Assert.Contains("Input directory " + missing + " does not exist", host.Get<RichTextBox>("richTextBox_StdErr").Text);
            Assert.Contains("sample_03.RAW", File.ReadAllText(Path.Combine(outDir, "runC_report.msqc")));
            Assert.True(File.Exists(Path.Combine(outDir, "runC.LOG")));
            Assert.True(File.Exists(Path.Combine(outDir, "runC_mcp_summary.csv")));
            // The finished run is added to the run list in the same session, with no restart.
            Assert.Equal(new[] { "runC" }, host.Get<ListView>("listView_logDirs").Items.Cast<ListViewItem>().Select(item => item.Text));
        });
    }

    [Fact]
    public void ErrorsBeyondWhatAPipeHoldsDoNotStallTheRun()
    {
        // Each missing folder puts a line on standard error; together more than a pipe holds.
        string[] missing = Enumerable.Range(0, 500).Select(i => Path.Combine(host.Install, "raw", new string('m', 100) + i)).ToArray();
        host.Run(() =>
        {
            // RunPipeline fails unless Done shows within 60 seconds, so a stalled read of standard
            // error fails the test; finding the last folder's line shows every error line was
            // read.
            Fill(string.Join("\r\n", missing), Path.Combine(host.Install, "out_dirs", "runG"), "human");
            host.RunPipeline();
            Assert.Contains("Input directory " + missing[499] + " does not exist", host.Get<RichTextBox>("richTextBox_StdErr").Text);
        });
    }

    [Fact]
    public void CommandLineCarriesTheCheckedOptionsInstrumentAndEngine()
    {
        string outDir = Path.Combine(host.Install, "out_dirs", "runD");
        string fasta = Path.Combine(host.Install, "libs", "custom.fasta");
        host.Run(() =>
        {
            // SpectraST is chosen before Fill so that yeast is selected under the one-library mode
            // that engine sets.
            host.Get<RadioButton>("radioButton_SpectraST").Checked = true;
            Fill(Path.Combine(host.Install, "raw", "sample_run"), outDir, "yeast");
            host.Get<RadioButton>("radioButton_ORBI_HCD").Checked = true;
            host.Get<RadioButton>("radioButton_Name").Checked = true;
            foreach (string box in new[] { "OverwriteAll", "OverwriteSearches", "NoPeptide", "MCPSummary", "ProMS", "LogFile", "Verbose" })
            {
                host.Get<CheckBox>("checkBox_" + box).Checked = true;
            }
            // The fasta path and the other text values are expected in quotes on the command line.
            host.Get<TextBox>("textBox_Fasta").Text = fasta;
            host.Get<TextBox>("textBox_IniTag").Text = "tag_a";
            host.Get<TextBox>("textBox_TargetFile").Text = "targets.txt";
            host.RunPipeline();

            string arguments = host.Get<string>("arguments");
            foreach (string option in new[] { "--library \"yeast\"", "--instrument_type ORBI_HCD", "--search_engine SpectraST",
                "--fasta \"" + fasta + "\"", "--sort_by name", "--overwrite_all", "--overwrite_searches", "--no_peptide",
                "--mcp_summary", "--pro_ms", "--log_file", "--verbose", "--mode full", "--ini_tag \"tag_a\"", "--target_file \"targets.txt\"" })
            {
                // Appending a space checks that each value ends where expected and that another
                // token follows every option.
                Assert.Contains(option + " ", arguments);
            }
            string report = File.ReadAllText(Path.Combine(outDir, "runD_report.msqc"));
            Assert.Contains("--instrument_type ORBI_HCD", report);
            Assert.Contains("--search_engine SpectraST", report);
            Assert.Contains("--target_file targets.txt", report);
        });
    }

    [Fact]
    public void ANonEmptyOutputFolderIsOverwrittenOnlyOnYes()
    {
        string outDir = Path.Combine(host.Install, "out_dirs", "runF");
        Directory.CreateDirectory(outDir);
        File.WriteAllText(Path.Combine(outDir, "earlier.LOG"), "earlier run");
        host.Run(() =>
        {
            Fill(Path.Combine(host.Install, "raw", "sample_run"), outDir, "human");
            // With earlier.LOG already in the folder, asking to overwrite raises an Application
            // Exit box; Captions closes it without a yes, so the box is expected unchecked and the
            // option left out.
            host.Get<CheckBox>("checkBox_OverwriteSearches").Checked = true;
            Assert.Equal("Application Exit;", host.Captions(host.RunPipeline));
            Assert.False(host.Get<CheckBox>("checkBox_OverwriteSearches").Checked);
            Assert.DoesNotContain("--overwrite_searches", host.Get<string>("arguments"));
        });
    }

    [Fact]
    public void RunNamesEachMissingFieldAndStartsNothing()
    {
        host.Run(() =>
        {
            // Each press is expected to show exactly one box naming the first field still empty,
            // in the order input, output, summary, library.
            Action run = () => host.Call("button_Run_Click", null, EventArgs.Empty);
            Assert.Equal("Input Directory;", host.Captions(run));
            host.Get<TextBox>("textBox_InDirs").Text = Path.Combine(host.Install, "raw", "sample_run");
            Assert.Equal("Output Directory;", host.Captions(run));
            host.Get<TextBox>("textBox_OutDir").Text = Path.Combine(host.Install, "out_dirs", "runE");
            Assert.Equal("Summary File;", host.Captions(run));
            host.Get<TextBox>("textBox_SummaryFile").Text = "runE_report.msqc";
            Assert.Equal("Library;", host.Captions(run));
            // With a box shown every time, no background work starts and logPaths.txt stays empty.
            Assert.False(host.Get<BackgroundWorker>("backgroundWorker1").IsBusy);
            Assert.Equal("", File.ReadAllText(Path.Combine(host.Install, "scripts", "logPaths.txt")));
        });
    }
}
