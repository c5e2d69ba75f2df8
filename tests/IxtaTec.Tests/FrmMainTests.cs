using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace IxtaTec.Tests
{
    public class FrmMainTests
    {
        /// <summary>
        /// Opens the main form in its own working directory, as the program makes it. The test
        /// host passes arguments, so frmMain_Load skips the splash and the trial check.
        /// </summary>
        static frmMain Open(string folder)
        {
            Environment.CurrentDirectory = folder;
            frmMain form = new frmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static float Cell(frmMain form, int eye, int i, int j, string field)
        {
            object offset = Ui.Get<Array>(form, "TestOffsets").GetValue(eye, i, j);
            return (float)offset.GetType().GetField(field).GetValue(offset);
        }

        /// <summary>
        /// Moves the marker to the current target, off by (dx, dy) pixels, and clicks. The mouse
        /// events carry client coordinates.
        /// </summary>
        static void ClickNearTarget(frmMain form, int dx, int dy)
        {
            int x = form.Width / 2 + (int)Ui.Get<float>(form, "xTargetPos") + dx;
            int y = form.Height / 2 + (int)Ui.Get<float>(form, "yTargetPos") + dy;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            Ui.Call(form, "OnMouseMove", e);
            Ui.Call(form, "OnMouseClick", e);
        }

        [Fact]
        public void EyeTest_RecordsTheMarkerAgainstEachTargetOfBothEyesAndShowsTheResults()
        {
            using (frmMain form = Open(Ui.TempFolder()))
            {
                // A window away from the screen's top-left corner, as on a second screen.
                form.WindowState = FormWindowState.Normal;
                form.Bounds = new Rectangle(200, 150, 1000, 800);
                Application.DoEvents();
                Assert.Equal(200, form.Left);

                Ui.Get<ToolStripButton>(form, "tbtnStart").PerformClick();
                Assert.True(Ui.Get<PictureBox>(form, "pbStartTest").Visible);
                Assert.False(Ui.Get<ToolStrip>(form, "tsTop").Visible);

                // Clicks while the patient instructions are up are ignored.
                ClickNearTarget(form, 0, 0);
                Assert.Empty(Ui.Get<System.Collections.Generic.List<Point>[]>(form, "offsetsDone")[0]);

                Ui.Click(form, "pbStartTest");
                int[] dx = { 12, -20 };
                int[] dy = { -8, 16 };
                for (int n = 0; n < 18; n++)
                {
                    Assert.False(Ui.Get<bool>(form, "showResults"));
                    int eye = Ui.Get<int>(form, "curEyeIndex");
                    Assert.Equal(n < 9 ? 0 : 1, eye);
                    ClickNearTarget(form, dx[eye], dy[eye]);
                }

                Assert.True(Ui.Get<bool>(form, "showResults"));
                Assert.True(Ui.Get<ToolStrip>(form, "tsTop").Visible);
                float radius = Ui.Get<float>(form, "xRadius");
                Assert.True(radius > 0);
                for (int eye = 0; eye < 2; eye++)
                    for (int i = 0; i < 3; i++)
                        for (int j = 0; j < 3; j++)
                        {
                            Assert.Equal(-radius + radius * i, Cell(form, eye, i, j, "xIdealVal"));
                            Assert.Equal(-radius + radius * j, Cell(form, eye, i, j, "yIdealVal"));
                            Assert.Equal(dx[eye], Cell(form, eye, i, j, "xVal") - Cell(form, eye, i, j, "xIdealVal"));
                            Assert.Equal(dy[eye], Cell(form, eye, i, j, "yVal") - Cell(form, eye, i, j, "yIdealVal"));
                        }

                // The results screen, with both plots and the table of deviations, paints.
                using (Bitmap screen = new Bitmap(form.Width, form.Height))
                using (Graphics g = Graphics.FromImage(screen))
                {
                    Ui.Call(form, "frmMain_Paint", form, new PaintEventArgs(g, form.ClientRectangle));
                }
            }
        }

        [Fact]
        public void ScreenCalibration_BarWidthAndViewingDistanceSetThePixelSizeAndTheFieldShown()
        {
            using (frmMain form = Open(Ui.TempFolder()))
            {
                Label field = Ui.Get<Label>(form, "lblMaxFieldSize");
                float fieldPixels = Math.Min(form.Width, form.Height) * 0.7f;

                Ui.Get<NumericUpDown>(form, "numPixelCalibration").Value = 100;
                float pixelSize = 100f / Ui.Get<Panel>(form, "pnlMonCalibrate").Width;
                Assert.Equal(pixelSize, Ui.Get<float>(form, "pixelsize"), 5);
                Assert.Equal(5 / pixelSize, Ui.Get<float>(form, "DiopterSizePixel"), 2);
                Assert.Equal(Math.Atan(fieldPixels * pixelSize / 2 / 500) * 200, float.Parse(field.Text), 2);

                Ui.Get<NumericUpDown>(form, "numMonDistance").Value = 600;
                Assert.Equal(600f, Ui.Get<float>(form, "monitordistance"));
                Assert.Equal(6 / pixelSize, Ui.Get<float>(form, "DiopterSizePixel"), 2);
                Assert.Equal(Math.Atan(fieldPixels * pixelSize / 2 / 600) * 200, float.Parse(field.Text), 2);
            }
        }

        [Fact]
        public void ColourOptions_SetTheRedAndGreenOfTargetAndMarker()
        {
            using (frmMain form = Open(Ui.TempFolder()))
            {
                Ui.Get<NumericUpDown>(form, "numRR").Value = 200;
                Ui.Get<NumericUpDown>(form, "numRG").Value = 10;
                Ui.Get<NumericUpDown>(form, "numRB").Value = 20;
                Ui.Get<NumericUpDown>(form, "numGR").Value = 5;
                Ui.Get<NumericUpDown>(form, "numGG").Value = 150;
                Ui.Get<NumericUpDown>(form, "numGB").Value = 40;

                Color red = Color.FromArgb(200, 10, 20);
                Color green = Color.FromArgb(5, 150, 40);
                Assert.Equal(red.ToArgb(), Ui.Get<Panel>(form, "pnlRed").BackColor.ToArgb());
                Assert.Equal(red.ToArgb(), Ui.Get<SolidBrush>(form, "RedBrush").Color.ToArgb());
                Assert.Equal(red.ToArgb(), Ui.Get<Pen>(form, "RedPen").Color.ToArgb());
                Assert.Equal(green.ToArgb(), Ui.Get<Panel>(form, "pnlGreen").BackColor.ToArgb());
                Assert.Equal(green.ToArgb(), Ui.Get<SolidBrush>(form, "GreenBrush").Color.ToArgb());
                Assert.Equal(green.ToArgb(), Ui.Get<Pen>(form, "GreenPen").Color.ToArgb());
            }
        }

        [Fact]
        public void SaveOptions_WritesSettingsThatTheNextFormReadsBack()
        {
            string folder = Ui.TempFolder();
            float pixelSize;
            using (frmMain form = Open(folder))
            {
                Ui.Get<NumericUpDown>(form, "numPixelCalibration").Value = 90;
                Ui.Get<NumericUpDown>(form, "numMonDistance").Value = 450;
                Ui.Get<NumericUpDown>(form, "numRR").Value = 201;
                Ui.Get<NumericUpDown>(form, "numGG").Value = 99;
                Ui.Get<CheckBox>(form, "chkShowWelcome").Checked = false;
                Ui.Set(form, "IgnoreActivationMailSent", true);
                pixelSize = Ui.Get<float>(form, "pixelsize");
                Ui.Click(form, "btnSaveOptions");
            }
            Assert.Contains("IgnoreActivationMailSent:1", File.ReadAllText(Path.Combine(folder, "settings.cfg")));

            using (frmMain form = Open(folder))
            {
                Assert.Equal(90, Ui.Get<NumericUpDown>(form, "numPixelCalibration").Value);
                Assert.Equal(450, Ui.Get<NumericUpDown>(form, "numMonDistance").Value);
                Assert.Equal(pixelSize, Ui.Get<float>(form, "pixelsize"), 5);
                Assert.Equal(201, Ui.Get<SolidBrush>(form, "RedBrush").Color.R);
                Assert.Equal(99, Ui.Get<SolidBrush>(form, "GreenBrush").Color.G);
                Assert.False(Ui.Get<CheckBox>(form, "chkShowWelcome").Checked);
                Assert.False(Ui.Get<Panel>(form, "pnlWelcome").Visible);
                Assert.True(Ui.Get<bool>(form, "IgnoreActivationMailSent"));
            }
        }

        [Fact]
        public void LoadSettings_StoredPixelSizeOverridesTheBarWidthAndUnknownKeysAreSkipped()
        {
            string folder = Ui.TempFolder();
            File.WriteAllText(Path.Combine(folder, "settings.cfg"), "BarWidth:100\nPixelSize:0.25\nSomethingElse:1\n");
            using (frmMain form = Open(folder))
            {
                Assert.Equal(100, Ui.Get<NumericUpDown>(form, "numPixelCalibration").Value);
                Assert.Equal(0.25f, Ui.Get<float>(form, "pixelsize"));
            }
        }
    }
}
