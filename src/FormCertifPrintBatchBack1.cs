/*
 * Prints sheet 1 of the workbook "1.xml" in the application's base directory up to 100 times, in
 * one of two ways. ThreadMethod calls OpenSpread once per copy, loading a fresh Form1 each time
 * and naming the job after the loop counter, then shows the elapsed seconds. OpenSpreadNew loads
 * and configures one FpSpread, prints it repeatedly, then disposes it. Both loops check the shared
 * Suspend and Stop flags on every pass, so another thread can pause or end a run.
 */
using FarPoint.Win.Spread;
using System;
using System.Windows.Forms;

namespace spread_win_richtextbox
{
    public class FormCertifPrintBatchBack1
    {
        /// <summary>
        /// Volatile so each pass sees a write made on another thread; while true, the loop spins
        /// without printing.
        /// </summary>
        public volatile bool Suspend = false;
        /// <summary>
        /// On Stop, ThreadMethod leaves its loop but still reports the time, while OpenSpreadNew
        /// disposes the spread and returns.
        /// </summary>
        public volatile bool Stop = false;
        public void ThreadMethod()
        {
            TimeSpan ts0 = new TimeSpan(DateTime.Now.Ticks);
            for (int i = 1 ; i <= 100; i++)
            {
                while (Suspend) ;//暂定线程
                if (Stop) break;//中止线程
                OpenSpread(i.ToString());
            }
            TimeSpan ts1 = new TimeSpan(DateTime.Now.Ticks);
            // Duration drops the sign of start minus end, e.g. 10 s − 25 s = −15 s, shown as 15.
            TimeSpan ts = ts0.Subtract(ts1).Duration();
            MessageBox.Show("用时：" + ts.TotalSeconds.ToString() + "秒");
        }

        private void OpenSpread(string JobName)
        {
                Form1 frmRecdCertif = new Form1();
                frmRecdCertif.fpSpread1.Open(AppDomain.CurrentDomain.BaseDirectory + "1.xml");
            string DocName = "检定证书";
                // More than 2 printed pages, i.e. 3 or more, appends the suffix to DocName.
                if (frmRecdCertif.fpSpread1.GetPrintPageCount(1) > 2)
                    DocName += "多页";
                frmRecdCertif.fpSpread1.Sheets[1].PrintInfo.ShowBorder = false;
                frmRecdCertif.fpSpread1.Sheets[1].PrintInfo.ShowGrid = false;
                frmRecdCertif.fpSpread1.Sheets[1].PrintInfo.ShowRowHeaders = false;
                frmRecdCertif.fpSpread1.Sheets[1].PrintInfo.ShowColumnHeaders = false;
                frmRecdCertif.fpSpread1.Sheets[1].PrintInfo.Centering = Centering.Horizontal;
                frmRecdCertif.fpSpread1.Sheets[1].PrintInfo.ShowPrintDialog = false;
                frmRecdCertif.fpSpread1.Sheets[1].PrintInfo.ShowColor = false;
                frmRecdCertif.fpSpread1.Sheets[1].PrintInfo.Preview = false;
            // The job name is the loop counter, "1" through "100".
            frmRecdCertif.fpSpread1.Sheets[1].PrintInfo.JobName = JobName;
                frmRecdCertif.CreateHandleInternal();
                // Control.Invoke needs a window handle, so the handles are created before the
                // print call.
                frmRecdCertif.fpSpread1.CreateControl();
                frmRecdCertif.fpSpread1.Invoke(new Action(() => { frmRecdCertif.fpSpread1.PrintSheet(1, false); }));
                frmRecdCertif.Close();
        }

        public void OpenSpreadNew()
        {
            string jobName = "";
            FpSpread fpSpread = new FpSpread();
            fpSpread.Open(AppDomain.CurrentDomain.BaseDirectory + "1.xml");
            string DocName = "检定证书";
            if (fpSpread.GetPrintPageCount(1) > 2)
                DocName += "多页";
            fpSpread.Sheets[1].PrintInfo.ShowBorder = false;
            fpSpread.Sheets[1].PrintInfo.ShowGrid = false;
            fpSpread.Sheets[1].PrintInfo.ShowRowHeaders = false;
            fpSpread.Sheets[1].PrintInfo.ShowColumnHeaders = false;
            fpSpread.Sheets[1].PrintInfo.Centering = Centering.Horizontal;
            fpSpread.Sheets[1].PrintInfo.ShowPrintDialog = false;
            fpSpread.Sheets[1].PrintInfo.ShowColor = false;
            fpSpread.Sheets[1].PrintInfo.Preview = false;
            fpSpread.Sheets[1].PrintInfo.JobName = jobName;
            // The printer name is set to the DocName text.
            fpSpread.Sheets[1].PrintInfo.Printer = DocName;
            for (int i = 1; i <= 100; i++)
            {
                while (Suspend) ;//暂定线程
                // Disposing here lets an early exit release the spread just as the normal end
                // does.
                if (Stop) { fpSpread.Dispose(); return; }//中止线程
                fpSpread.PrintSheet(1, false);
            }
            fpSpread.Dispose();
        }
    }
}
