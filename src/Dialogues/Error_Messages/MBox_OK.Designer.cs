using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SolteRia.Dialogues.Error_Messages
{
    public class MBox_OK : KryptonForm
    {
        private IContainer components;
        private KryptonManager kryptonManager;
        private KryptonPanel kryptonPanel;
        private RichTextBox rtbMessage;
        private KryptonButton btnOK;
        string MB_Title;
        string MB_Message;

        /// <summary>
        /// Message Box with a message
        /// </summary>
        /// <param name="Message">Message Text</param>
        /// <param name="Title">Title of the message box</param>
        public MBox_OK(string Message, string Title)
        {
            InitializeComponent();
            MB_Message = Message;
            MB_Title = Title;
        }

        #region Buttons

        private void MBox_OK_Load(object sender, EventArgs e)
        {
            IPalette palette = KryptonManager.CurrentGlobalPalette;
            this.rtbMessage.BackColor = palette.GetBackColor1(PaletteBackStyle.InputControlStandalone, PaletteState.Normal);
            this.rtbMessage.Text = MB_Message;
            this.Text = MB_Title;
        }

        private void btnOK_Click(object sender, EventArgs e)
        { this.Close(); }

        #endregion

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
            this.kryptonManager = new KryptonManager(this.components);
            this.kryptonPanel = new KryptonPanel();
            this.rtbMessage = new RichTextBox();
            this.btnOK = new KryptonButton();
            ((ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.rtbMessage);
            this.kryptonPanel.Controls.Add(this.btnOK);
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Location = new Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new Size(247, 120);
            this.kryptonPanel.TabIndex = 0;
            // 
            // rtbMessage
            // 
            this.rtbMessage.BorderStyle = BorderStyle.None;
            this.rtbMessage.Cursor = Cursors.Arrow;
            this.rtbMessage.Location = new Point(13, 13);
            this.rtbMessage.Name = "rtbMessage";
            this.rtbMessage.Size = new Size(228, 66);
            this.rtbMessage.TabIndex = 1;
            this.rtbMessage.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnOK.Location = new Point(76, 83);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 25);
            this.btnOK.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Values.ExtraText = "";
            this.btnOK.Values.Image = null;
            this.btnOK.Values.ImageStates.ImageCheckedNormal = null;
            this.btnOK.Values.ImageStates.ImageCheckedPressed = null;
            this.btnOK.Values.ImageStates.ImageCheckedTracking = null;
            this.btnOK.Values.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // MBox_OK
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(247, 120);
            this.ControlBox = false;
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "MBox_OK";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MBox_OK";
            this.Load += new EventHandler(this.MBox_OK_Load);
            ((ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
