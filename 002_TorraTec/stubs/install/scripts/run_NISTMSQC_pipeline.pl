#!/usr/bin/perl
# Stand-in for the QC pipeline that the form runs. The real pipeline converts raw files and
# searches them with the chosen engine and libraries; this one reads the same options, goes
# through each input folder's files and writes the report (and, when asked, the log and the
# MCP summary) from what it found.
use strict;
use warnings;
use Getopt::Long;
use File::Basename;
use File::Path qw(make_path);

$| = 1;
my %opt = (in_dir => [], library => []);
GetOptions(\%opt, 'in_dir=s@', 'library=s@', 'out_dir=s', 'instrument_type=s', 'search_engine=s', 'fasta=s', 'sort_by=s',
    'overwrite_all', 'overwrite_searches', 'no_peptide', 'mcp_summary', 'pro_ms',
    'log_file', 'verbose', 'mode=s', 'ini_tag=s', 'target_file=s')
    or die "Unknown option\n";
die "--out_dir is required\n" unless $opt{out_dir};
my @in_dirs = @{delete $opt{in_dir}};
my @libraries = @{delete $opt{library}};

my @log;
sub say_line { my ($line) = @_; print "$line\n"; push @log, $line; }

my $engine = $opt{search_engine} || 'MSPepSearch';
say_line("Search engine $engine, libraries: " . join(', ', @libraries));
my @runs;
foreach my $dir (@in_dirs) {
    if (!-d $dir) {
        print STDERR "Input directory $dir does not exist\n";
        next;
    }
    opendir(my $dh, $dir) or die "Cannot read $dir: $!\n";
    foreach my $file (sort grep { -f "$dir/$_" } readdir($dh)) {
        push @runs, [$dir, $file, -s "$dir/$file"];
        say_line("Processing $dir/$file");
    }
    closedir($dh);
}
@runs = sort { $a->[1] cmp $b->[1] } @runs if ($opt{sort_by} || '') eq 'name';

make_path($opt{out_dir});
my $name = basename($opt{out_dir});
my $report = "$opt{out_dir}/${name}_report.msqc";
open(my $fh, '>', $report) or die "Cannot write $report: $!\n";
print $fh "Options:";
foreach my $key (sort keys %opt) { print $fh " --$key $opt{$key}"; }
print $fh "\nLibraries: " . join(', ', @libraries) . "\nFolder\tFile\tBytes\n";
print $fh join("\t", @$_) . "\n" foreach @runs;
close($fh);
say_line("Report written to $report");

if ($opt{mcp_summary}) {
    open(my $csv, '>', "$opt{out_dir}/${name}_mcp_summary.csv") or die "Cannot write summary: $!\n";
    print $csv "File,Bytes\n";
    print $csv "$_->[1],$_->[2]\n" foreach @runs;
    close($csv);
}
if ($opt{log_file}) {
    open(my $lf, '>', "$opt{out_dir}/${name}.LOG") or die "Cannot write log: $!\n";
    print $lf "$_\n" foreach @log;
    close($lf);
}
