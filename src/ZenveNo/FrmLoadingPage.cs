/*
 * Shows a borderless 600×420 loading window for the setup and starts the launcher once the window
 * is shown. The constructor builds the controls and sends mouse-downs on the title, logo, loading
 * image and background to one shared handler. A click on the close icon goes to the quit handler.
 * OnShown then calls Launching.Launcher.Init after the base handling.
 */
namespace ZenveNo
{
    #region Usings

    using DotWrapper.Properties;
    using ZenveNo.UILayouts.UIComponents;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DotWrapper.Components;

    #endregion

    public class FrmLoadingPage : DotForm
    {
        #region Constructors
        public FrmLoadingPage()
        {
            InitializeComponent();

            // Adding the close icon to background moves it out of the form's own control
            // collection, so it sits inside the docked full-size picture rather than beside it.
            background.Controls.Add(closeButton);
        }
        #endregion

        #region Overrides
        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void QuitButtonClick(object sender, System.EventArgs e)
        {
            base.QuitButtonClick(sender, e);
        }

        protected override void OnShown(object sender, System.EventArgs e)
        {
            base.OnShown(sender, e);
            // Runs only after the base shown handling has finished.
            Launching.Launcher.Init();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FrmLoadingPage));
            this.lblTitle = new RichTextBoxEx();
            this.footerWizard = new SimplePageIndicator();
            this.logo = new PictureBoxEx();
            this.closeButton = new PictureBoxEx();
            this.loadingBack = new PictureBoxEx();
            this.background = new PictureBoxEx();
            ((ISupportInitialize)(this.logo)).BeginInit();
            ((ISupportInitialize)(this.closeButton)).BeginInit();
            ((ISupportInitialize)(this.loadingBack)).BeginInit();
            ((ISupportInitialize)(this.background)).BeginInit();
            this.SuspendLayout();
            this.lblTitle.Alignment = HorizontalAlignment.Left;
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.SystemColors.Control;
            this.lblTitle.BorderStyle = BorderStyle.None;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.Window;
            this.lblTitle.Location = new System.Drawing.Point(35, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.ReadOnly = true;
            this.lblTitle.ScrollBars = RichTextBoxScrollBars.None;
            this.lblTitle.Size = new System.Drawing.Size(198, 16);
            this.lblTitle.TabIndex = 101;
            this.lblTitle.Text = "Loading Torviren Setup. Please, wait...";
            this.lblTitle.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            this.footerWizard.BackColor = System.Drawing.Color.Transparent;
            this.footerWizard.Location = new System.Drawing.Point(167, 0);
            this.footerWizard.Name = "footerWizard";
            this.footerWizard.Size = new System.Drawing.Size(269, 57);
            this.footerWizard.TabIndex = 200;
            this.logo.Anchor = AnchorStyles.Top;
            this.logo.BackColor = System.Drawing.Color.FromArgb(25, 27, 49);
            this.logo.BackgroundImageLayout = ImageLayout.Center;
            this.logo.Image = Resources.Logo;
            this.logo.Location = new System.Drawing.Point(10, 10);
            this.logo.Name = "pictureBox1";
            this.logo.Rounded = true;
            this.logo.Size = new System.Drawing.Size(16, 16);
            this.logo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.logo.TabIndex = 100;
            this.logo.TabStop = false;
            this.logo.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            this.closeButton.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.closeButton.BackColor = System.Drawing.Color.Transparent;
            this.closeButton.BackgroundImageLayout = ImageLayout.Center;
            this.closeButton.Cursor = Cursors.Hand;
            this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject("Close")));
            this.closeButton.Location = new System.Drawing.Point(574, 10);
            this.closeButton.Name = "Close";
            this.closeButton.Rounded = false;
            this.closeButton.Size = new System.Drawing.Size(16, 16);
            this.closeButton.TabIndex = 22;
            this.closeButton.TabStop = false;
            this.closeButton.Click += new System.EventHandler(this.QuitButtonClick);
            this.loadingBack.Anchor = AnchorStyles.Top;
            this.loadingBack.BackColor = System.Drawing.Color.FromArgb(25, 27, 49);
            this.loadingBack.BackgroundImageLayout = ImageLayout.Center;
            this.loadingBack.Image = Resources.Loading;
            this.loadingBack.Location = new System.Drawing.Point(189, 99);
            this.loadingBack.Name = "LoadingBack";
            this.loadingBack.Rounded = true;
            this.loadingBack.Size = new System.Drawing.Size(222, 222);
            this.loadingBack.SizeMode = PictureBoxSizeMode.StretchImage;
            this.loadingBack.TabIndex = 18;
            this.loadingBack.TabStop = false;
            this.loadingBack.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            this.background.BackColor = System.Drawing.Color.Transparent;
            this.background.BackgroundImageLayout = ImageLayout.Stretch;
            this.background.Dock = DockStyle.Fill;
            this.background.Location = new System.Drawing.Point(0, 0);
            this.background.Margin = new Padding(0);
            this.background.Name = "background";
            this.background.Size = new System.Drawing.Size(600, 420);
            this.background.TabIndex = 6;
            this.background.TabStop = false;
            this.background.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.logo);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.loadingBack);
            this.Controls.Add(this.background);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmLoadingPage";
            this.Text = "Torviren Setup";
            ((ISupportInitialize)(this.logo)).EndInit();
            ((ISupportInitialize)(this.closeButton)).EndInit();
            ((ISupportInitialize)(this.loadingBack)).EndInit();
            ((ISupportInitialize)(this.background)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Private Fields

        private IContainer components;
        private RichTextBoxEx lblTitle; // title
        private PictureBoxEx logo;    // logo
        private PictureBoxEx closeButton;  // close
        private PictureBoxEx loadingBack;  // loading
        private PictureBoxEx background;  // background
        private SimplePageIndicator footerWizard; // footer

        #endregion

    }
}
