/*
 * Runs a two-eye grid test and shows its results in one borderless form whose Paint handler draws
 * one of five screens chosen by flags. On startup, unless extra command-line arguments are given,
 * it shows a banner, checks a first-run date and activation code in the registry, and starts a
 * version check on a background thread. During a test the patient moves a coloured marker over a
 * target ring at each point of a sections × sections grid, first for eye 0 and then for eye 1.
 * Each click stores marker and target positions in TestOffsets through gotoNextPoint. The results
 * screen warps these positions with translatePoint and draws each eye into a bitmap, plus a table
 * of deviations scaled by DiopterSizePixel. Calibration values and colours go to settings.cfg, and
 * RecalcFieldSize turns them into the field radii and the deviation scale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using IxtaTec.AuthService;

namespace IxtaTec
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Passed into dlgActivate before it opens, read back after it closes, and stored as the
        /// "IgnoreActivationMailSent" line of settings.cfg.
        /// </summary>
        bool IgnoreActivationMailSent = false;

        /// <summary>
        /// Setting this also shows or hides the "continue test" picture box, so the instruction
        /// image and the button that dismisses it stay in step; while it is true, clicks on the
        /// form do not record a point.
        /// </summary>
        bool ShowPatientInstructions
        {
            get
            {
                return showPatientInstructions;
            }
            set
            {
                showPatientInstructions = value;
                pbStartTest.Visible = value;
            }
        }

        /// <summary>
        /// CheckVersion compares this with the service's answer using plain string inequality, so
        /// any different string, not only a higher one, brings up the update prompt.
        /// </summary>
        String HessVersion = "1.1";
        /// <summary>
        /// Toggled by Ctrl+K in frmMain_KeyUp; while it is false, every other key, including F for
        /// the border switch, is ignored.
        /// </summary>
        bool EnableKeys = false;
        /// <summary>
        /// True only while LoadSettings runs, so that chkShowWelcome_CheckedChanged, fired when a
        /// loaded value is assigned, does not rewrite settings.cfg while the file is still open for
        /// reading.
        /// </summary>
        bool DontSave = false;
        bool showPatientInstructions = false;
        /// <summary>
        /// Init copies this into dimX and dimY, so each eye is tested at 3 × 3 = 9 points.
        /// </summary>
        int sections = 3;
        /// <summary>
        /// Replaced by RecalcFieldSize with (monitordistance / 100) / pixelsize, for example 500 /
        /// 100 / 0.1968 ≈ 25.4; DrawResultData divides pixel deviations by it.
        /// </summary>
        float DiopterSizePixel = 25.0f;
        /// <summary>
        /// RecalcSizes replaces these plot rectangles on load and on every resize.
        /// </summary>
        Rectangle LeftResultBounds = new Rectangle(0, 0, 10, 10);
        Rectangle RightResultBounds = new Rectangle(0, 0, 10, 10);

        /// <summary>
        /// Areas below the two plots where DrawResultData lays out each eye's deviation table.
        /// </summary>
        Rectangle LeftResultDataBounds = new Rectangle(0, 0, 10, 10);
        Rectangle RightResultDataBounds = new Rectangle(0, 0, 10, 10);

        /// <summary>
        /// The scale FitImageInBox chose for each eye's result bitmap; drawLabelInfo divides mouse
        /// offsets by it to map screen pixels back into bitmap drawing units.
        /// </summary>
        float leftRatio = 1;
        float rightRatio = 1;

        /// <summary>
        /// Set by RecalcFieldSize and written into lblMaxFieldSize.
        /// </summary>
        float DisplayDegs = 1;
        int margin = 5;
        int footerHeight = 10;
        int headerHeight = 60;

        /// <summary>
        /// Top-left corner of each fitted result image, written by FitImageInBox.
        /// </summary>
        PointF leftFitOffset = new PointF(0, 0);
        PointF rightFitOffset = new PointF(0, 0);

        /// <summary>
        /// Subdivisions per grid interval in the background reference grid: with 3 points per axis
        /// there are (3 - 1) × 10 = 20 intervals.
        /// </summary>
        int referenceFactor = 10;
        /// <summary>
        /// Diameter of the dots drawn at ideal points and at highlighted measured points; the touch
        /// radius is the half-width, in bitmap drawing units, of the square around a measured point
        /// inside which the mouse highlights it.
        /// </summary>
        int referencePointDotRadius = 12;
        int referencePointTouchRadius = 20;
        /// <summary>
        /// Set by gotoNextPoint once both eyes are done; Paint then draws the results screen unless
        /// help or instructions take precedence.
        /// </summary>
        bool showResults = false;
        bool showLeftEyeMessage = false;
        bool showRightEyeMessage = false;

        /// <summary>
        /// Setting true captures the mouse to the form and hides the toolbar so the whole client
        /// area is the test field; false releases the capture and shows the toolbar again.
        /// </summary>
        bool testRunning
        {
            get
            {
                return testrunning;
            }
            set
            {
                testrunning = value;
                if (value)
                {
                    this.Capture = true;
                    tsTop.Visible = false;
                }
                else
                {
                    this.Capture = false;
                    tsTop.Visible = true;
                }

            }
        }
        bool testrunning = false;
        /// <summary>
        /// Toggled by the Help button and cleared by StartTest; Paint checks it before every other
        /// mode.
        /// </summary>
        bool DrawPractitionerHelp = false;

        bool mousevisible = true;
        /// <summary>
        /// Hiding swaps in a cursor made from the 1×1 bmpclear bitmap, moves the pointer to the
        /// client centre and clips it to the client area so it cannot leave the field; showing
        /// restores the default cursor and assigns an empty clip rectangle.
        /// </summary>
        bool MouseVisible
        {
            get { return mousevisible; }
            set
            {
                mousevisible = value;
                if (value)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    Cursor.Clip = new Rectangle(0, 0, 0, 0);
                }
                else
                {
                    Cursor.Current = new Cursor(bmpclear.GetHicon());
                    this.Cursor = Cursor.Current;

                    Rectangle clip = RectangleToScreen(new Rectangle(Point.Empty, ClientSize));
                    Cursor.Position = new Point(clip.Left + clip.Width / 2, clip.Top + clip.Height / 2);
                    Cursor.Clip = clip;
                }
            }
        }
        /// <summary>
        /// Marker position relative to the form centre, written by MouseMove during a test and
        /// stored as the measured point on each click.
        /// </summary>
        int markerX = 0;
        int markerY = 0;
        int markerRadius = 12;
        int mouseDownX = 0;
        int mouseDownY = 0;
        int mousePosX = 0;
        int mousePosY = 0;
        bool isMouseDown = false;
        /// <summary>
        /// Index into the current eye's pending list of the point on screen; it starts at -1, and
        /// only gotoNextPoint(true) sets it, to 0, so points are taken in list order.
        /// </summary>
        int curOffset = -1;
        /// <summary>
        /// Density of referenceGrid: 3 × 5 = 15 samples per axis.
        /// </summary>
        int referencegridmultiplier = 5;
        /// <summary>
        /// Target centre in the same centre-origin pixels as markerX and markerY.
        /// </summary>
        float xTargetPos = 0;
        float yTargetPos = 0;
        /// <summary>
        /// Filled in frmMain_Load; when an argument beyond the executable path is present, the
        /// banner, activation check and version check are skipped.
        /// </summary>
        string[] args = { };

        /// <summary>
        /// 0 while the first eye's points are tested and 1 for the second; selects the marker and
        /// target colours and the TestOffsets slice written.
        /// </summary>
        int curEyeIndex = 0;

        Font msgFont = new Font("Segoe UI", 32);
        Font labelFont = new Font("Segoe UI", 24, FontStyle.Bold);
        Font resultlabelFont = new Font("Segoe UI", 11, FontStyle.Bold);
        Font resultvalueFont = new Font("Segoe UI", 11);

        //Brushes
        SolidBrush GreenBrush = new SolidBrush(Color.FromArgb(10, 78, 32));
        /// <summary>
        /// Anaglyph colours: eye 0 gets a green marker on a red target ring, eye 1 the reverse; the
        /// calibration spinners and settings.cfg replace them.
        /// </summary>
        SolidBrush RedBrush = new SolidBrush(Color.FromArgb(186, 0, 0));
        Pen GreenPen = new Pen(Color.FromArgb(10, 78, 32), 8);
        Pen RedPen = new Pen(Color.FromArgb(136, 0, 0), 8);

        /// <summary>
        /// Measured-grid pens: red while the mouse is over that eye's half of the form, black
        /// otherwise.
        /// </summary>
        Pen RedResultPen = new Pen(Color.FromArgb(255, 0, 0), 3);
        Pen BlackResultPen = new Pen(Color.FromArgb(0, 0, 0), 3);
        Pen BorderPen = new Pen(Color.Black, 1);
        Pen ResultLinkPen = new Pen(Color.FromArgb(200, 100, 0), 4);
        Pen ResultIdealPen = new Pen(Color.Black, 2);
        /// <summary>
        /// Half-transparent brown for the warped reference grid.
        /// </summary>
        Pen ReferenceGridPen = new Pen(Color.FromArgb(127, Color.Brown), 2);

        /// <summary>
        /// Copied from sections in Init; the ideal-position formulas divide by dimX - 1 and dimY -
        /// 1, so each needs at least 2 points.
        /// </summary>
        int dimX = 3;
        int dimY = 3;
        /// <summary>
        /// Per eye (index 0 or 1): grid points still to test and points already tested.
        /// </summary>
        List<Point>[] offsetList = new List<Point>[2];
        List<Point>[] offsetsDone = new List<Point>[2];
        /// <summary>
        /// Viewing distance in millimetres, from numMonDistance; pixelmondistance turns it into
        /// pixels.
        /// </summary>
        float monitordistance = 500;

        /// <summary>
        /// 1×1 bitmap whose icon handle becomes the hidden cursor in MouseVisible.
        /// </summary>
        Bitmap bmpclear = new Bitmap(1, 1);

        /// <summary>
        /// Millimetres per pixel; numPixelCalibration_ValueChanged sets it to bar width / 405, the
        /// calibration bar's pixel width, so 82 mm gives about 0.2025.
        /// </summary>
        float pixelsize = 0.1968f;
        /// <summary>
        /// Viewing distance in pixels, for example 500 / 0.1968 ≈ 2541; translatePoint uses it as
        /// the eye-to-screen distance.
        /// </summary>
        float pixelmondistance { get { return monitordistance / pixelsize; } }
        /// <summary>
        /// Radius of the target ring drawn by drawtarget.
        /// </summary>
        float innercircradius = 16;
        Pen outerpen = new Pen(Brushes.Black, 8);
        Pen outerpen2 = new Pen(Brushes.Gray, 8);
        Pen gridpen = new Pen(Brushes.Black, 1);
        Pen gridsspen = new Pen(Brushes.Red, 1);
        /// <summary>
        /// When true, MouseMove returns at once without moving the marker or repainting.
        /// </summary>
        bool ignoreMouseUpdate = false;

        SolidBrush markerBrush = new SolidBrush(Color.Red);
        SolidBrush otherBrush = new SolidBrush(Color.LightSlateGray);

        Random rdm = new Random();

        /// <summary>
        /// Modal banner shown before the main window on startup and again on exit.
        /// </summary>
        frmBanner BannerWindow = new frmBanner();
        /// <summary>
        /// Service proxy that CheckVersion calls from its background thread.
        /// </summary>
        IxtaTec.AuthService.Authentication myAuthService = new IxtaTec.AuthService.Authentication();

        /// <summary>
        /// LoadSettings must follow InitializeComponent because it writes into spinners, the
        /// checkbox and the welcome panel; assigning spinner values fires their ValueChanged
        /// handlers, which recompute pixelsize and the field size.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            LoadSettings();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Index 0 holds the executable path, so Length < 2 means no user arguments were given.
            args = Environment.GetCommandLineArgs();

            if (args.Length < 2)
            {
                //Show Splash
                this.Hide();
                // The form stays hidden while the modal banner is open and is shown again when it
                // closes.
                BannerWindow.ShowStartupPic();
                BannerWindow.ShowDialog();
                this.Show();

                // Check activation
                bool ValidKey = false;
                bool IsExpired = false;
                // Exceptions from registry access or DateTime.Parse land in the empty catch below,
                // so IsExpired and ValidKey keep whatever they held when the exception occurred.
                try
                {
                    // Opens HKCU\Software\IxtaTec for writing; when the key is absent it is
                    // created and the current time becomes the first-run date.
                    RegistryKey myKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\IxtaTec", true);
                    if (myKey == null)
                    {
                        myKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\IxtaTec", RegistryKeyPermissionCheck.ReadWriteSubTree);
                        myKey.SetValue("FirstRunDate", DateTime.Now.ToString());
                    }
                    // A missing date is written now, starting the period from this run; otherwise
                    // the age in whole days decides, so a first run 31 days ago gives ts.Days = 31
                    // > 30 and sets IsExpired.
                    string FirstUsage = (string)myKey.GetValue("FirstRunDate");
                    if (FirstUsage == null) myKey.SetValue("FirstRunDate", DateTime.Now.ToString());
                    else
                    {
                        DateTime startdate = DateTime.Parse(FirstUsage);
                        DateTime enddate = DateTime.Now;

                        TimeSpan ts = (enddate - startdate);
                        // A first-run date more than one whole day in the future is treated as a
                        // clock error, shows a message and asks the application to exit.
                        if (ts.Days < -1)
                        {
                            MessageBox.Show("Timetravel Error :( Unrecoverable Paradox detected\nShutting down for the sake of humanity.");
                            Application.Exit();
                        }
                        if (ts.Days > 30)
                        {
                            IsExpired = true;
                            string regKey = (string)myKey.GetValue("ActivationCode");
                            // Only an exact match of the stored ActivationCode with the fixed
                            // string marks the key valid.
                            if (regKey == "XXXXX-XXXXX-XXXXX") ValidKey = true;
                        }
                    }
                }
                catch
                {
                }

                // Expired without a matching code: the form hides, the activation dialog runs
                // modally, its mail flag is copied back, and the form is shown again.
                if (IsExpired && !ValidKey)
                {
                    this.Hide();
                    dlgActivate ThisActivation = new dlgActivate();
                    ThisActivation.IgnoreActivationMailSent = IgnoreActivationMailSent;
                    ThisActivation.ShowDialog();
                    IgnoreActivationMailSent = ThisActivation.IgnoreActivationMailSent;
                    ThisActivation.Dispose();
                    this.Show();
                }

                // The service call runs on its own thread so Load is not held up by the network;
                // any prompt it raises is shown from that thread.
                Thread tCheckVersion = new Thread(new ThreadStart(CheckVersion));
                tCheckVersion.Start();
            }

            // Dotted links join measured and ideal points; the ideal grid is dashed.
            ResultLinkPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            ResultIdealPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // Double buffering with user painting, because every mouse move repaints the whole
            // form.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer |
                          ControlStyles.UserPaint, true);

            //Initialise
            Init();

            // Plot and table bounds first, then field radii and the deviation scale, which Paint
            // and the next fillOffsetLists use.
            RecalcSizes();
            RecalcFieldSize();

            this.Invalidate();


            // Preview panels start with the current colours, which may have come from
            // settings.cfg.
            pnlGreen.BackColor = GreenBrush.Color;
            pnlRed.BackColor = RedBrush.Color;
        }

        /// <summary>
        /// Paints one screen chosen in order: practitioner help, patient instructions, running
        /// test, results, then the background image; the images are chosen by GetAspectType.
        /// </summary>
        private void frmMain_Paint(object sender, PaintEventArgs e)
        {
            Graphics gfx = e.Graphics;
            gfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            gfx.Clear(Color.White);
            if (DrawPractitionerHelp)
            {
                if (GetAspectType() == "Wide")
                    gfx.DrawImage(Properties.Resources.HESS_practitioner_guidelines_wide, this.ClientRectangle);
                else
                    gfx.DrawImage(Properties.Resources.HESS_practitioner_guidelines_square, this.ClientRectangle);
            }
            else if (ShowPatientInstructions)
            {
                if (GetAspectType() == "Wide")
                    gfx.DrawImage(Properties.Resources.HESS_screen_patient_Instructions_wide, this.ClientRectangle);
                else
                    gfx.DrawImage(Properties.Resources.HESS_screen_patient_Instructions_square, this.ClientRectangle);

            }
            else if (testRunning)
            {
                // Moves the origin to the form centre so the centre-relative target and marker
                // coordinates can be drawn directly.
                gfx.TranslateTransform(this.Width / 2, this.Height / 2);
                gfx.Clear(Color.Black);
                drawtarget(gfx);
                drawmarker(gfx);
            }
            else if (showResults)
            {
                //Left label
                gfx.DrawString("Left Field", resultlabelFont, Brushes.Black, this.Width * 0.25f - 50, LeftResultBounds.Y + LeftResultBounds.Height + 15);
                //Right label
                gfx.DrawString("Right Field", resultlabelFont, Brushes.Black, this.Width * 0.75f - 50, RightResultBounds.Y + RightResultBounds.Height + 15);

                //Left
                Bitmap bmpleft = new Bitmap((int)xRadius * 2, (int)yRadius * 2);
                // Each eye's bitmap is twice the field radius on each side, with its origin at the
                // centre and a 0.5 scale, so it covers ±2 radii in drawing units, the span of the
                // reference grid.
                Graphics gfxleft = Graphics.FromImage(bmpleft);
                gfxleft.Clear(Color.White);
                gfxleft.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                gfxleft.TranslateTransform(bmpleft.Width / 2, bmpleft.Height / 2);
                gfxleft.ScaleTransform(0.5f, 0.5f);
                drawreferencegrid(gfxleft);
                drawidealgrid(gfxleft, 0);
                drawresultgrid(gfxleft, 0);
                drawLabelInfo(gfxleft, 0);

                //Right
                Bitmap bmpright = new Bitmap((int)xRadius * 2, (int)yRadius * 2);
                // The same Graphics variable is reused for the right bitmap after the left one is
                // disposed.
                gfxleft.Dispose();
                gfxleft = Graphics.FromImage(bmpright);
                gfxleft.Clear(Color.White);
                gfxleft.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                gfxleft.TranslateTransform(bmpright.Width / 2, bmpright.Height / 2);
                gfxleft.ScaleTransform(0.5f, 0.5f);
                drawreferencegrid(gfxleft);
                drawidealgrid(gfxleft, 1);
                drawresultgrid(gfxleft, 1);
                drawLabelInfo(gfxleft, 1);

                // FitImageInBox stores each eye's ratio and offset here; drawLabelInfo above has
                // already run, so hover mapping uses the values stored by the previous paint.
                gfx.DrawImage(bmpleft, FitImageInBox(LeftResultBounds, bmpleft, 0));
                gfx.DrawRectangles(BorderPen, new RectangleF[] { FitImageInBox(LeftResultBounds, bmpleft, 0) });
                DrawResultData(gfx, 0);

                gfx.DrawImage(bmpright, FitImageInBox(RightResultBounds, bmpright, 1));
                gfx.DrawRectangles(BorderPen, new RectangleF[] { FitImageInBox(RightResultBounds, bmpright, 1) });
                DrawResultData(gfx, 1);
                gfxleft.Dispose();
                bmpleft.Dispose();
                bmpright.Dispose();
            }
            else
            {
                if (GetAspectType() == "Wide")
                    gfx.DrawImage(Properties.Resources.HESS_Backgrounds_wide, this.ClientRectangle);
                else
                    gfx.DrawImage(Properties.Resources.HESS_Backgrounds_square, this.ClientRectangle);

            }

            // Forces a garbage collection after every paint.
            GC.Collect();
        }

        /// <summary>
        /// Unless arguments were passed, shows the banner again before closing the form.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Hide();
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length < 2)
            {
                BannerWindow.ShowStartupPic();
                BannerWindow.ShowDialog();
            }
            Close();
        }

        private void frmMain_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDown = true;
            mouseDownX = e.X;
            mouseDownY = e.Y;
        }

        /// <summary>
        /// On the results screen the mouse position drives the hover highlight and the red-grid
        /// choice; during a test it moves the marker relative to the form centre; every move
        /// repaints.
        /// </summary>
        private void frmMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (ignoreMouseUpdate) return;

            if (showResults)
            {
                mousePosX = e.X;
                mousePosY = e.Y;
            }

            if (testRunning)
            {
                markerX = e.X - this.Bounds.Width / 2;
                markerY = e.Y - this.Bounds.Height / 2;
            }

            this.Invalidate();
        }

        private void frmMain_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
            this.Invalidate();
        }

        private void frmMain_MouseClick(object sender, MouseEventArgs e)
        {
            // A click records the current point only after the instruction screen has been
            // dismissed through pbStartTest.
            if (testRunning)
                if (!ShowPatientInstructions)
                    gotoNextPoint(false);
        }

        private void btnCloseOptions_Click(object sender, EventArgs e)
        {
            pnlOptions.Visible = false;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            StartTest();
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            pnlOptions.Visible = true;
        }

        /// <summary>
        /// Saving here writes the welcome checkbox state along with the other settings.
        /// </summary>
        private void btnOKWelcome_Click(object sender, EventArgs e)
        {
            pnlWelcome.Visible = false;
            SaveSettings();
        }

        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            RecalcSizes();
            RecalcFieldSize();
            this.Invalidate();
        }

        private void btnContact_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Phone 0800000000 (South Africa) | +00 00 000 0000 (International)\n or email support@vendor.example", "Contact Us", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Bar width in mm divided by the panel's 405 px gives mm per pixel; the text set below is
        /// then replaced by RecalcFieldSize with DisplayDegs.
        /// </summary>
        private void numPixelCalibration_ValueChanged(object sender, EventArgs e)
        {
            pixelsize = (float)numPixelCalibration.Value / pnlMonCalibrate.Width;

            float maxscreensize = this.Height * pixelsize * 0.7f;
            lblMaxFieldSize.Text = "" + maxscreensize;
            RecalcFieldSize();
        }

        /// <summary>
        /// Shared by the three red spinners; rebuilds the brush, the 8 px pen and the preview from
        /// all three values.
        /// </summary>
        private void numRR_ValueChanged(object sender, EventArgs e)
        {
            RedBrush = new SolidBrush(Color.FromArgb((int)numRR.Value, (int)numRG.Value, (int)numRB.Value));
            RedPen = new Pen(RedBrush.Color, 8);
            pnlRed.BackColor = RedBrush.Color;
        }

        private void numGR_ValueChanged(object sender, EventArgs e)
        {
            GreenBrush = new SolidBrush(Color.FromArgb((int)numGR.Value, (int)numGG.Value, (int)numGB.Value));
            GreenPen = new Pen(GreenBrush.Color, 8);
            pnlGreen.BackColor = GreenBrush.Color;
        }

        /// <summary>
        /// Takes effect at once; the Cancel button only hides the panel, so such changes stay in
        /// use until the next load.
        /// </summary>
        private void numMonDistance_ValueChanged(object sender, EventArgs e)
        {
            monitordistance = (float)numMonDistance.Value;
            RecalcFieldSize();
        }

        /// <summary>
        /// Hides the panel, writes settings.cfg, then Init clears the point lists and allocates new
        /// TestOffsets, so earlier results are discarded.
        /// </summary>
        private void btnSaveOptions_Click(object sender, EventArgs e)
        {
            pnlOptions.Visible = false;
            SaveSettings();
            ApplyOptions();
        }

        /// <summary>
        /// Writes every setting each time the box changes; LoadSettings suppresses this through
        /// DontSave.
        /// </summary>
        private void chkShowWelcome_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void tbtnHelp_Click(object sender, EventArgs e)
        {
            DrawPractitionerHelp = !DrawPractitionerHelp;
            tbtnHelp.Checked = DrawPractitionerHelp;
            this.Invalidate();
        }

        /// <summary>
        /// A width-to-height ratio below 1.4 picks the square images: 1280×1024 gives 1.25 and
        /// "Square", 1920×1080 gives about 1.78 and "Wide".
        /// </summary>
        string GetAspectType()
        {
            string result = "Wide";
            double aspectRatio = (double)this.Width / this.Height;
            if (aspectRatio < 1.4) result = "Square";
            return result;
        }

        /// <summary>
        /// Any exception from the service call or the prompt is swallowed, so a failed check shows
        /// nothing; answering Yes opens the download page through the shell.
        /// </summary>
        void CheckVersion()
        {
            try
            {
                string version = myAuthService.GetHesVersion("VERSION-SERVICE-KEY");
                if (version != HessVersion)
                {
                    DialogResult updatenow = MessageBox.Show("A new version of IxtaTec is available.\n\nDo you want to download it now?", "New Version Available", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (updatenow == System.Windows.Forms.DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start("http://www.vendor.example/downloads?ref=hessupdate");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads "key:value" lines from settings.cfg in the working directory; unknown keys are
        /// skipped and only the text before a second colon is used as the value.
        /// </summary>
        void LoadSettings()
        {
            if (File.Exists("settings.cfg"))
            {
                DontSave = true;
                TextReader tr = File.OpenText("settings.cfg");
                while (tr.Peek() != -1)
                {
                    string Line = tr.ReadLine();
                    string[] split = Line.Split(':');
                    switch (split[0])
                    {
                        case "ShowWelcomeScreen":
                            // Also shows or hides the welcome panel to match.
                            chkShowWelcome.Checked = (split[1] == "1" ? true : false);
                            pnlWelcome.Visible = chkShowWelcome.Checked;
                            break;
                        case "BarWidth":
                            // Assigning fires numPixelCalibration_ValueChanged, which recomputes
                            // pixelsize; the PixelSize line written later in the file then
                            // overrides it with the stored value.
                            numPixelCalibration.Value = decimal.Parse(split[1]);
                            break;
                        case "MonitorDistance":
                            numMonDistance.Value = decimal.Parse(split[1]);
                            break;
                        case "PixelSize":
                            pixelsize = float.Parse(split[1]);
                            break;
                        case "IgnoreActivationMailSent":
                            IgnoreActivationMailSent = (split[1] == "1" ? true : false);
                            break;
                        case "RedColor":
                            string[] InRGB = split[1].Split(',');
                            // Each value is an int 0–255 by the spinners' range; assigning the
                            // spinners also fires numRR_ValueChanged, which rebuilds the same
                            // brush from them.
                            RedBrush = new SolidBrush(Color.FromArgb(int.Parse(InRGB[0]), int.Parse(InRGB[1]), int.Parse(InRGB[2])));
                            numRR.Value = int.Parse(InRGB[0]);
                            numRG.Value = int.Parse(InRGB[1]);
                            numRB.Value = int.Parse(InRGB[2]);
                            RedPen= new Pen(RedBrush,8);
                            break;
                        case "GreenColor":
                            string[] InRGBX = split[1].Split(',');
                            GreenBrush = new SolidBrush(Color.FromArgb(int.Parse(InRGBX[0]), int.Parse(InRGBX[1]), int.Parse(InRGBX[2])));
                            numGR.Value = int.Parse(InRGBX[0]);
                            numGG.Value = int.Parse(InRGBX[1]);
                            numGB.Value = int.Parse(InRGBX[2]); 
                            GreenPen= new Pen(GreenBrush,8);
                            break;
                    }
                }
                // DontSave is cleared only after the file is closed, so later changes save
                // normally.
                tr.Close();
                DontSave = false;
            }
        }

        /// <summary>
        /// Rewrites the whole file in a fixed order; LoadSettings relies on PixelSize coming after
        /// BarWidth so the stored pixel size wins.
        /// </summary>
        void SaveSettings()
        {
            if (DontSave) return;
            TextWriter tw = File.CreateText("settings.cfg");
            tw.WriteLine("ShowWelcomeScreen:" + (chkShowWelcome.Checked ? "1" : "0"));
            tw.WriteLine("BarWidth:" + numPixelCalibration.Value);
            tw.WriteLine("MonitorDistance:" + numMonDistance.Value);
            tw.WriteLine("PixelSize:" + pixelsize);
            tw.WriteLine("IgnoreActivationMailSent:" + (IgnoreActivationMailSent ? "1" : "0"));
            tw.WriteLine("RedColor:" + numRR.Value + "," + numRG.Value + "," + numRB.Value);
            tw.WriteLine("GreenColor:" + numGR.Value + "," + numGG.Value + "," + numGB.Value);
            tw.Close();
        }

        /// <summary>
        /// Scales the image by the smaller of the two ratios so it fits both dimensions, then
        /// centres it. The chosen ratio and offset are kept per eye for mapping the mouse in
        /// drawLabelInfo.
        /// </summary>
        RectangleF FitImageInBox(Rectangle ParentBounds, Image img, int eyeIndex)
        {
            RectangleF Result = new RectangleF();

            float ratioY = (float)ParentBounds.Height / img.Height;
            float ratioX = (float)ParentBounds.Width / img.Width;

            // With a 400×300 box and a 600×600 image, ratioY 0.5 < ratioX 0.667, so the result is
            // 300×300 placed 50 px in from the left edge.
            if (ratioY < ratioX) // Y axis is the limiting dimension
            {
                Result.Width = img.Width * ratioY;
                Result.Height = img.Height * ratioY;
                if (eyeIndex == 0) leftRatio = ratioY; else rightRatio = ratioY;
            }
            else
            {
                Result.Width = img.Width * ratioX;
                Result.Height = img.Height * ratioX;
                if (eyeIndex == 0) leftRatio = ratioX; else rightRatio = ratioX;
            }

            Result.X = ParentBounds.X + ((ParentBounds.Width - Result.Width) / 2);
            Result.Y = ParentBounds.Y + ((ParentBounds.Height - Result.Height) / 2);

            if (eyeIndex == 0) leftFitOffset = Result.Location;
            else if (eyeIndex == 1) rightFitOffset = Result.Location;

            return Result;
        }

        /// <summary>
        /// Applying options only reinitialises the test state.
        /// </summary>
        void ApplyOptions()
        {
            Init();
        }

        /// <summary>
        /// Allocates TestOffsets as [2, dimX, dimY] and the reference grid, resets the eye index,
        /// then refills both pending lists.
        /// </summary>
        void Init()
        {
            dimX = sections;
            dimY = sections;
            offsetList[0] = new List<Point>();
            offsetList[1] = new List<Point>();
            offsetsDone[0] = new List<Point>();
            offsetsDone[1] = new List<Point>();
            curEyeIndex = 0;
            monitordistance = (float)numMonDistance.Value;

            TestOffsets = new TestOffset[2, dimX, dimY];
            referenceGrid = new PointF[dimX * referencegridmultiplier, dimY * referencegridmultiplier];
            fillOffsetLists();
        }

        void fillOffsetLists()
        {
            fillOffsetList(0);
            fillOffsetList(1);
            fillreferenceOffsetList();
        }
        /// <summary>
        /// Fills the pending list row by row, giving (0,0), (1,0), (2,0), (0,1) and so on, and sets
        /// each point's ideal position evenly across ±radius: with xRadius 200 and dimX 3, j = 0,
        /// 1, 2 give -200, 0 and 200; measured values are left as they were.
        /// </summary>
        void fillOffsetList(int EyeIndex)
        {
            offsetList[EyeIndex].Clear();
            offsetsDone[EyeIndex].Clear();
            for (int i = 0; i < dimY; i++)
            {
                for (int j = 0; j < dimX; j++)
                {
                    offsetList[EyeIndex].Add(new Point(j, i));
                    TestOffsets[EyeIndex, j, i].xIdealVal = (xRadius * -1) + (xRadius * 2 * j / (dimX - 1));
                    TestOffsets[EyeIndex, j, i].yIdealVal = (yRadius * -1) + (yRadius * 2 * i / (dimY - 1));
                }
            }
        }

        /// <summary>
        /// Stores warped positions on a 15 × 15 lattice spanning ±radius, spaced by 2 × radius /
        /// 14.
        /// </summary>
        void fillreferenceOffsetList()
        {
            for (int i = 0; i < dimX * referencegridmultiplier; i++)
            {
                for (int j = 0; j < dimY * referencegridmultiplier; j++)
                {
                    referenceGrid[i, j] = translatePoint((xRadius * -1) + (xRadius * 2 * i / ((dimX * referencegridmultiplier) - 1)), (yRadius * -1) + (yRadius * 2 * j / ((dimY * referencegridmultiplier) - 1)));
                }
            }
        }

        /// <summary>
        /// Marker colour is green for eye 0 and red for eye 1, the reverse of the target ring in
        /// drawtarget.
        /// </summary>
        void drawmarker(Graphics gfx)
        {
            if (curEyeIndex == 0)
                gfx.FillEllipse(GreenBrush, markerX - markerRadius, markerY - markerRadius, markerRadius * 2, markerRadius * 2);
            else
                gfx.FillEllipse(RedBrush, markerX - markerRadius, markerY - markerRadius, markerRadius * 2, markerRadius * 2);
        }

        /// <summary>
        /// Draws vertical then horizontal lines across ±2 radii in (dimX - 1) × referenceFactor
        /// steps, for example 800 / 20 = 40 units for radius 200; each line is a polyline through
        /// warped points, so straight lines appear curved.
        /// </summary>
        void drawreferencegrid(Graphics gfx)
        {
            // These locals hide the dimX and dimY fields for the rest of the method.
            int dimX = (this.dimX - 1) * referenceFactor;
            int dimY = (this.dimY - 1) * referenceFactor;

            List<PointF> points = new List<PointF>();
            float xAdjust = (xRadius * 4) / dimX;
            float yAdjust = (yRadius * 4) / dimY;

            float xp = xRadius * -2;
            float yp = yRadius * -2;
            for (int i = 0; i <= dimX; i++)
            {
                points.Clear();
                yp = yRadius * -2;
                for (int j = 0; j <= dimY; j++)
                {
                    PointF p = translatePoint(xp, yp);
                    points.Add(p);
                    yp += yAdjust;
                }
                gfx.DrawLines(ReferenceGridPen, points.ToArray());
                xp += xAdjust;
            }

            yp = yRadius * -2;
            for (int j = 0; j <= dimY; j++)
            {
                points.Clear();
                xp = xRadius * -2;
                for (int i = 0; i <= dimX; i++)
                {
                    PointF p = translatePoint(xp, yp);
                    points.Add(p);
                    xp += xAdjust;
                }
                gfx.DrawLines(ReferenceGridPen, points.ToArray());
                yp += yAdjust;
            }
        }

        /// <summary>
        /// Draws the ideal grid's columns, then its rows; the row pass also places each point's
        /// label, so every label is drawn once.
        /// </summary>
        void drawidealgrid(Graphics gfx, int eyeIndex)
        {
            List<PointF> points = new List<PointF>();

            for (int i = 0; i < dimX; i++)
            {
                points.Clear();
                for (int j = 0; j < dimY; j++)
                {
                    PointF p = translatePoint(TestOffsets[eyeIndex, i, j].xIdealVal, TestOffsets[eyeIndex, i, j].yIdealVal);
                    points.Add(p);
                }
                gfx.DrawLines(ResultIdealPen, points.ToArray());
            }
            for (int j = 0; j < dimY; j++)
            {
                points.Clear();
                for (int i = 0; i < dimX; i++)
                {
                    PointF p = translatePoint(TestOffsets[eyeIndex, i, j].xIdealVal, TestOffsets[eyeIndex, i, j].yIdealVal);
                    DrawPointLabel(gfx, i, j, p, eyeIndex);
                    points.Add(p);
                }
                gfx.DrawLines(ResultIdealPen, points.ToArray());
            }
        }

        /// <summary>
        /// For each point it draws a black ideal dot; if the mouse lies within the touch radius of
        /// the measured point, that point turns red and a dotted line joins it to its ideal point.
        /// </summary>
        void drawLabelInfo(Graphics gfx, int eyeIndex)
        {
            for (int i = 0; i < dimY; i++)
            {
                for (int j = 0; j < dimX; j++)
                {
                    PointF drawpoint = translatePoint(TestOffsets[eyeIndex, j, i].xVal, TestOffsets[eyeIndex, j, i].yVal);
                    PointF drawidealpoint = translatePoint(TestOffsets[eyeIndex, j, i].xIdealVal, TestOffsets[eyeIndex, j, i].yIdealVal);
                    float normmousex = 0;
                    float normmousey = 0;

                    // The mouse offset from the plot centre is multiplied by 2 to undo the 0.5
                    // ScaleTransform and divided by the fit ratio, so 30 px right at ratio 0.5
                    // becomes 30 × 2 / 0.5 = 120 units; the fitted image is centred in the box, so
                    // both centres coincide.
                    if (eyeIndex == 0) normmousey = (mousePosY - (LeftResultBounds.Y + LeftResultBounds.Height / 2)) * 2 / leftRatio;
                    else normmousey = (mousePosY - (RightResultBounds.Y + RightResultBounds.Height / 2)) * 2 / rightRatio;

                    if (eyeIndex == 0) normmousex = (mousePosX - (LeftResultBounds.X + LeftResultBounds.Width / 2)) * 2 / leftRatio;
                    else normmousex = (mousePosX - (RightResultBounds.X + RightResultBounds.Width / 2)) * 2 / rightRatio;

                    gfx.FillEllipse(Brushes.Black, drawidealpoint.X - referencePointDotRadius / 2, drawidealpoint.Y - referencePointDotRadius / 2, referencePointDotRadius, referencePointDotRadius);

                    if (Math.Abs(normmousex - (drawpoint.X)) <= referencePointTouchRadius && Math.Abs(normmousey - (drawpoint.Y)) <= referencePointTouchRadius)
                    {
                        gfx.FillEllipse(System.Drawing.Brushes.Red, drawpoint.X - referencePointDotRadius / 2, drawpoint.Y - referencePointDotRadius / 2, referencePointDotRadius, referencePointDotRadius);
                        gfx.DrawLine(ResultLinkPen, drawpoint.X, drawpoint.Y, drawidealpoint.X, drawidealpoint.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Gives two-letter labels to the four corners and the two ends of the middle row, mirrored
        /// between eyes; every other point gets "". For a 3 × 3 grid the middle row is ypos = 3 / 2
        /// = 1.
        /// </summary>
        string GetPointLabelString(int xpos, int ypos, int eyeIndex)
        {
            string result = "";

            if (xpos == 0)
            {
                if (ypos == 0)
                {
                    if (eyeIndex == 0) result = "SR";
                    else result = "IO";
                }
                if (ypos == dimY - 1)
                {
                    if (eyeIndex == 0) result = "IR";
                    else result = "SO";
                }
            }

            if (xpos == dimX - 1)
            {
                if (ypos == 0)
                {
                    if (eyeIndex == 0) result = "IO";
                    else result = "SR";
                }
                if (ypos == dimY - 1)
                {
                    if (eyeIndex == 0) result = "SO";
                    else result = "IR";
                }
            }

            if (ypos == dimX / 2)
            {
                if (xpos == 0)
                {
                    if (eyeIndex == 0) result = "LR";
                    else result = "MR";
                }
                if (xpos == dimY - 1)
                {
                    if (eyeIndex == 0) result = "MR";
                    else result = "LR";
                }
            }

            return result;
        }

        /// <summary>
        /// Moves labels off their points: 10 px right by default, 55–65 px left on the left column,
        /// and 20 px up on the top row and the middle-row ends.
        /// </summary>
        void DrawPointLabel(Graphics gfx, int xpos, int ypos, PointF drawLocation, int eyeIndex)
        {
            string label = GetPointLabelString(xpos, ypos, eyeIndex);
            float xoffset = 10;
            float yoffset = 0;
            if (xpos == 0)
            {
                if (ypos == 0)
                {
                    xoffset = -55;
                    yoffset = -20;
                }
                if (ypos == dimY - 1)
                {
                    xoffset = -55;
                }
            }
            if (xpos == dimX - 1)
            {
                if (ypos == 0)
                {
                    yoffset = -20;
                }
            }

            if (ypos == dimX / 2)
            {
                if (xpos == 0)
                {
                    yoffset = -20;
                    xoffset = -65;
                }
                if (xpos == dimY - 1)
                {
                    yoffset = -20;
                }
            }
            gfx.DrawString(label, labelFont, Brushes.Black, drawLocation.X + xoffset, drawLocation.Y + yoffset);
        }

        /// <summary>
        /// Draws the measured grid as columns then rows through warped measured points; red is used
        /// when the mouse is on that eye's half of the form.
        /// </summary>
        void drawresultgrid(Graphics gfx, int eyeIndex)
        {
            bool drawred = false;
            if ((mousePosX < this.Width / 2 && eyeIndex == 0) || (mousePosX > this.Width / 2 && eyeIndex == 1)) drawred = true;
            List<PointF> points = new List<PointF>();

            for (int i = 0; i < dimX; i++)
            {
                points.Clear();
                for (int j = 0; j < dimY; j++)
                {
                    PointF p = translatePoint(TestOffsets[eyeIndex, i, j].xVal, TestOffsets[eyeIndex, i, j].yVal);
                    points.Add(p);
                }
                if (drawred)
                    gfx.DrawLines(RedResultPen, points.ToArray());
                else
                    gfx.DrawLines(Pens.Black, points.ToArray());

            }
            for (int j = 0; j < dimY; j++)
            {
                points.Clear();
                for (int i = 0; i < dimX; i++)
                {
                    PointF p = translatePoint(TestOffsets[eyeIndex, i, j].xVal, TestOffsets[eyeIndex, i, j].yVal);
                    points.Add(p);
                }
                if (drawred)
                    gfx.DrawLines(RedResultPen, points.ToArray());
                else
                    gfx.DrawLines(BlackResultPen, points.ToArray());
            }
        }

        /// <summary>
        /// Pushes a point outward by the ratio of its slant distance from the eye to the straight
        /// viewing distance: with D = 2540 and (300, 400), d = 500, r ≈ 2588.7, k ≈ 1.0192, giving
        /// (305.76, 407.67); the centre stays where it is, with k = 1.
        /// </summary>
        PointF translatePoint(float xval, float yval)
        {
            float yd, xd; //the final value returned
            float d = (float)Math.Sqrt((yval * yval) + (xval * xval)); //the circular distance from the origin in the display
            float r = (float)Math.Sqrt((d * d) + (pixelmondistance * pixelmondistance)); // the radial distance from the focal point of the eye
            float k = r / pixelmondistance; //Amount to scale r-distance by
            //Find co-ords on the eye
            yd = (float)Math.Round(yval * k, 2);
            xd = (float)Math.Round(xval * k, 2);
            return new PointF(xd, yd);
        }

        /// <summary>
        /// Returns if not even one 22 px row fits; otherwise rows = height / 22 capped at dimX ×
        /// dimY, and columns = that count divided by rows, rounded up, so 100 px gives 4 rows and 9
        /// / 4 = 2.25 gives 3 columns, centred in the area.
        /// </summary>
        void DrawResultData(Graphics gfx, int eyeIndex)
        {
            string EyeLetter = "L";
            int cellHeight = 22;
            int cellWidth = 225;
            int padding = 2;
            Rectangle DataRect = LeftResultDataBounds;
            if (eyeIndex == 1)
            {
                EyeLetter = "R";
                DataRect = RightResultDataBounds;
            }
            if (DataRect.Height < cellHeight) return;

            int rowsPerPage = (DataRect.Height / cellHeight);
            if (rowsPerPage > dimX * dimY) rowsPerPage = dimX * dimY;
            float noOfPages = ((float)(dimX * dimY) / rowsPerPage);
            int colsPerPage = (int)noOfPages;
            if (noOfPages - colsPerPage > 0) colsPerPage++;
            int xpos = DataRect.X + (DataRect.Width - (cellWidth * colsPerPage)) / 2;
            int ypos = DataRect.Y + (DataRect.Height - (cellHeight * rowsPerPage)) / 2;

            // The same image is drawn at the horizontal centre of the form, 50 px below the table
            // top, once per eye.
            RectangleF SESImageBounds = new RectangleF(this.Width / 2f - 135, ypos + 50, 270, 108);
            gfx.DrawImage(Properties.Resources.SES_medium, SESImageBounds);

            int curx = xpos;
            int cury = ypos;
            int itemcnt = 1;

            for (int j = 0; j < dimY; j++)
            {
                for (int i = 0; i < dimX; i++)
                {
                    TestOffset curtestoffset = TestOffsets[eyeIndex, i, j];

                    string curdot = GetPointLabelString(i, j, eyeIndex);

                    //draw Borders (middle line)
                    gfx.DrawRectangle(BorderPen, curx, cury, cellWidth, cellHeight);
                    //Draw Index
                    gfx.DrawString("" + itemcnt, resultlabelFont, Brushes.Black, curx + padding + 3, cury + padding);
                    //Draw Middle line centred on cell - Draws the LX/RX box
                    gfx.DrawLine(BorderPen, curx + 25, cury, curx + 25, cury + cellHeight);

                    // Draw Text
                    if (curdot != "") gfx.DrawString(EyeLetter + curdot, resultvalueFont, Brushes.Black, curx + 30, cury + padding);

                    gfx.DrawLine(BorderPen, curx + 75, cury, curx + 75, cury + cellHeight);

                    // Deviation is measured minus ideal in pixels, divided by DiopterSizePixel and
                    // shown to one decimal; 60 px right at 25 px per unit gives "2.4 eso" for eye
                    // 0 and "2.4 exo" for eye 1, and a component that is not finite is left out of
                    // the text.
                    float xDeviation = curtestoffset.xVal - curtestoffset.xIdealVal;
                    float yDeviation = curtestoffset.yVal - curtestoffset.yIdealVal;

                    string deviationText = "";

                    if (!float.IsInfinity(xDeviation) && !float.IsNaN(xDeviation))
                    {
                        xDeviation = xDeviation / DiopterSizePixel;
                        deviationText += Math.Abs(xDeviation).ToString("0.0");
                        if (xDeviation >= 0)
                            if (eyeIndex == 0) deviationText += " eso";
                            else deviationText += " exo";
                        else
                            if (eyeIndex == 0) deviationText += " exo";
                        else deviationText += " eso";
                    }

                    // Screen y grows downward, so a measured point below its target (y ≥ 0) is
                    // labelled "hypo" and one above it "hyper".
                    if (!float.IsInfinity(yDeviation) && !float.IsNaN(yDeviation))
                    {
                        if (deviationText != "") deviationText += ", ";


                        yDeviation = yDeviation / DiopterSizePixel;
                        deviationText += Math.Abs(yDeviation).ToString("0.0");
                        if (yDeviation >= 0)
                            deviationText += " hypo";
                        else deviationText += " hyper";
                    }

                    gfx.DrawString(deviationText, resultvalueFont, Brushes.Black, curx + 85, cury + padding);

                    // Cells run down the current column; when the next one would pass the bottom
                    // it wraps to a new column, and drawing stops once a column would not fit
                    // across; itemcnt numbers the points 1–9 in row order.
                    cury += cellHeight;
                    if (cury + cellHeight > DataRect.Y + DataRect.Height)
                    {
                        cury = ypos;
                        curx += cellWidth + margin;
                        if (curx + cellWidth > DataRect.X + DataRect.Width) return;
                    }
                    itemcnt++;
                }
            }
        }

        /// <summary>
        /// Ring colour is red for eye 0 and green for eye 1.
        /// </summary>
        void drawtarget(System.Drawing.Graphics gfx)
        {
            if (curEyeIndex == 0)
                gfx.DrawEllipse(RedPen, xTargetPos - innercircradius, yTargetPos - innercircradius, innercircradius * 2, innercircradius * 2);
            else
                gfx.DrawEllipse(GreenPen, xTargetPos - innercircradius, yTargetPos - innercircradius, innercircradius * 2, innercircradius * 2);
        }

        /// <summary>
        /// Hides both panels and turns off help; testRunning hides the toolbar and captures the
        /// mouse, and the instruction screen with its continue button shows until pbStartTest is
        /// clicked.
        /// </summary>
        void StartTest()
        {
            pnlOptions.Visible = false;
            pnlWelcome.Visible = false;
            DrawPractitionerHelp = false;
            tbtnHelp.Checked = DrawPractitionerHelp;
            showResults = false;
            testRunning = true;
            ShowPatientInstructions = true;
            curEyeIndex = 0;
            fillOffsetLists();
            this.Invalidate();
        }

        /// <summary>
        /// With FirstPoint it starts eye 0 at the first pending point; otherwise it stores the
        /// shown point, removes it, and moves to the next pending point, then to eye 1, then to the
        /// results screen.
        /// </summary>
        void gotoNextPoint(bool FirstPoint)
        {
            if (FirstPoint)
            {
                ShowPatientInstructions = false;
                showLeftEyeMessage = false;
                curEyeIndex = 0;
                curOffset = 0;
                // Target position uses the same spacing as the ideal values in fillOffsetList, so
                // each target lies exactly on its ideal point.
                xTargetPos = (xRadius * -1) + (xRadius * 2 * offsetList[curEyeIndex][curOffset].X / (dimX - 1));
                yTargetPos = (yRadius * -1) + (yRadius * 2 * offsetList[curEyeIndex][curOffset].Y / (dimY - 1));
            }
            else
            {
                if (curOffset != -1)
                {
                    offsetsDone[curEyeIndex].Add(offsetList[curEyeIndex][curOffset]);

                    // Stored under the point's grid coordinates, so the results are read by grid
                    // position and not by test order.
                    TestOffsets[curEyeIndex, offsetList[curEyeIndex][curOffset].X, offsetList[curEyeIndex][curOffset].Y] = new TestOffset(markerX, markerY, xTargetPos, yTargetPos);

                    offsetList[curEyeIndex].RemoveAt(curOffset);
                }
                // After the removal, index curOffset refers to the next point in list order.
                if (offsetList[curEyeIndex].Count >= 1)
                {
                    xTargetPos = (xRadius * -1) + (xRadius * 2 * offsetList[curEyeIndex][curOffset].X / (dimX - 1));
                    yTargetPos = (yRadius * -1) + (yRadius * 2 * offsetList[curEyeIndex][curOffset].Y / (dimY - 1));
                }
                else if (curEyeIndex == 0)
                {
                    showRightEyeMessage = false;
                    // Eye 1 starts at the same index, the first point of its own list.
                    curEyeIndex = 1;
                    xTargetPos = (xRadius * -1) + (xRadius * 2 * offsetList[curEyeIndex][curOffset].X / (dimX - 1));
                    yTargetPos = (yRadius * -1) + (yRadius * 2 * offsetList[curEyeIndex][curOffset].Y / (dimY - 1));
                }
                else
                {
                    //Test Done
                    //Calculate Results
                    testRunning = false;
                    // Ending the test shows the toolbar and releases the mouse through
                    // testRunning, then restores the cursor and switches to the results screen.
                    MouseVisible = true;
                    showResults = true;
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// One grid point's measured and ideal positions, in pixels relative to the form centre;
        /// ToString writes "x:xIdeal, y:yIdeal".
        /// </summary>
        struct TestOffset
        {
            public float xVal;
            public float yVal;
            public float xIdealVal;
            public float yIdealVal;

            public TestOffset(float _xVal, float _yVal, float _xIdealVal, float _yIdealVal)
            {
                xVal = _xVal;
                yVal = _yVal;
                xIdealVal = _xIdealVal;
                yIdealVal = _yIdealVal;
            }

            public override string ToString()
            {
                string result = xVal + ":" + xIdealVal + ", " + yVal + ":" + yIdealVal;
                return result;
            }
        }
        /// <summary>
        /// Indexed [eye, x, y] and allocated by Init.
        /// </summary>
        TestOffset[,,] TestOffsets;
        PointF[,] referenceGrid;

        /// <summary>
        /// Field radii in pixels, both set by RecalcFieldSize to half of 70% of the form's smaller
        /// side, truncated to an integer.
        /// </summary>
        float xRadius;
        float yRadius;

        /// <summary>
        /// Places the two plots side by side in the top half below an 80 px header, and the tables
        /// beneath them; with width 1016 and margin 5 each plot is (1016 - 20) / 2 = 498 px wide.
        /// </summary>
        void RecalcSizes()
        {
            headerHeight = 80;  
            LeftResultBounds = new Rectangle(margin, headerHeight + margin, (this.Width - margin * 4) / 2, (int)(this.Height * 0.50) - margin * 2);
            RightResultBounds = new Rectangle((this.Width / 2) + margin, headerHeight + margin, (this.Width - margin * 4) / 2, (int)(this.Height * 0.50) - margin * 2);

            int ResultWidth = (this.Width/2)-(margin*4);
            int ResultHeight = this.Height-((int)(this.Height * 0.50)+headerHeight+(margin*2)+footerHeight+50);

            LeftResultDataBounds = new Rectangle((int)(this.Width * 0.25f-(ResultWidth/2)), (int)((headerHeight+30) + this.Height * 0.50)+ margin, ResultWidth, ResultHeight);
            RightResultDataBounds = new Rectangle((int)(this.Width * 0.75f - (ResultWidth / 2)), (int)((headerHeight + 30) + this.Height * 0.50) + margin, ResultWidth, ResultHeight);

        }

        void RecalcFieldSize()
        {
            // With height 734 and width 1016: field 734 × 0.7 = 513.8 px, radius 256; 513.8 ×
            // 0.1968 / 2 ≈ 50.56, atan(50.56 / 500) ≈ 0.1008, times 200 ≈ 20.2 shown as
            // DisplayDegs; DiopterSizePixel = 500 / 100 / 0.1968 ≈ 25.4.
            DiopterSizePixel = (monitordistance / 100) / pixelsize;

            float maxfieldsize = this.Height;
            if (this.Width < maxfieldsize) maxfieldsize = this.Width;
            maxfieldsize = maxfieldsize * 0.7f;
            xRadius = yRadius = (int)(maxfieldsize / 2);

            float screenfielddistcm = maxfieldsize * pixelsize / 2;
            float radfieldangle = (float)Math.Atan(screenfielddistcm / monitordistance);
            DisplayDegs = radfieldangle * 200;

            lblMaxFieldSize.Text = "" + DisplayDegs;

        }

        /// <summary>
        /// Hides and confines the cursor, then starts eye 0 at its first point, which also
        /// dismisses the instruction screen.
        /// </summary>
        private void pbStartTest_Click(object sender, EventArgs e)
        {
            MouseVisible = false;
            gotoNextPoint(true);
        }

        private void frmMain_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+K turns key mode on or off; while it is on, F switches the window between no
            // border and a sizable border.
            if (e.KeyCode==Keys.K && e.Control) EnableKeys = !EnableKeys;
            if (!EnableKeys) return;
            if (e.KeyCode == Keys.F)
            {
                if (FormBorderStyle == System.Windows.Forms.FormBorderStyle.Sizable)
                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                else
                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            }
        }

    }
}
