namespace System.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.IO.Compression;
    using System.Reflection;
    using System.Security;
    using System.Text.RegularExpressions;
    using System.Drawing.Printing;

    /// <summary>
    /// Manages presentation and output of crashes detail reports.
    /// </summary>
    public class CrashReport
    {
        
        /// <summary>
        /// Initializes a new instance of the CrashReport class.
        /// </summary>
        /// <param name="exception">The exception that caused the crash.</param>
        public CrashReport(Exception exception)
        {

            // Captured once at construction, so CrashTime and the default file name stay fixed for
            // this report. The name has one-second resolution, so two reports made in the same
            // second share a file.
            this.crashTime = DateTime.Now;
            this.exception = exception;

        }
        
        private DateTime crashTime;
        
        private Exception exception;


        /// <summary>
        /// Gets the The time of the crash
        /// </summary>
        public DateTime CrashTime
        {
            get { return this.crashTime; }
        }
        
        /// <summary>
        /// Gets a System.Exception that represent the exception that caused the crash.
        /// </summary>
        public Exception Exception
        {
            get { return this.exception; }
        }

        /// <summary>
        /// Provide a string representation of the current CrashReport in plain text.
        /// </summary>
        /// <returns>The formatted plain text.</returns>
        public override string ToString()
        {
            string s = "";
            // With a null exception the result is an empty string, and SaveToFile then writes an
            // empty file.
            if (this.exception != null)
            {
                s += System.Environment.NewLine + "********* Date and time of exception *********" + System.Environment.NewLine;
                s += this.crashTime.ToString() + System.Environment.NewLine;
                s += System.Environment.NewLine + "************** Exception source **************" + System.Environment.NewLine;
                s += this.exception.Source + System.Environment.NewLine;
                s += System.Environment.NewLine + "*************** Exception type ***************" + System.Environment.NewLine;
                s += this.exception.GetType().FullName + System.Environment.NewLine;
                s += System.Environment.NewLine + "************* Exception message **************" + System.Environment.NewLine;
                s += this.exception.Message + System.Environment.NewLine;
                s += System.Environment.NewLine + "************** Inner Exception ***************" + System.Environment.NewLine;
                // The inner exception's ToString carries its own type, message, stack trace and
                // any further nested causes. An empty line is written when there is none.
                s += (this.exception.InnerException != null ? this.exception.InnerException.ToString() : string.Empty) + System.Environment.NewLine;
                s += System.Environment.NewLine + "*********** Exception stack trace ************" + System.Environment.NewLine;
                s += this.exception.StackTrace + System.Environment.NewLine;
                s += System.Environment.NewLine + "***************** Call stack *****************" + System.Environment.NewLine;
                // This is the stack of the thread that formats the report, not where the exception
                // was thrown, so it changes with the place ToString is called from.
                s += System.Environment.StackTrace + System.Environment.NewLine;
                s += System.Environment.NewLine + "************** Loaded assemblies *************" + System.Environment.NewLine;
                s += CrashReport.GetLoadedAssemblies() + System.Environment.NewLine;
            }
            return s;
        }

        /// <summary>
        /// Gather information about the application assemblies.
        /// </summary>
        /// <returns>A list of referenced assemblies.</returns>
        protected static string GetLoadedAssemblies()
        {
            string assembliesinfo = "";
            // Lists every assembly loaded in the current application domain when the report is
            // formatted, not only those the application references.
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                assembliesinfo += "-----------------------" + System.Environment.NewLine;
                AssemblyName name = a.GetName();
                if (name != null)
                {
                    assembliesinfo += "Name: " + name.Name + System.Environment.NewLine;
                    assembliesinfo += "Version: " + name.Version.ToString() + System.Environment.NewLine;
                }
                assembliesinfo += "ImageRuntimeVersion: " + a.ImageRuntimeVersion + System.Environment.NewLine;
                // An assembly built in memory (Mono makes some at run time) has no CodeBase and
                // throws on reading it.
                assembliesinfo += "CodeBase:" + (a.IsDynamic ? string.Empty : a.CodeBase) + System.Environment.NewLine;
            }
            return assembliesinfo;
        }

        /// <summary>
        /// Capture the screenshot of a primary monitor.
        /// </summary>
        /// <returns>The string containing a base64 encoding of the screenshot.</returns>
        public string GetScreenShot()
        {
            string base64screenshot = string.Empty;
            // A zero window handle gives the device context of the whole screen. If any step below
            // fails, the method returns an empty string.
            IntPtr wdc = System.Win32.Win32Native.User32.GetDC(IntPtr.Zero);
            if (wdc != IntPtr.Zero)
            {
                IntPtr hdcDest = System.Win32.Win32Native.Gdi32.CreateCompatibleDC(wdc);
                if (hdcDest != IntPtr.Zero)
                {

                    // The primary monitor always starts at 0,0 in screen coordinates, so copying
                    // from the origin with its size captures exactly that monitor.
                    int cx = Screen.PrimaryScreen.Bounds.Width;
                    int cy = Screen.PrimaryScreen.Bounds.Height;
                    IntPtr hBitmap = System.Win32.Win32Native.Gdi32.CreateCompatibleBitmap(wdc, cx, cy);
                    if (hBitmap != IntPtr.Zero)
                    {

                        // The bitmap must be selected into the memory context before BitBlt,
                        // because BitBlt draws into whichever bitmap the destination context
                        // holds.
                        System.Win32.Win32Native.Gdi32.SelectObject(hdcDest, hBitmap);
                        int nXSrc = 0;
                        int nYSrc = 0;
                        System.Win32.Win32Native.Gdi32.BitBlt(
                            hdcDest,
                            0,
                            0,
                            cx,
                            cy,
                            wdc,
                            nXSrc,
                            nYSrc,
                            System.Win32.Win32Native.PatBltTypes.SRCCOPY);

                        // FromHbitmap copies the pixels into a managed bitmap, so the GDI handles
                        // can be released right after this line.
                        System.Drawing.Bitmap bmp = System.Drawing.Image.FromHbitmap(hBitmap);
                        System.Win32.Win32Native.Gdi32.DeleteObject(hdcDest);
                        System.Win32.Win32Native.Gdi32.DeleteObject(hBitmap);
                        System.Win32.Win32Native.User32.ReleaseDC(IntPtr.Zero, wdc);

                        MemoryStream ms = new MemoryStream();
                        bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                        ms.Position = 0;
                        // InsertLineBreaks wraps the text every 76 characters, so it can be placed
                        // inside a text report or a mail body.
                        base64screenshot = Convert.ToBase64String(ms.ToArray(), Base64FormattingOptions.InsertLineBreaks);

                    }
                }
            }
            return base64screenshot;
        }

        /// <summary>
        /// Gets the path of the crash report file.
        /// </summary>
        /// <returns>The report file path.</returns>
        public string GetCrash()
        {
            // A process named App that crashed at 14:05:09 gives App_crash_report_ followed by the
            // yyyyMMdd day, an underscore and 140509, with a .txt extension. The file goes in the
            // executable's folder.
            return Path.Combine(Application.StartupPath, string.Format("{0}_crash_report_{1}.txt", Process.GetCurrentProcess().ProcessName, this.CrashTime.ToString("yyyyMMdd_HHmmss")));
        }

        /// <summary>
        /// Saves the current CrashReport to the executable startup path and generate a name using the process name followed by "_crash_report_" and the CrashTime of the report as suffix.
        /// </summary>
        public void SaveToFile()
        {
            this.SaveToFile(this.GetCrash());
        }

        /// <summary>
        /// Saves the current CrashReport in a txt file.
        /// </summary>
        /// <param name="path">The path to save the report to.</param>
        public void SaveToFile(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Failures such as missing write access are ignored, so callers cannot tell from
                // this method whether the file exists afterwards.
                try
                {
                    // A read-only file cannot be deleted or overwritten, so its flag is cleared
                    // first and the old report is replaced.
                    if (File.Exists(path))
                    {
                        FileAttributes attributes = File.GetAttributes(path);
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            File.SetAttributes(path, attributes & ~FileAttributes.ReadOnly);
                        }
                        File.Delete(path);
                    }
                    // StreamWriter writes UTF-8 without a byte order mark by default.
                    using (StreamWriter writer = new StreamWriter(path))
                    {
                        writer.Write(this.ToString());
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Attempts to open the default mail client with the submit address, and a message containing the path of this report. 
        /// </summary>
        /// <param name="name">Support name.</param>
        /// <param name="mail">Support email address.</param>
        /// <remarks>This method is best called after a call to SaveToFile().</remarks>
        public void SendByEMail(string name, string mail)
        {
            // Uses the same name as SaveToFile(), so the message points to a real file only if the
            // report was saved with the default path.
            this.SendByEMail(name, mail, this.GetCrash());
        }

        /// <summary>
        /// Attempts to open the default mail client with the submit address, and a message containing the path of the passed file. 
        /// </summary>
        /// <param name="name">Support name.</param>
        /// <param name="mail">Support email address.</param>
        /// <param name="path">The file path to include in the message.</param>
        /// <remarks>This method is best called after a call to SaveToFile().</remarks>
        public void SendByEMail(string name, string mail, string path)
        {
            // Without an address, nothing is opened.
            if (!string.IsNullOrEmpty(mail))
            {
                try
                {
                    // Process.Start hands the mailto URI to the shell's registered mail handler.
                    // Attach is not a standard mailto field, so whether the file is attached
                    // depends on the client. This is why the body asks the user to check.
                    Process.Start(string.Format(
                        "mailto:{0}<{1}>?subject={2}&body={3}&Attach=\"{4}\"",
                        name,
                        mail,
                        string.Format("{0} Error Report", Process.GetCurrentProcess().ProcessName),
                        Uri.EscapeDataString(string.Format("Before sending the message, please check that the file '{0}' is attached", path)), path));
                }
                catch (Exception)
                {
                }
            }
        }



    }
}
