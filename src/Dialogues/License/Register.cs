/*
 * Runs a licensing wizard that shows one child control at a time in the lower panel of the details
 * splitter. The purchase options control is shown first. Purchase and register replace it with
 * license entry, manual replaces it with manual activation, and Back restores the same purchase
 * options instance. On load the form also sets the current directory to the startup folder and
 * constructs the business logic layer from the stored database type and location. The caller must
 * set LFile1 before showing the form, because every child control receives it. After the form
 * closes, _startApp tells the caller whether the application should start.
 */
using _Mod_Registration;
using SolteRia.BLL;
using SolteRia.CutomClasses.Security;
using SolteRia.Properties;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteRia.Dialogues.License
{
    public class Register : KryptonForm
    {
        /// <summary>
        /// Shown again when Back returns to the purchase options; the first view uses the
        /// designer's label text instead.
        /// </summary>
        private static string titleText     = "You are currently running an unlicensed copy of AQLnet.\nPlease select one of the following options:";
        private static string onlineRegText = "Please enter your License ID and Password below.";
        private static string manualRegText = "Please enter the two registration codes below.";

        /// <summary>
        /// Supplied by the caller and handed to every child control; if it is null, GotoURL in the
        /// purchase handler throws.
        /// </summary>
        public SKCLNET.LFile LFile1;
        /// <summary>
        /// True after activation completes or the trial is chosen, false after Close.
        /// </summary>
        public bool _startApp;
        /// <summary>
        /// Created once per Load and reused by Back, so its state survives a trip to another panel
        /// and back.
        /// </summary>
        private PurchaseOptions purchaseOpts;
        private Settings settings;

        private IContainer components;
        private KryptonManager kryptonManager;
        private KryptonPanel kryptonPanel;
        private KryptonSplitContainer scMain;
        private KryptonSplitContainer scDisplay;
        private PictureBox pictureBox1;
        private KryptonLabel lblTitle;
        private KryptonSplitContainer scDetails;
        private KryptonButton btnBack;
        private KryptonButton kryptonButton1;

        public Register() { InitializeComponent(); }

        private void Register_Load(object sender, EventArgs e)
        {
            // Starts as false so the result means "don't start" until a handler sets it.
            _startApp = false;
            this.scDetails.Panel2.Controls.Clear();

            purchaseOpts          = new PurchaseOptions();
            purchaseOpts.LFile1   = LFile1;
            // link events
            purchaseOpts.PurchaseClicked += new EventHandler(purchaseOpts_PurchaseClicked);
            purchaseOpts.RegisterClicked += new EventHandler(purchaseOpts_RegisterClicked);
            purchaseOpts.TrialClicked    += new EventHandler(purchaseOpts_TrialClicked);
            purchaseOpts.ManualClicked   += new EventHandler(purchaseOpts_ManualClicked);

            this.scDetails.Panel2.Controls.Add(purchaseOpts);
            purchaseOpts.Dock = DockStyle.Fill;

            //add connection to BLL
            settings = new Settings();
            // Set before the location is passed on, so a relative path resolves against the
            // executable's folder rather than the launch folder.
            System.Environment.CurrentDirectory = Application.StartupPath;
            string intDBLocation;
            //this is encrypted
            try
            {
                // If decryption throws, the stored value is used as it stands, so both encrypted
                // and plain settings load.
                intDBLocation = Encryption.Decrypt(settings.DataBase_Location);
            }
            catch
            {
                intDBLocation = settings.DataBase_Location;
            }

            // The instance is discarded; only the effect of its constructor is used.
            new BusinessLogicLayer(settings.DataBase_Type, intDBLocation);
        }

        #region event handlers

        private void purchaseOpts_PurchaseClicked(object sender, EventArgs e)
        {
            this.SuspendLayout();
            string URL = "";
            try
            {
                settings = new Settings();
                System.Environment.CurrentDirectory = Application.StartupPath;
                string intDBLocation;
                //this is encrypted
                try
                {
                    intDBLocation = Encryption.Decrypt(settings.DataBase_Location);
                }
                catch
                {
                    intDBLocation = settings.DataBase_Location;
                }
                //payment link
                string strPC = "AQLQSB";
                URL = @"https://www.payments.example/aqlnet/pay.asp?PC=" + strPC;
            }
            catch
            {
                URL = @"https://www.payments.example/aqlnet/pay.asp?PC=AQLQSB";
            }
            finally
            {
                // Runs in finally, so the page opens and the license-entry panel appears even if
                // building the address threw.
                LFile1.GotoURL(0, 0, URL);

                this.scDetails.Panel2.Controls.Clear();
                EnterLicense _el = new EnterLicense();
                _el.LFile1 = LFile1;
                this.scDetails.Panel2.Controls.Add(_el);
                _el.Dock = DockStyle.Fill;
                this.btnBack.Visible = true;
                // Completion in the child closes this form with _startApp set to true.
                _el.ActivationComplete += new EventHandler(this.ActivationComplete);

                this.lblTitle.Text = onlineRegText;

                this.ResumeLayout();
            }
        }
        private void ActivationComplete(object sender, EventArgs e)
        {
            _startApp = true;
            this.Close();
        }

        /// <summary>
        /// Same panel swap as the purchase path, but without opening the payment page.
        /// </summary>
        private void purchaseOpts_RegisterClicked(object sender, EventArgs e)
        {
            this.SuspendLayout();
            this.scDetails.Panel2.Controls.Clear();
            EnterLicense _el = new EnterLicense();
            _el.LFile1 = LFile1;
            this.scDetails.Panel2.Controls.Add(_el);
            _el.Dock = DockStyle.Fill;
            this.btnBack.Visible = true;
            _el.ActivationComplete += new EventHandler(this.ActivationComplete);

            this.lblTitle.Text = onlineRegText;

            this.ResumeLayout();
        }

        /// <summary>
        /// The trial choice starts the app without any activation.
        /// </summary>
        private void purchaseOpts_TrialClicked(object sender, EventArgs e)
        {
            _startApp = true;
            this.Close();
        }

        /// <summary>
        /// Shows the two-code activation control; its completion goes through the same
        /// ActivationComplete handler.
        /// </summary>
        private void purchaseOpts_ManualClicked(object sender, EventArgs e)
        {
            this.SuspendLayout();
            this.scDetails.Panel2.Controls.Clear();
            ManualActivation _ma = new ManualActivation();
            _ma.LFile1 = LFile1;
            this.scDetails.Panel2.Controls.Add(_ma);
            _ma.Dock = DockStyle.Fill;

            this.btnBack.Visible = true;
            _ma.ActivationComplete += new EventHandler(this.ActivationComplete);

            this.lblTitle.Text = manualRegText;

            this.ResumeLayout();
        }

        /// <summary>
        /// Reuses the purchase options control from Load rather than creating a new one, and hides
        /// Back because that view is the first step.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();

            this.scDetails.Panel2.Controls.Clear();
            this.scDetails.Panel2.Controls.Add(purchaseOpts);
            purchaseOpts.Dock = DockStyle.Fill;

            this.btnBack.Visible = false;

            this.lblTitle.Text = titleText;

            this.ResumeLayout();
        }

        /// <summary>
        /// The Close button; it ends the dialog with _startApp false, so the caller does not start
        /// the app.
        /// </summary>
        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            _startApp = false;
            this.Close();
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Disposes the components container, which owns the Krypton manager, before the base form
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// scMain separates the content from the bottom button row, scDisplay puts the side image
        /// to the left of scDetails, and scDetails holds the title above the panel that the
        /// handlers swap.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Register));
            this.kryptonManager = new KryptonManager(this.components);
            this.kryptonPanel = new KryptonPanel();
            this.scMain = new KryptonSplitContainer();
            this.scDisplay = new KryptonSplitContainer();
            this.pictureBox1 = new PictureBox();
            this.scDetails = new KryptonSplitContainer();
            this.lblTitle = new KryptonLabel();
            this.kryptonButton1 = new KryptonButton();
            this.btnBack = new KryptonButton();
            ((ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((ISupportInitialize)(this.scMain)).BeginInit();
            ((ISupportInitialize)(this.scMain.Panel1)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            ((ISupportInitialize)(this.scMain.Panel2)).BeginInit();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((ISupportInitialize)(this.scDisplay)).BeginInit();
            ((ISupportInitialize)(this.scDisplay.Panel1)).BeginInit();
            this.scDisplay.Panel1.SuspendLayout();
            ((ISupportInitialize)(this.scDisplay.Panel2)).BeginInit();
            this.scDisplay.Panel2.SuspendLayout();
            this.scDisplay.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.scDetails)).BeginInit();
            ((ISupportInitialize)(this.scDetails.Panel1)).BeginInit();
            this.scDetails.Panel1.SuspendLayout();
            ((ISupportInitialize)(this.scDetails.Panel2)).BeginInit();
            this.scDetails.SuspendLayout();
            ((ISupportInitialize)(this.lblTitle)).BeginInit();
            ((ISupportInitialize)(this.kryptonButton1)).BeginInit();
            ((ISupportInitialize)(this.btnBack)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.scMain);
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Location = new Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new Size(456, 324);
            this.kryptonPanel.TabIndex = 0;
            // 
            // scMain
            // 
            this.scMain.Cursor = Cursors.Default;
            this.scMain.Dock = DockStyle.Fill;
            this.scMain.FixedPanel = FixedPanel.Panel2;
            this.scMain.IsSplitterFixed = true;
            this.scMain.Location = new Point(0, 0);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = Orientation.Horizontal;
            this.scMain.Panel1.Controls.Add(this.scDisplay);
            this.scMain.Panel2.Controls.Add(this.kryptonButton1);
            this.scMain.Panel2.Controls.Add(this.btnBack);
            this.scMain.Size = new Size(456, 324);
            this.scMain.SplitterDistance = 286;
            this.scMain.TabIndex = 1;
            // 
            // scDisplay
            // 
            this.scDisplay.Cursor = Cursors.Default;
            this.scDisplay.Dock = DockStyle.Fill;
            this.scDisplay.Location = new Point(0, 0);
            this.scDisplay.Name = "scDisplay";
            this.scDisplay.Panel1.Controls.Add(this.pictureBox1);
            this.scDisplay.Panel2.Controls.Add(this.scDetails);
            this.scDisplay.Size = new Size(456, 286);
            this.scDisplay.SplitterDistance = 95;
            this.scDisplay.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Image = Resources.WizardSide;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(95, 286);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // scDetails
            // 
            this.scDetails.Cursor = Cursors.Default;
            this.scDetails.Dock = DockStyle.Fill;
            this.scDetails.Location = new Point(0, 0);
            this.scDetails.Name = "scDetails";
            this.scDetails.Orientation = Orientation.Horizontal;
            this.scDetails.Panel1.Controls.Add(this.lblTitle);
            this.scDetails.Size = new Size(356, 286);
            this.scDetails.SplitterDistance = 53;
            this.scDetails.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new Point(3, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(268, 41);
            this.lblTitle.StateCommon.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "You are currently running an unlicensed copy of the \r\nAQLnet Question Set Builder.\r\nPlease select one of the following options:";
            this.lblTitle.Values.ExtraText = "";
            this.lblTitle.Values.Image = null;
            this.lblTitle.Values.Text = "You are currently running an unlicensed copy of the \r\nAQLnet Question Set Builder.\r\nPlease select one of the following options:";
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new Point(3, 5);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new Size(90, 25);
            this.kryptonButton1.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.kryptonButton1.TabIndex = 1;
            this.kryptonButton1.Text = "&Close";
            this.kryptonButton1.Values.ExtraText = "";
            this.kryptonButton1.Values.Image = null;
            this.kryptonButton1.Values.ImageStates.ImageCheckedNormal = null;
            this.kryptonButton1.Values.ImageStates.ImageCheckedPressed = null;
            this.kryptonButton1.Values.ImageStates.ImageCheckedTracking = null;
            this.kryptonButton1.Values.Text = "&Close";
            this.kryptonButton1.Click += new EventHandler(this.kryptonButton1_Click);
            // 
            // btnBack
            // 
            this.btnBack.Location = new Point(354, 5);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(90, 25);
            this.btnBack.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "<<&Back";
            this.btnBack.Values.ExtraText = "";
            this.btnBack.Values.Image = null;
            this.btnBack.Values.ImageStates.ImageCheckedNormal = null;
            this.btnBack.Values.ImageStates.ImageCheckedPressed = null;
            this.btnBack.Values.ImageStates.ImageCheckedTracking = null;
            this.btnBack.Values.Text = "<<&Back";
            this.btnBack.Visible = false;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // Register
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(456, 324);
            this.ControlBox = false;
            this.Controls.Add(this.kryptonPanel);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Register";
            this.Text = "Register AQLnet Question Set Builder";
            this.Load += new EventHandler(this.Register_Load);
            ((ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.scMain.Panel1)).EndInit();
            this.scMain.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.scMain.Panel2)).EndInit();
            this.scMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((ISupportInitialize)(this.scDisplay.Panel1)).EndInit();
            this.scDisplay.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.scDisplay.Panel2)).EndInit();
            this.scDisplay.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.scDisplay)).EndInit();
            this.scDisplay.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.scDetails.Panel1)).EndInit();
            this.scDetails.Panel1.ResumeLayout(false);
            this.scDetails.Panel1.PerformLayout();
            ((ISupportInitialize)(this.scDetails.Panel2)).EndInit();
            ((ISupportInitialize)(this.scDetails)).EndInit();
            this.scDetails.ResumeLayout(false);
            ((ISupportInitialize)(this.lblTitle)).EndInit();
            ((ISupportInitialize)(this.kryptonButton1)).EndInit();
            ((ISupportInitialize)(this.btnBack)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
