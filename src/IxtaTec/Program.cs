/*
 * Starts the main window, first relaunching itself through the Windows elevation prompt when it
 * runs on Vista or later under a limited token. Main decides whether elevation is needed.
 * Depending on the token, it either calls RunApp or starts an elevated copy and lets this process
 * end. RunApp sets the static AppStarted flag before the message loop starts, so the catch in Main
 * can tell a failed check from an exception thrown by the running program.
 */
using System;
using System.Windows.Forms;
using onlyconnect;

namespace IxtaTec
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {

            #region CHECK IF VISTA MACHINE AND CALL UAC ELEVATION
            try
            {
                bool Elevate = true;
                // Only an exact, case-sensitive "-noelevation" argument skips the token checks and
                // starts the program directly.
                foreach (string arg in Args)
                {
                    if (arg == "-noelevation")
                    {
                        Elevate = false;
                        break;
                    }
                }

                if (Elevate)
                {
                    if (VistaTools.IsReallyVista())
                    {
                        // An already elevated process, or a default or full token, needs no
                        // prompt; a limited token leads to a relaunch.
                        if (VistaTools.IsElevated())
                            RunApp(Args);
                        else
                            switch (VistaTools.GetElevationType())
                            {
                                case TOKEN_ELEVATION_TYPE.TokenElevationTypeDefault:
                                    RunApp(Args);
                                    break;
                                case TOKEN_ELEVATION_TYPE.TokenElevationTypeFull:
                                    RunApp(Args);
                                    break;
                                case TOKEN_ELEVATION_TYPE.TokenElevationTypeLimited:
                                    
                                    // Arguments are rejoined with single spaces and no quoting, so
                                    // { "-a", "b c" } reaches the new process as "-a b c".
                                    string ArgumentLine = "";

                                    foreach (string arg in Args)
                                    {
                                        if (ArgumentLine != "")
                                            ArgumentLine += " ";
                                        ArgumentLine += arg;
                                    }

                                    System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
                                    // The "runas" verb makes the shell show the elevation prompt.
                                    // If the user declines, Process.Start throws and the catch
                                    // below starts the program unelevated in this process.
                                    proc.Verb = "runas";
                                    proc.FileName = Application.ExecutablePath;
                                    proc.Arguments = ArgumentLine;
                                    System.Diagnostics.Process.Start(proc);
                                    // No message loop is running yet, so after the switch Main
                                    // returns and this process ends, leaving the elevated copy
                                    // running.
                                    Application.Exit();
                                    break;
                            }
                    }
                    else
                        RunApp(Args);
                }
                else
                    RunApp(Args);
            }
            catch
            {
                // A failed Windows or elevation check falls back to a plain start; a failure of the program itself is shown.
                if (AppStarted) throw;
                RunApp(Args);
            }
            #endregion

        }

        /// <summary>
        /// Set before Application.Run so that the catch in Main rethrows errors from the running
        /// program instead of starting it a second time.
        /// </summary>
        static bool AppStarted = false;

        static void RunApp(string [] Args)
        {
            AppStarted = true;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
