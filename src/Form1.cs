/*
 * Shows four buttons over a spreadsheet. Each print button runs a new batch on a background
 * thread, and the pause and stop buttons flip flags on the batch started last.
 */
using FarPoint.Win.Spread;
using System;
using System.Threading;
using System.Windows.Forms;

namespace spread_win_richtextbox
{
    public class Form1 : Form
    {
        public FpSpread fpSpread1 = new FpSpread { Top = 30 };
        private FormCertifPrintBatchBack1 batch = new FormCertifPrintBatchBack1();

        public Form1()
        {
            Text = "检定证书";
            Width = 420;
            AddButton("批量打印", () => Start(b => b.ThreadMethod()));
            AddButton("批量打印（新）", () => Start(b => b.OpenSpreadNew()));
            AddButton("暂停/继续", () => batch.Suspend = !batch.Suspend);
            AddButton("中止", () => batch.Stop = true);
            Controls.Add(fpSpread1);
        }

        public void CreateHandleInternal()
        {
            CreateHandle();
        }

        private void AddButton(string text, Action click)
        {
            // The buttons land at Left 0, 100, 200 and 300, because each one is placed before it
            // is added.
            Button button = new Button { Text = text, Left = Controls.Count * 100, Width = 95 };
            button.Click += delegate { click(); };
            Controls.Add(button);
        }

        private void Start(Action<FormCertifPrintBatchBack1> job)
        {
            // The local keeps the thread on its own batch after a later click replaces the field.
            FormCertifPrintBatchBack1 started = batch = new FormCertifPrintBatchBack1();
            new Thread(() => job(started)) { IsBackground = true }.Start();
        }
    }
}
