/*
 * A small borderless window with a message, shown on its own thread while the program works.
 * KillMe closes it; it must run on the window's thread, so callers invoke it there once IsUp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SolteRia.Properties;

namespace SolteRia.CustomComponents.Busy
{
    public class SystemBusy : KryptonForm
    {
        private IContainer components;
        private KryptonPanel kryptonPanel;
        private PictureBox pbProgress;
        private KryptonLabel lblMessage;

        public SystemBusy(string message)
        {
            InitializeComponent();
            this.lblMessage.Values.Text = message;
        }

        /// <summary>
        /// Set on the window's own thread once showing it has finished, so that KillMe, invoked from
        /// another thread, cannot close it while it is still being shown.
        /// </summary>
        public bool IsUp { get { return up; } }
        private volatile bool up;

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            up = value;
        }

        public void KillMe(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.kryptonPanel = new KryptonPanel();
            this.pbProgress = new PictureBox();
            this.lblMessage = new KryptonLabel();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.lblMessage);
            this.kryptonPanel.Controls.Add(this.pbProgress);
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Name = "kryptonPanel";
            // 
            // pbProgress
            // 
            this.pbProgress.Image = Resources.progress_animate;
            this.pbProgress.Location = new Point(12, 12);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new Size(32, 32);
            this.pbProgress.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(56, 20);
            this.lblMessage.Name = "lblMessage";
            // 
            // SystemBusy
            // 
            this.ClientSize = new Size(240, 56);
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SystemBusy";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
