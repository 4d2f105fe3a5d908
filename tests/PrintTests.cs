/*
 * Tests the batch printer by capturing console output, where each printed page writes a heading
 * with its printer and job name. Each test writes a two-sheet workbook, runs a batch directly or
 * through the form, and then counts the headings.
 */
using FarPoint.Win.Spread;
using spread_win_richtextbox;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class PrintTests
{
    private readonly StringWriter output = new StringWriter();

    // 1.xml: a first sheet that must not print, and a second of the given rows.
    private void WriteSheet(int rows)
    {
        // Redirecting the console collects every printed page into this test's writer.
        Console.SetOut(output);
        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "1.xml", "<spread><sheet><row><cell>记录</cell></row></sheet><sheet>"
            + string.Concat(Enumerable.Range(1, rows).Select(i => "<row><cell>证书" + i + "</cell></row>")) + "</sheet></spread>");
    }

    private string[] Pages(int group)
    {
        // Group 1 yields printer names and group 2 yields job names, one per printed page.
        return Regex.Matches(output.ToString(), "printer: (.*), job: (.*), page").Cast<Match>().Select(m => m.Groups[group].Value).ToArray();
    }

    [Fact]
    public void ThreadMethodPrintsHundredCertificatesFromSheetOne()
    {
        WriteSheet(3);
        Form1 form = new Form1();
        form.Show();
        form.Controls.OfType<Button>().First(b => b.Text == "批量打印").PerformClick();
        // Polls for up to a minute until 100 job headings arrive. The extra sleep lets any surplus
        // page appear before the exact match.
        for (int i = 0; i < 600 && Pages(2).Length < 100; i++) Thread.Sleep(100);
        Thread.Sleep(300);
        Assert.Equal(Enumerable.Range(1, 100).Select(i => i.ToString()), Pages(2));
        Assert.Equal(100, Regex.Matches(output.ToString(), "证书3").Count);
    }

    /// <summary>
    /// Forty rows make 2 pages, since (40 + 19) / 20 = 2. Forty-one rows make 3 pages, which should
    /// select the multi-page printer.
    /// </summary>
    [Theory]
    [InlineData(2 * FpSpread.RowsPerPage, 2, "检定证书")]
    [InlineData(2 * FpSpread.RowsPerPage + 1, 3, "检定证书多页")]
    public void OpenSpreadNewPrintsHundredCopiesToThePrinterForThePageCount(int rows, int pages, string printer)
    {
        WriteSheet(rows);
        new FormCertifPrintBatchBack1().OpenSpreadNew();
        Assert.Equal(100 * pages, Pages(1).Length);
        Assert.All(Pages(1), name => Assert.Equal(printer, name));
    }

    [Fact]
    public void SuspendHoldsAndStopEndsTheBatch()
    {
        WriteSheet(3);
        FormCertifPrintBatchBack1 batch = new FormCertifPrintBatchBack1 { Suspend = true };
        Thread thread = new Thread(batch.OpenSpreadNew);
        thread.Start();
        Thread.Sleep(300);
        Assert.Empty(Pages(1));
        batch.Suspend = false;
        thread.Join();
        Assert.Equal(100, Pages(1).Length);

        batch = new FormCertifPrintBatchBack1 { Suspend = true };
        thread = new Thread(batch.OpenSpreadNew);
        thread.Start();
        new Thread(batch.ThreadMethod) { IsBackground = true }.Start();
        Thread.Sleep(300);
        // Stop is set before Suspend is released, so both threads must end without printing. The
        // 100 pages counted are the first run's.
        batch.Stop = true;
        batch.Suspend = false;
        thread.Join();
        Thread.Sleep(300);
        Assert.Equal(100, Pages(1).Length);
    }
}
