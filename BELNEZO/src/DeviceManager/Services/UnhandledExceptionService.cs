/*
 * Turns unhandled exceptions into a crash-report flow and then ends the application. One instance
 * is created lazily. Initializing it hooks the WinForms thread exception event in catch mode and
 * the AppDomain unhandled exception event, and uninitializing unhooks both. Either event leads to
 * ProcessException, which saves a report, shows a dialog, may mail the report and restart the
 * program, and then exits.
 */
using System;
using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Dialog;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using BELNEZO.DeviceManager.Properties;
using BELNEZO.DeviceManager.Forms;

namespace BELNEZO.DeviceManager.Services
{
    class UnhandledExceptionService : AbstractService
    {

        public const bool ShowUnhandledExceptionDialog = true;
        /// <summary>
        /// Volatile because the first check in Instance reads it without holding the lock.
        /// </summary>
        private static volatile UnhandledExceptionService instance;

        /// <summary>
        /// Both stay empty until LoadServiceSettingsInternal runs, so a crash before then mails
        /// with an empty name and address.
        /// </summary>
        private string supportName;
        private string supportMail;

        private UnhandledExceptionService()
        {
            supportName = string.Empty;
            supportMail = string.Empty;
        }

        public static UnhandledExceptionService Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (typeof(UnhandledExceptionService))
                    {
                        if (instance == null)
                        {
                            instance = new UnhandledExceptionService();
                        }
                    }
                }
                return instance;
            }
        }

        protected override void InitializeServiceInternal()
        {
            base.InitializeServiceInternal();
            HookApplicationEvents();
        }

        protected override void UninitializeServiceInternal()
        {
            UnhookApplicationEvents();
            base.UninitializeServiceInternal();
        }

        protected override void LoadServiceSettingsInternal()
        {
            base.LoadServiceSettingsInternal();
            // Falls back to the executable name without extension when ProductName is null or
            // empty, e.g. Tool.exe gives Tool Support.
            this.supportName = string.Format("{0} Support", string.IsNullOrEmpty(Application.ProductName) ? Path.GetFileNameWithoutExtension(Application.ExecutablePath) : Application.ProductName);
            this.supportMail = SS.AppSettings.SupportMail;
        }

        private void HookApplicationEvents()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // CatchException sends UI-thread exceptions to ThreadException; WinForms allows this
            // call only before the first window is created, so the service must be initialized
            // early.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        private void UnhookApplicationEvents()
        {
            Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            // The exception mode set while hooking is left as it is.
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ProcessException((Exception)e.ExceptionObject);
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ProcessException(e.Exception);
        }

        protected void ProcessException(Exception exception)
        {
            // A null exception is ignored and the application keeps running.
            if (exception != null)
            {
                try
                {
                    CrashReport crashReport = new CrashReport(exception);
                    // The report is written to disk before the dialog opens, so it exists even if
                    // the dialog or mailing fails.
                    crashReport.SaveToFile();
                    using (UnhandlerExceptionDialog unhandleExceptionDialog = new UnhandlerExceptionDialog(crashReport))
                    {
                        if (unhandleExceptionDialog.ShowDialog() == DialogResult.OK)
                        {
                            crashReport.SendByEMail(this.supportName, this.supportMail);
                        }
                       
                        if (unhandleExceptionDialog.RestartApp)
                        {
                            // The new instance is started before this one exits in the finally
                            // block.
                            Process.Start(Application.ExecutablePath);
                        }
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    // Exit runs whether saving, the dialog or the mail succeeded or threw, and is
                    // tried again if the first call throws.
                    try
                    {
                        Application.Exit();

                    }
                    catch
                    {
                        Application.Exit();
                    }
                }
            }
        }
    }
}
