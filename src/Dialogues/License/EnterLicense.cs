/*
 * The licence wizard's online activation panel: the licence ID and password go to the licensing
 * library, and ActivationComplete is raised only when it accepts them; a refusal is shown to the
 * user.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace _Mod_Registration
{
    public class EnterLicense : UserControl
    {
        /// <summary>
        /// Must be set by the owner before the button is clicked, because both activate and the
        /// refusal message read it.
        /// </summary>
        public SKCLNET.LFile LFile1;

        /// <summary>
        /// Raised only on acceptance. After a refusal the panel keeps the entries so the user can
        /// correct them.
        /// </summary>
        public event EventHandler ActivationComplete;

        protected KryptonLabel lblLicenseID;
        protected KryptonLabel lblPassword;
        protected TextBox tbLicenseID;
        protected TextBox tbPassword;
        private KryptonButton btnActivate;

        public EnterLicense() { InitializeComponent(); }

        /// <summary>Hands the two entries to the licensing library; true when it accepts them.</summary>
        protected virtual bool activate(string first, string second)
        {
            // ManualActivation overrides this, so the click handler below serves both panels
            // unchanged.
            return LFile1.ActivateOnline(first, second);
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            // The box texts go as typed, untrimmed.
            if (activate(tbLicenseID.Text, tbPassword.Text))
            {
                ActivationComplete?.Invoke(this, e);
            }
            else
            {
                // LastError is read only after a refusal.
                MessageBox.Show(LFile1.LastError, "Activation");
            }
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.lblLicenseID = new KryptonLabel();
            this.lblPassword = new KryptonLabel();
            this.tbLicenseID = new TextBox();
            this.tbPassword = new TextBox();
            this.btnActivate = new KryptonButton();
            this.SuspendLayout();
            // 
            // lblLicenseID
            // 
            this.lblLicenseID.Location = new Point(10, 20);
            this.lblLicenseID.Name = "lblLicenseID";
            this.lblLicenseID.Values.Text = "License ID";
            // 
            // tbLicenseID
            // 
            this.tbLicenseID.Location = new Point(100, 18);
            this.tbLicenseID.Name = "tbLicenseID";
            this.tbLicenseID.Size = new Size(220, 20);
            this.tbLicenseID.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new Point(10, 55);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Values.Text = "Password";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new Point(100, 53);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new Size(220, 20);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // btnActivate
            // 
            this.btnActivate.Location = new Point(230, 90);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new Size(90, 25);
            this.btnActivate.TabIndex = 2;
            this.btnActivate.Values.Text = "&Activate";
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            // 
            // EnterLicense
            // 
            this.Controls.Add(this.lblLicenseID);
            this.Controls.Add(this.tbLicenseID);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.btnActivate);
            this.Name = "EnterLicense";
            this.Size = new Size(340, 210);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
