/*
 * The licence wizard's manual activation panel: the two registration codes go to the licensing
 * library, and ActivationComplete is raised only when it accepts them; a refusal is shown to the
 * user.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace _Mod_Registration
{
    public class ManualActivation : UserControl
    {
        public SKCLNET.LFile LFile1;

        public event EventHandler ActivationComplete;

        private KryptonLabel lblCode1;
        private KryptonLabel lblCode2;
        private TextBox tbCode1;
        private TextBox tbCode2;
        private KryptonButton btnActivate;

        public ManualActivation() { InitializeComponent(); }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            if (LFile1.ActivateManual(tbCode1.Text, tbCode2.Text))
            {
                ActivationComplete?.Invoke(this, e);
            }
            else
            {
                MessageBox.Show(LFile1.LastError, "Activation");
            }
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.lblCode1 = new KryptonLabel();
            this.lblCode2 = new KryptonLabel();
            this.tbCode1 = new TextBox();
            this.tbCode2 = new TextBox();
            this.btnActivate = new KryptonButton();
            this.SuspendLayout();
            // 
            // lblCode1
            // 
            this.lblCode1.Location = new Point(10, 20);
            this.lblCode1.Name = "lblCode1";
            this.lblCode1.Values.Text = "Code 1";
            // 
            // tbCode1
            // 
            this.tbCode1.Location = new Point(100, 18);
            this.tbCode1.Name = "tbCode1";
            this.tbCode1.Size = new Size(220, 20);
            this.tbCode1.TabIndex = 0;
            // 
            // lblCode2
            // 
            this.lblCode2.Location = new Point(10, 55);
            this.lblCode2.Name = "lblCode2";
            this.lblCode2.Values.Text = "Code 2";
            // 
            // tbCode2
            // 
            this.tbCode2.Location = new Point(100, 53);
            this.tbCode2.Name = "tbCode2";
            this.tbCode2.Size = new Size(220, 20);
            this.tbCode2.TabIndex = 1;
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
            // ManualActivation
            // 
            this.Controls.Add(this.lblCode1);
            this.Controls.Add(this.tbCode1);
            this.Controls.Add(this.lblCode2);
            this.Controls.Add(this.tbCode2);
            this.Controls.Add(this.btnActivate);
            this.Name = "ManualActivation";
            this.Size = new Size(340, 210);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
