using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using SOLRALOR.Q7.Base;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;

namespace SOLRALOR.Q7.ReportWinformsBase
{
    public partial class frmProvideReportDataWithProgress : frmBase
    {
        Task<object> task;
        long recordCount;
        volatile bool wantCancel;
        bool didHitLoadProgress;
        System.Threading.ManualResetEvent progressEvent;
        string progressPanelDescriptionOrg;

        public frmProvideReportDataWithProgress()
        {
            InitializeComponent();
        }

        private void frmProvideReportDataWithProgress_Load(object sender, EventArgs e)
        {
            // Keep the unformatted template, because Description is overwritten with the formatted
            // count from Shown onwards.
            progressPanelDescriptionOrg = progressPanel.Description;
        }

        private void frmProvideReportDataWithProgress_Shown(object sender, EventArgs e)
        {
            progressPanel.Description = String.Format(progressPanel.Description, recordCount);
            tmrRefresh.Enabled = true;
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            // Format from the saved template, since Description no longer holds the placeholder.
            progressPanel.Description = String.Format(progressPanelDescriptionOrg, recordCount);

            // Check to see if the task has finished (or been cancelled).
            if (!task.IsCanceled && !task.IsCompleted && !task.IsFaulted)
                return;

            // Task has finished, so close this form with a result based on the outcome of the task:
            // either have a valid result or have been cancelled.
            tmrRefresh.Enabled = false;
            if (task.IsCompleted)
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Cancel;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This only records a request. The provider is told to abort at its next progress
            // report, so cancelling waits for that.
            wantCancel = true;
            btnCancel.Enabled = false;
        }

        private void LoadProgress(ProviderBase sender, long recordCount)
        {
            // The count is written from the loading thread and read by the UI timer, and the
            // exchange stores the 64-bit value in one step.
            System.Threading.Interlocked.Exchange(ref this.recordCount, recordCount);
            if (!didHitLoadProgress)
            {
                didHitLoadProgress = true;
                progressEvent.Set(); //...stop waiting. We'll show the popup form /while/ the report data is loading!
            }
            if (wantCancel)
            {
                sender.WantAbort = true;
            }
        }

        // non-GUI thread
        private object TaskRun(object state)
        {
            return ((ProviderBase)state).ProvideReportData(LoadProgress);
        }

        /// <summary>
        /// Blocks the caller until the provider returns. The dialog is shown only if loading is
        /// still running after the first progress report.
        /// </summary>
        public static object LoadData(ProviderBase providerBase)
        {
            using (var frm = new frmProvideReportDataWithProgress())
            using (frm.progressEvent = new System.Threading.ManualResetEvent(false))
            {
                // Create the task so it can call our progress delegate properly. We take the result of the function using task.Result.
                frm.task = new Task<object>(frm.TaskRun, providerBase);

                // Also signal the event when the task ends, in case no progress is ever reported:
                frm.task.ContinueWith(t => { frm.progressEvent.Set(); });

                frm.task.Start();
                // Blocks until the first progress report or the end of the task. The continuation
                // above covers providers that never report progress.
                frm.progressEvent.WaitOne(); //...stop waiting once we're at least loading via progress

                // Don't show the form/ask user to cancel if the task already completed.
                if (!frm.task.IsCompleted)
                    frm.ShowDialog();

                // If result is invalid, it might mean that the task was cancelled or failed - be sure to handle appropriately.
                try
                {
                    // Task errors arrive wrapped in AggregateException, so the inner exception is
                    // rethrown and callers see the provider's own error.
                    frm.task.Wait();
                }
                catch (AggregateException exc)
                {
                    if (exc.InnerException != null)
                        throw exc.InnerException; //...throw up a level so we don't show the stack trace
                    throw exc;
                }

                return frm.task.Result;
            }
        }
    }
}
