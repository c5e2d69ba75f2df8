using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace IxtaTec.Tests
{
    public class ActivationTests
    {
        static readonly Size DialogSize = new Size(551, 552);
        static readonly Size MainSize = new Size(1016, 734);
        const string Code = "SH145-73JD8-K94J2";

        static ProgramRun StartExpired(string folder)
        {
            ProgramRun run = new ProgramRun(folder);
            run.SetFirstRunDate(DateTime.Now.AddDays(-40));
            return run.Start();
        }

        [Fact]
        public void Trial_MoreThanThirtyDaysWithoutCodeOpensTheActivationDialogAndTheMailedCodeGoesOn()
        {
            // Under a window manager, as on a desktop.
            Process windowManager = Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false });
            try
            {
                Thread.Sleep(1000);
                // Left undisposed, the dialog ended the program when it was finalized, in most runs
                // but not in all, so the path is taken twice.
                for (int start = 0; start < 2; start++)
                    using (ProgramRun run = StartExpired(Ui.TempFolder()))
                    {
                        string dialog = Ui.WaitForWindow("fmrActivate", 30);
                        Assert.NotNull(dialog);
                        Ui.ClickWindow(dialog, DialogSize, 260, 371);
                        Ui.Xdotool("type " + Code);
                        Task<bool> thanked = Ui.AnswerMessage("Activation Successful");
                        Ui.ClickWindow(dialog, DialogSize, 390, 372);
                        Assert.True(thanked.Result);

                        Assert.NotNull(Ui.WaitForWindow("IxtaTec", 10));
                        Thread.Sleep(5000);
                        Assert.True(run.Running);
                    }
            }
            finally
            {
                windowManager.Kill();
                windowManager.WaitForExit();
            }
        }

        [Fact]
        public void ActivateButton_StoresAndThanksForTheCodeItChecksForAndRefusesAnyOther()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\IxtaTec");
            object before = key.GetValue("ActivationCode");
            key.DeleteValue("ActivationCode", false);
            try
            {
                using (dlgActivate dialog = new dlgActivate())
                {
                    dialog.Show();
                    Ui.Get<TextBox>(dialog, "txtCode").Text = "AAAAA-BBBBB-CCCCC";
                    Task<bool> refused = Ui.AnswerMessage("Error");
                    Ui.Click(dialog, "btnActivate");
                    Assert.True(refused.Result);
                    Assert.Null(key.GetValue("ActivationCode"));
                    Assert.True(dialog.Visible);

                    Ui.Get<TextBox>(dialog, "txtCode").Text = Code;
                    Task<bool> thanked = Ui.AnswerMessage("Activation Successful");
                    Ui.Click(dialog, "btnActivate");
                    Assert.True(thanked.Result);
                    Assert.Equal(Code, key.GetValue("ActivationCode"));
                    Assert.False(dialog.Visible);
                }
            }
            finally
            {
                if (before == null)
                    key.DeleteValue("ActivationCode", false);
                else
                    key.SetValue("ActivationCode", before);
                key.Close();
            }
        }

        [Fact]
        public void EmailCode_SendsTheCodeToTheAddressAndTellsSales()
        {
            using (StandIn service = new StandIn("1.1"))
            using (StartExpired(Ui.TempFolder()))
            {
                string dialog = Ui.WaitForWindow("fmrActivate", 30);
                Ui.ClickWindow(dialog, DialogSize, 260, 309);
                Ui.Xdotool("type pat@example.org");
                Task<bool> sent = Ui.AnswerMessage("Activation Code Sent");
                Ui.ClickWindow(dialog, DialogSize, 390, 310);
                Assert.True(sent.Result);

                string[] outbox = service.WaitForOutbox(3);
                Assert.Equal(3, outbox.Length);
                Assert.Contains(outbox, r => r.Contains("Email: pat@example.org"));
                Assert.Contains(outbox, r => r.Contains("To:  <pat@example.org>") && r.Contains("Subject: Thank you for activating IxtaTec") && r.Contains(Code));
                Assert.Contains(outbox, r => r.Contains("To: Sales <sales@northwind-optical.example>") && r.Contains("Activation mail requested for pat@example.org"));
            }
        }

        [Fact]
        public void EmailCode_RefusesAnEmptyAddressOrOneWithoutAtOrDotAndSendsNothing()
        {
            using (StandIn service = new StandIn("1.1"))
            using (dlgActivate dialog = new dlgActivate())
            {
                dialog.Show();
                foreach (string address in new[] { "", "pat.example.org", "pat@example" })
                {
                    Ui.Get<TextBox>(dialog, "txtEmail").Text = address;
                    Task<bool> refused = Ui.AnswerMessage("Invalid Email Address");
                    Ui.Click(dialog, "btnEmailCode");
                    Assert.True(refused.Result);
                }
                Assert.Empty(service.WaitForOutbox(1, 2));
            }
        }

        [Fact]
        public void EmailCode_WithTheServiceDownShowsTheConnectionError()
        {
            using (dlgActivate dialog = new dlgActivate())
            {
                dialog.Show();
                Ui.Get<TextBox>(dialog, "txtEmail").Text = "pat@example.org";
                Task<bool> error = Ui.AnswerMessage("Error");
                Ui.Click(dialog, "btnEmailCode");
                Assert.True(Ui.PumpUntil(error));
            }
        }

        [Fact]
        public void IgnoreButton_TellsSalesOnceAndTheMainFormSavesTheFlag()
        {
            string folder = Ui.TempFolder();
            string settings = Path.Combine(folder, "settings.cfg");
            using (StandIn service = new StandIn("1.1"))
            {
                using (StartExpired(folder))
                {
                    Ui.ClickWindow(Ui.WaitForWindow("fmrActivate", 30), DialogSize, 390, 505);
                    string[] outbox = service.WaitForOutbox(1);
                    Assert.Single(outbox);
                    Assert.Contains("Subject: IxtaTec ignore activation", outbox[0]);

                    // The welcome panel's OK button saves the settings.
                    Ui.ClickWindow(Ui.WaitForWindow("IxtaTec", 10), MainSize, 621, 498);
                    for (int i = 0; i < 50 && !(File.Exists(settings) && File.ReadAllText(settings).Contains("IgnoreActivationMailSent:1")); i++)
                        Thread.Sleep(100);
                    Assert.Contains("IgnoreActivationMailSent:1", File.ReadAllText(settings));
                }

                using (new ProgramRun(folder).Start())
                {
                    Ui.ClickWindow(Ui.WaitForWindow("fmrActivate", 30), DialogSize, 390, 505);
                    Assert.NotNull(Ui.WaitForWindow("IxtaTec", 10));
                    Assert.Single(service.WaitForOutbox(2, 3));
                }
            }
        }

        [Fact]
        public void VersionCheck_AnotherVersionAsksWhetherToDownloadIt()
        {
            using (new StandIn("1.2"))
            using (new ProgramRun(Ui.TempFolder()).Start())
            {
                Assert.NotNull(Ui.WaitForWindow("IxtaTec", 30));
                Assert.NotNull(Ui.WaitForWindow("New Version Available", 15));
            }
        }

        [Fact]
        public void VersionCheck_TheSameVersionOrNoServiceShowsNothingAndTheProgramGoesOn()
        {
            using (new StandIn("1.1"))
                AssertQuietStart();
            AssertQuietStart();
        }

        static void AssertQuietStart()
        {
            using (new ProgramRun(Ui.TempFolder()).Start())
            {
                Assert.NotNull(Ui.WaitForWindow("IxtaTec", 30));
                Assert.Null(Ui.WaitForWindow("New Version Available", 5));
                // The first run is within the trial.
                Assert.Null(Ui.WaitForWindow("fmrActivate", 0));
            }
        }
    }
}
