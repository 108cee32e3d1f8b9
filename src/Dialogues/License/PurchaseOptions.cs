/*
 * The licence wizard's first panel: four choices, each raising its own event for Register to
 * act on. LFile1 is the licensing library handed on by Register.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace _Mod_Registration
{
    public class PurchaseOptions : UserControl
    {
        public SKCLNET.LFile LFile1;

        /// <summary>
        /// Each button's handler raises only its own event. With no subscriber, the ?. makes a
        /// click do nothing. The sender passed on is this panel, not the button.
        /// </summary>
        public event EventHandler PurchaseClicked;
        public event EventHandler RegisterClicked;
        public event EventHandler TrialClicked;
        public event EventHandler ManualClicked;

        private KryptonButton btnPurchase;
        private KryptonButton btnRegister;
        private KryptonButton btnManual;
        private KryptonButton btnTrial;

        public PurchaseOptions() { InitializeComponent(); }

        private void btnPurchase_Click(object sender, EventArgs e) { PurchaseClicked?.Invoke(this, e); }
        private void btnRegister_Click(object sender, EventArgs e) { RegisterClicked?.Invoke(this, e); }
        private void btnManual_Click(object sender, EventArgs e) { ManualClicked?.Invoke(this, e); }
        private void btnTrial_Click(object sender, EventArgs e) { TrialClicked?.Invoke(this, e); }

        #region Designer generated code

        /// <summary>
        /// The buttons are stacked 50 px apart from y 10, with a 40 px height that leaves 10 px
        /// gaps. The last one ends at 200, inside the 210 px panel. TabIndex follows that
        /// top-to-bottom order.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPurchase = new KryptonButton();
            this.btnRegister = new KryptonButton();
            this.btnManual = new KryptonButton();
            this.btnTrial = new KryptonButton();
            this.SuspendLayout();
            // 
            // btnPurchase
            // 
            this.btnPurchase.Location = new Point(20, 10);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new Size(300, 40);
            this.btnPurchase.TabIndex = 0;
            this.btnPurchase.Values.Text = "&Purchase a licence";
            this.btnPurchase.Click += new EventHandler(this.btnPurchase_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new Point(20, 60);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(300, 40);
            this.btnRegister.TabIndex = 1;
            this.btnRegister.Values.Text = "&Register with a licence ID and password";
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
            // 
            // btnManual
            // 
            this.btnManual.Location = new Point(20, 110);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new Size(300, 40);
            this.btnManual.TabIndex = 2;
            this.btnManual.Values.Text = "&Manual activation with two codes";
            this.btnManual.Click += new EventHandler(this.btnManual_Click);
            // 
            // btnTrial
            // 
            this.btnTrial.Location = new Point(20, 160);
            this.btnTrial.Name = "btnTrial";
            this.btnTrial.Size = new Size(300, 40);
            this.btnTrial.TabIndex = 3;
            this.btnTrial.Values.Text = "Continue the &trial";
            this.btnTrial.Click += new EventHandler(this.btnTrial_Click);
            // 
            // PurchaseOptions
            // 
            this.Controls.Add(this.btnPurchase);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnManual);
            this.Controls.Add(this.btnTrial);
            this.Name = "PurchaseOptions";
            this.Size = new Size(340, 210);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
