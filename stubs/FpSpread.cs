// Stand-in for the FarPoint Spread control, which no registry serves, with the members the program calls.
// Open reads <spread><sheet><row><cell>text</cell></row></sheet></spread>; a page holds RowsPerPage rows.
// The printer is a stand-in: PrintSheet writes each page to standard output under a heading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FarPoint.Win.Spread
{
    public enum Centering { Horizontal }

    public class PrintInfo
    {
        public bool ShowBorder, ShowGrid, ShowRowHeaders, ShowColumnHeaders, ShowPrintDialog, ShowColor, Preview;
        public Centering Centering;
        public string JobName, Printer;
    }

    public class SheetView
    {
        public PrintInfo PrintInfo = new PrintInfo();
        public List<string[]> Rows;
    }

    public class FpSpread : Control
    {
        public const int RowsPerPage = 20;
        public List<SheetView> Sheets;

        public void Open(string fileName)
        {
            Sheets = XDocument.Load(fileName).Root.Elements("sheet").Select(sheet => new SheetView
            {
                Rows = sheet.Elements("row").Select(row => row.Elements("cell").Select(cell => cell.Value).ToArray()).ToList()
            }).ToList();
        }

        public int GetPrintPageCount(int sheet)
        {
            return (Sheets[sheet].Rows.Count + RowsPerPage - 1) / RowsPerPage;
        }

        // The flag is not used: this printer has no dialog.
        public void PrintSheet(int sheet, bool flag)
        {
            PrintInfo info = Sheets[sheet].PrintInfo;
            for (int page = 0; page < GetPrintPageCount(sheet); page++)
            {
                Console.WriteLine("printer: " + info.Printer + ", job: " + info.JobName + ", page: " + (page + 1));
                foreach (string[] row in Sheets[sheet].Rows.Skip(page * RowsPerPage).Take(RowsPerPage))
                    Console.WriteLine(string.Join("\t", row));
            }
        }
    }
}
