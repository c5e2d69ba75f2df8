/*
 * Shows the activation dialog. The user either types a code, which is compared with a fixed value
 * and stored under the current user's Software\IxtaTec registry key, or asks for the code by
 * email. An email request runs SendMail on a new thread, which calls the auth service and pMailer
 * and then raises the private mailsendcompleted or mailsendfailed event; the constructor
 * subscribes both handlers. Closing the dialog starts a background notification mail unless
 * IgnoreActivationMailSent is already set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using System.Net.Mail;
using Libraries;
using Microsoft.Win32;

namespace IxtaTec
{
    public class dlgActivate : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.PictureBox btnEmailCode;
        private System.Windows.Forms.PictureBox btnActivate;
        private System.Windows.Forms.PictureBox btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgActivate));
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.btnEmailCode = new System.Windows.Forms.PictureBox();
            this.btnActivate = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmailCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActivate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(166, 361);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(197, 20);
            this.txtCode.TabIndex = 5;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(166, 299);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(197, 20);
            this.txtEmail.TabIndex = 5;
            // 
            // btnEmailCode
            // 
            this.btnEmailCode.BackColor = System.Drawing.Color.Transparent;
            this.btnEmailCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEmailCode.Image = ((System.Drawing.Image)(resources.GetObject("btnEmailCode.Image")));
            this.btnEmailCode.Location = new System.Drawing.Point(369, 289);
            this.btnEmailCode.Name = "btnEmailCode";
            this.btnEmailCode.Size = new System.Drawing.Size(156, 45);
            this.btnEmailCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnEmailCode.TabIndex = 8;
            this.btnEmailCode.TabStop = false;
            this.btnEmailCode.Click += new System.EventHandler(this.btnEmailCode_Click);
            // 
            // btnActivate
            // 
            this.btnActivate.BackColor = System.Drawing.Color.Transparent;
            this.btnActivate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActivate.Image = global::IxtaTec.Properties.Resources.Activateb;
            this.btnActivate.Location = new System.Drawing.Point(369, 351);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(155, 44);
            this.btnActivate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnActivate.TabIndex = 8;
            this.btnActivate.TabStop = false;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = global::IxtaTec.Properties.Resources.ignoreb;
            this.btnClose.Location = new System.Drawing.Point(369, 483);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(152, 44);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnClose.TabIndex = 8;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dlgActivate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::IxtaTec.Properties.Resources.HESS_registration_no_inputs;
            this.ClientSize = new System.Drawing.Size(551, 552);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.btnEmailCode);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.txtCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "dlgActivate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "fmrActivate";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.dlgActivate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnEmailCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActivate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created together with the form; SendMail uses it from its worker thread.
        /// </summary>
        AuthService.Authentication myAuthService = new AuthService.Authentication();

        /// <summary>
        /// Set after the first close starts the notification thread; while it is true, closing
        /// sends nothing.
        /// </summary>
        internal bool IgnoreActivationMailSent = false;

        public dlgActivate()
        {
            InitializeComponent();

            this.mailsendcompleted += new VoidDelegate(dlgActivate_mailsendcompleted);
            this.mailsendfailed += new VoidDelegate(dlgActivate_mailsendfailed);
         
        }

  
        void dlgActivate_mailsendfailed()
        {
            // Raised from the SendMail worker thread, so the handler re-enters itself through
            // Invoke to show the message box on the UI thread.
            if (this.InvokeRequired)
                this.Invoke(new VoidDelegate(dlgActivate_mailsendfailed));
            else
                MessageBox.Show("Unable to establish internet connection.\n\nIf the problem persists, please contact us on 0860000000 or email us at support@northwind-optical.example", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        void dlgActivate_mailsendcompleted()
        {
            // Has no Invoke check, so this message box is shown from the SendMail worker thread.
            MessageBox.Show("Completed. Please check your email for you Activation Code.", "Activation Code Sent", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private delegate void TextDelegate(string Text);
        private delegate void VoidDelegate();

        private void btnActivate_Click(object sender, EventArgs e)
        {
            if (txtCode.Text == "SH145-73JD8-K94J2")
            {
                // OpenSubKey returns null when the key does not exist, so the key is created with
                // write access before the value is stored.
                RegistryKey reg = Registry.CurrentUser.OpenSubKey("Software\\IxtaTec", true);
                if (reg == null)
                {
                    reg = Registry.CurrentUser.CreateSubKey("Software\\IxtaTec", RegistryKeyPermissionCheck.ReadWriteSubTree);
                }

                reg.SetValue("ActivationCode", "SH145-73JD8-K94J2");

                MessageBox.Show("Thank you for activating.", "Activation Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.Close();
            }
            else
            {
                MessageBox.Show("Invalid Activation Code", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (!IgnoreActivationMailSent)
            {
                Thread x = new Thread(new ThreadStart(SendIgnoreActivationMail));
                x.Start();
                // The flag is set right after the thread starts, without waiting for the send, so
                // a failed send is not retried on a later close.
                this.IgnoreActivationMailSent = true;
            }

            this.Close();
        }

        private void dlgActivate_Load(object sender, EventArgs e)
        {

        }

        private event VoidDelegate mailsendfailed;
        private event VoidDelegate mailsendcompleted;

        /// <summary>
        /// Runs on its own thread, and any exception is swallowed, so the user sees nothing whether
        /// or not the notification arrives.
        /// </summary>
        private void SendIgnoreActivationMail()
        {
            try
            {

                string Recipient = "sales@northwind-optical.example";
                string RecipientName = "Sales";

                string Subject = "IxtaTec ignore activation";

                // The machine name identifies the client in both the plain-text and the HTML
                // version.
                string TextBody = "Hi there,\n\nThe client " + Environment.MachineName + " ignored the free activation code";
                string HTMLBody = "Hi there,<br><br>The client " + Environment.MachineName + " ignored the free activation code";

                pMailer.SendTransactionalMail("sales@northwind-optical.example", "Northwind Optical", Recipient, RecipientName, Subject, TextBody, HTMLBody, "IxtaTec.DO");

               
            }
            catch
            {
                // send did not go well.
            }

        }

        /// <summary>
        /// Takes object because it is started through ParameterizedThreadStart; the argument is the
        /// address typed into txtEmail.
        /// </summary>
        private void SendMail(object email)
        {

            try
            {
                string Recipient = (string)email;

                // The auth service call comes first; if it throws, neither mail is sent and
                // mailsendfailed is raised.
                myAuthService.SENDHESSEMAIL("YOUR_AUTH_SERVICE_KEY", Recipient);

                string HTMLBody = "<font face='Arial' size='4'><p> Hi there </p>" +
                                 "<br><p> Thank you for activating the Bluefield Vision Care HESS EOM test. " +
                                 "Remember to check back regularly for HESS updates, improvements and Bluefield Vision Care software promotions.</p><br><br>" +
                                 "<p> <b> IxtaTec EOM test Activation code:  <font color='#F100000' size='5'>SH145-73JD8-K94J2</font> </b></p><br><br>" +
                                 "<p> The Bluefield Vision Care support centre</p></font>";


                string TextBody = "Hi there\n" +
                                  "Thank you for activating the Bluefield Vision Care HESS EOM test. " +
                                  "Remember to check back regularly for HESS updates, improvements and Bluefield Vision Care software promotions.\n\n" +
                                  "IxtaTec EOM test Activation code:  SH145-73JD8-K94J2\n\n" +
                                  "The Bluefield Vision Care support centre";


                // The customer mail carries the activation code in both text and HTML form and
                // uses an empty recipient name.
                pMailer.SendTransactionalMail("sales@northwind-optical.example", "Northwind Optical", Recipient, "", "Thank you for activating IxtaTec", TextBody, HTMLBody, "IxtaTec");
                

                string TextBody2 = "Activation mail requested for " + Recipient;

                // A second mail, with an empty HTML body, reports the requested address back to
                // the sending address.
                pMailer.SendTransactionalMail("sales@northwind-optical.example", "Northwind Optical", "sales@northwind-optical.example", "Sales", "IxtaTec activation request", TextBody2, "", "IxtaTec.DO");

              
                // Reached only after all three calls return. A failure in any call skips the calls
                // after it and raises mailsendfailed instead.
                if (this.mailsendcompleted != null)
                    this.mailsendcompleted();
            }
            catch
            {
                // send did not go well.

                if (this.mailsendfailed != null)
                    this.mailsendfailed();
            }

        }

        private void btnEmailCode_Click(object sender, EventArgs e)
        {
            
            bool ErMail = false;

            // An address passes once it contains both "@" and "." anywhere, so "a.b@c" passes
            // while "a@b" and an empty box fail.
            if (txtEmail.Text == "") ErMail = true ;

            if (txtEmail.Text.IndexOf("@") == -1 || txtEmail.Text.IndexOf(".") == -1)
                ErMail = true;

            if (ErMail)
                MessageBox.Show("Please provide a valid email address", "Invalid Email Address", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                // The send runs on a new thread so the dialog stays responsive; the outcome
                // arrives through the two events.
                Thread x = new Thread(new ParameterizedThreadStart(SendMail));
                x.Start(txtEmail.Text);

            }
        }
    }
}
