using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenveNo.Installation.Events;
using ZenveNo.Installation.WinForm;
using ZenveNo.Professional;
using ZenveNo.UILayouts.UIComponents;
using DotWrapper.Components;
using ZenveNo.Installation.Configuration;
using Launching;

namespace ZenveNo
{
    /// <summary>
    /// Installation progress page hosted in the launcher's main form. Once shown, it hands its
    /// progress bar, tip text and two buttons to ProgressBarUpdater, and it loads the finish page
    /// when an update reports FINISHED.
    /// </summary>
    public class FrmProgressPage : DotForm
    {
        #region Fields

        private IContainer components;
        private ButtonEx btnRetryInstall;
        private ButtonEx btnNextOnProfessional;
        private PictureBoxEx pbBackground;
        private ProgressBarEx firstProgressBar;
        private RichTextBoxEx rtbTipText;
        private RichTextBoxEx rtbHeader;
        private PictureBoxEx pbProgramIcon;
        private PictureBoxEx pbLoadingErrorIcon;
        private PictureBoxEx pbCloseButton;
        private Divider dividerFooter;
        private Divider dividerHeader;
        private Divider dividerSubHeader;
        private PictureBoxEx pbProgramLogo;
        private RichTextBoxEx rtbInstallProgramName;
        private PictureBoxEx pbSuccessfulIcon;
        private RichTextBoxEx rtbInstallingText;

        #endregion

        #region Events & Delegates

        // For event handling, for setting when the user has clicked quit, so that we know not to continue the install.
        public delegate bool InstallerEventHandler(object sender, EventArgs e);

        #endregion

        #region Constructor

        public FrmProgressPage()
        {
            InitializeComponent();
            // Making the close icon a child of the docked background picture box means its
            // transparent back colour shows the background image rather than the form.
            pbBackground.Controls.Add(pbCloseButton);
            // Assign event handlers for updating the progress bar.
            ProgressBarUpdater.OnProgressUpdate -= HandleProgressUpdate;
            // Removing the handler before adding it keeps a single subscription if the page is
            // constructed again. Because the handler is static, the removal matches an earlier add
            // from any instance.
            ProgressBarUpdater.OnProgressUpdate += HandleProgressUpdate;
        }

        #endregion

        #region Private Methods

        // Method attached to an event for updating the progress bar and status text.
        public static void HandleProgressUpdate(ProgressEventArgs progressEventArgs)
        {
            // Check whether all installation steps have completed.
            if (progressEventArgs.state == ProgressEventArgs.FINISHED)
            {
                // Only the FINISHED state is acted on; this handler ignores every other state.
                FormPageManager.GetManager().LoadFormName(FormPageManager.FORMFINISH_NAME);
            }
        }

        private void RetryButtonClicked(object sender, EventArgs e)
        {
            // The retry is reported to the updater first, then the progress page itself is loaded
            // again.
            ProgressBarUpdater.RetryClicked();
            FormPageManager.GetManager().LoadFormName(FormPageManager.FORMPROGRESS_NAME);
        }

        protected override void CloseForm(object sender, FormClosingEventArgs e)
        {
            // Close requests are ignored while this page isn't in the launcher's content panel, so
            // other pages don't show this prompt.
            if (!Launcher.mainForm.pnlContent.Controls.Contains(this))
                return;

            var confirmMessage = ConfigParser.GetConfig().GetStringValue("ConfirmQuit", "");

            // A value below 100 is treated as an unfinished install, so the cancel text replaces
            // the quit text. Either key falls back to an empty string when it is absent.
            if (firstProgressBar.Value < 100)
            {
                confirmMessage = ConfigParser.GetConfig().GetStringValue("CancelInstallTitle", "");
            }

            var result = MessageBox.Show(confirmMessage, "Sair", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Yes closes the main form and then finalizes with false. No sets Cancel so the window
            // stays open.
            switch (result)
            {
                case DialogResult.Yes:
                    Launcher.mainForm.Close();
                    ZenveNoManager.GetManager().FinalizeInstaller(false);
                    break;

                case DialogResult.No:
                    e.Cancel = true;
                    break;
            }
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);

            // The same bar is passed for both progress bar arguments.
            ProgressBarUpdater.SetComponents(firstProgressBar, firstProgressBar, rtbTipText, btnRetryInstall, btnNextOnProfessional);
            // TopMost, set to true in InitializeComponent, is cleared once the page is shown,
            // before the manager is activated.
            TopMost = false;
            ZenveNoManager.GetManager().Activate();
        }

        /// <summary>
        /// Each of these three overrides only calls the base implementation.
        /// </summary>
        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void QuitButtonClick(object sender, EventArgs e)
        {
            base.QuitButtonClick(sender, e);
        }

        protected override void NextPage(object sender, EventArgs e)
        {
            base.NextPage(sender, e);
        }

        #endregion

        #region Designer Methods

        protected override void Dispose(bool disposing)
        {
            // Checks for graphics system resources that have not been released.
            if (disposing && (components != null)) components.Dispose();

            // Makes the final call to the base class's dispose method.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The background picture box is added last, so it sits behind the other controls in the
        /// z-order. BackgroundMouseDown is attached to most controls, so a press on them is handled
        /// like a press on the background.
        /// </summary>
        private void InitializeComponent()
        {
            // Initializations of all the UI Components.
            firstProgressBar = new ProgressBarEx();
            pbBackground = new PictureBoxEx();
            btnRetryInstall = new ButtonEx();
            btnNextOnProfessional = new ButtonEx();
            rtbTipText = new RichTextBoxEx();
            rtbHeader = new RichTextBoxEx();
            pbProgramIcon = new PictureBoxEx();
            pbLoadingErrorIcon = new PictureBoxEx();
            pbCloseButton = new PictureBoxEx();
            dividerFooter = new Divider();
            dividerHeader = new Divider();
            dividerSubHeader = new Divider();
            pbProgramLogo = new PictureBoxEx();
            rtbInstallProgramName = new RichTextBoxEx();
            pbSuccessfulIcon = new PictureBoxEx();
            rtbInstallingText = new RichTextBoxEx();

            // Begin Set-up for Control Componenets.
            ((ISupportInitialize)pbBackground).BeginInit();
            ((ISupportInitialize)pbProgramIcon).BeginInit();
            ((ISupportInitialize)pbLoadingErrorIcon).BeginInit();
            ((ISupportInitialize)pbCloseButton).BeginInit();
            ((ISupportInitialize)pbProgramLogo).BeginInit();
            ((ISupportInitialize)pbSuccessfulIcon).BeginInit();
            SuspendLayout();

            // 
            // firstProgressBar
            // 
            firstProgressBar.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            firstProgressBar.BackColor = Color.White;
            firstProgressBar.BorderThickness = 0;
            firstProgressBar.ChunksWidth = 100;
            firstProgressBar.ColorLeft = Color.FromArgb(97, 167, 255);
            firstProgressBar.ColorRight = Color.FromArgb(97, 167, 255);
            firstProgressBar.ForeColor = Color.White;
            firstProgressBar.Location = new Point(20, 425);
            firstProgressBar.Name = "FirstProgressBar";
            firstProgressBar.Radius = 10;
            firstProgressBar.Size = new Size(550, 20);
            firstProgressBar.TabIndex = 9;
            firstProgressBar.MouseDown += BackgroundMouseDown;
            
            // 
            // pbBackground
            // 
            pbBackground.BackColor = Color.Transparent;
            pbBackground.BackgroundImageLayout = ImageLayout.Stretch;
            pbBackground.Dock = DockStyle.Fill;
            pbBackground.Location = new Point(0, 0);
            pbBackground.Margin = new Padding(0);
            pbBackground.Name = "BackgroundImage";
            pbBackground.Rounded = false;
            pbBackground.Size = new Size(600, 460);
            pbBackground.TabIndex = 6;
            pbBackground.TabStop = false;
            pbBackground.MouseDown += BackgroundMouseDown;
            
            // 
            // btnRetryInstall
            // 
            btnRetryInstall.Anchor = AnchorStyles.Top;
            btnRetryInstall.BorderThickness = 0;
            btnRetryInstall.ColorLeft = Color.FromArgb(0, 182, 255);
            btnRetryInstall.ColorRight = Color.FromArgb(0, 88, 206);
            btnRetryInstall.Cursor = Cursors.Hand;
            btnRetryInstall.FlatStyle = FlatStyle.Flat;
            btnRetryInstall.Font = new Font("Microsoft Sans Serif", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnRetryInstall.ForeColor = SystemColors.ButtonFace;
            btnRetryInstall.Location = new Point(20, 364);
            btnRetryInstall.Margin = new Padding(0);
            btnRetryInstall.Name = "btRetryInstall";
            btnRetryInstall.Radius = 10;
            btnRetryInstall.Size = new Size(104, 36);
            btnRetryInstall.TabIndex = 11;
            btnRetryInstall.Text = "Tentar novamente";
            btnRetryInstall.UseVisualStyleBackColor = false;
            btnRetryInstall.Visible = false;
            btnRetryInstall.Click += RetryButtonClicked;
            
            // 
            // btnNextOnProfessional
            // 
            btnNextOnProfessional.Anchor = AnchorStyles.Top;
            btnNextOnProfessional.BorderThickness = 0;
            btnNextOnProfessional.ColorLeft = Color.FromArgb(97, 167, 255);
            btnNextOnProfessional.ColorRight = Color.FromArgb(97, 167, 255);
            btnNextOnProfessional.Cursor = Cursors.Hand;
            btnNextOnProfessional.FlatStyle = FlatStyle.Flat;
            btnNextOnProfessional.Font = new Font("Microsoft Sans Serif", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnNextOnProfessional.ForeColor = SystemColors.ButtonFace;
            btnNextOnProfessional.Location = new Point(450, 413);
            btnNextOnProfessional.Margin = new Padding(0);
            btnNextOnProfessional.Name = "btnNextOnProfessional";
            btnNextOnProfessional.Radius = 30;
            btnNextOnProfessional.Size = new Size(130, 36);
            btnNextOnProfessional.TabIndex = 3;
            btnNextOnProfessional.Text = "Avan√ßar";
            btnNextOnProfessional.UseVisualStyleBackColor = false;
            btnNextOnProfessional.Visible = false;
            btnNextOnProfessional.Click += NextPage;
            
            // 
            // rtbTipText
            // 
            rtbTipText.Alignment = HorizontalAlignment.Center;
            rtbTipText.Anchor = AnchorStyles.Top;
            rtbTipText.AutoSize = true;
            rtbTipText.BackColor = Color.FromArgb(206, 207, 209);
            rtbTipText.BorderStyle = BorderStyle.None;
            rtbTipText.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rtbTipText.ForeColor = Color.Black;
            rtbTipText.Location = new Point(151, 230);
            rtbTipText.Name = "rtbTipText";
            rtbTipText.ReadOnly = true;
            rtbTipText.ScrollBars = RichTextBoxScrollBars.None;
            rtbTipText.Size = new Size(315, 71);
            rtbTipText.TabIndex = 105;
            rtbTipText.Text = "Acha que baixar software pirata e inseguro √© normal ent√£o?? N√£o, isto est√° errado!";
            rtbTipText.MouseDown += BackgroundMouseDown;
            
            // 
            // rtbHeader
            // 
            rtbHeader.Alignment = HorizontalAlignment.Left;
            rtbHeader.AutoSize = true;
            rtbHeader.BackColor = SystemColors.Control;
            rtbHeader.BorderStyle = BorderStyle.None;
            rtbHeader.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rtbHeader.ForeColor = Color.Black;
            rtbHeader.Location = new Point(35, 12);
            rtbHeader.Name = "lbl_Header1";
            rtbHeader.ReadOnly = true;
            rtbHeader.ScrollBars = RichTextBoxScrollBars.None;
            rtbHeader.Size = new Size(300, 16);
            rtbHeader.TabIndex = 203;
            rtbHeader.Text = "Instala√ß√£o do Torviren App";
            rtbHeader.MouseDown += BackgroundMouseDown;
            
            // 
            // pbProgramIcon
            // 
            pbProgramIcon.Anchor = AnchorStyles.Top;
            pbProgramIcon.BackColor = Color.Transparent;
            pbProgramIcon.BackgroundImageLayout = ImageLayout.Center;
            pbProgramIcon.Location = new Point(11, 12);
            pbProgramIcon.Name = "Torviren_Program_Icon";
            pbProgramIcon.Rounded = false;
            pbProgramIcon.Size = new Size(16, 16);
            pbProgramIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            pbProgramIcon.TabIndex = 202;
            pbProgramIcon.TabStop = false;
            pbProgramIcon.MouseDown += BackgroundMouseDown;
            
            // 
            // pbLoadingErrorIcon
            // 
            pbLoadingErrorIcon.Anchor = AnchorStyles.Top;
            pbLoadingErrorIcon.BackColor = Color.Transparent;
            pbLoadingErrorIcon.BackgroundImageLayout = ImageLayout.Center;
            pbLoadingErrorIcon.Location = new Point(284, 134);
            pbLoadingErrorIcon.Name = "LoadingErrorIcon";
            pbLoadingErrorIcon.Rounded = false;
            pbLoadingErrorIcon.Size = new Size(32, 32);
            pbLoadingErrorIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            pbLoadingErrorIcon.TabIndex = 204;
            pbLoadingErrorIcon.TabStop = false;
            pbLoadingErrorIcon.MouseDown += BackgroundMouseDown;
            
            // 
            // pbCloseButton
            // 
            pbCloseButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            pbCloseButton.BackColor = Color.Transparent;
            pbCloseButton.BackgroundImageLayout = ImageLayout.Center;
            pbCloseButton.Cursor = Cursors.Hand;
            pbCloseButton.Image = DotWrapper.Properties.Resources.Close_Icon;
            pbCloseButton.Location = new Point(564, 10);
            pbCloseButton.Name = "CloseButton";
            pbCloseButton.Rounded = false;
            pbCloseButton.Size = new Size(19, 19);
            pbCloseButton.TabIndex = 205;
            pbCloseButton.TabStop = false;
            pbCloseButton.Click += QuitButtonClick;
            
            // 
            // dividerFooter
            // 
            dividerFooter.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            dividerFooter.BackColor = Color.FromArgb(229, 229, 229);
            dividerFooter.Location = new Point(1, 400);
            dividerFooter.MaximumSize = new Size(600, 1);
            dividerFooter.Name = "divider3";
            dividerFooter.Size = new Size(598, 1);
            dividerFooter.TabIndex = 207;
            dividerFooter.Text = "divider1";
            
            // 
            // dividerHeader
            // 
            dividerHeader.BackColor = Color.FromArgb(229, 229, 229);
            dividerHeader.Location = new Point(1, 40);
            dividerHeader.MaximumSize = new Size(600, 1);
            dividerHeader.Name = "divider1";
            dividerHeader.Size = new Size(598, 1);
            dividerHeader.TabIndex = 208;
            dividerHeader.Text = "divider2";
            
            // 
            // dividerSubHeader
            // 
            dividerSubHeader.BackColor = Color.FromArgb(229, 229, 229);
            dividerSubHeader.Location = new Point(1, 80);
            dividerSubHeader.MaximumSize = new Size(600, 1);
            dividerSubHeader.Name = "divider2";
            dividerSubHeader.Size = new Size(598, 1);
            dividerSubHeader.TabIndex = 209;
            dividerSubHeader.Text = "divider3";
            
            // 
            // pbProgramLogo
            // 
            pbProgramLogo.Anchor = AnchorStyles.Top;
            pbProgramLogo.BackColor = Color.Transparent;
            pbProgramLogo.BackgroundImageLayout = ImageLayout.Center;
            pbProgramLogo.Image = DotWrapper.Properties.Resources.Logo;
            pbProgramLogo.Location = new Point(12, 51);
            pbProgramLogo.Name = "Torviren_Program_Logo";
            pbProgramLogo.Rounded = false;
            pbProgramLogo.Size = new Size(16, 16);
            pbProgramLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            pbProgramLogo.TabIndex = 212;
            pbProgramLogo.TabStop = false;
            pbProgramLogo.MouseDown += BackgroundMouseDown;
            
            // 
            // rtbInstallProgramName
            // 
            rtbInstallProgramName.Alignment = HorizontalAlignment.Left;
            rtbInstallProgramName.Anchor = AnchorStyles.Top;
            rtbInstallProgramName.AutoSize = true;
            rtbInstallProgramName.BackColor = Color.White;
            rtbInstallProgramName.BorderStyle = BorderStyle.None;
            rtbInstallProgramName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rtbInstallProgramName.ForeColor = Color.FromArgb(164, 164, 164);
            rtbInstallProgramName.Location = new Point(36, 51);
            rtbInstallProgramName.Name = "InstallProgramNameLabel";
            rtbInstallProgramName.ReadOnly = true;
            rtbInstallProgramName.ScrollBars = RichTextBoxScrollBars.None;
            rtbInstallProgramName.Size = new Size(308, 22);
            rtbInstallProgramName.TabIndex = 99;
            rtbInstallProgramName.Text = "";
            
            // 
            // pbSuccessfulIcon
            // 
            pbSuccessfulIcon.Image = DotWrapper.Properties.Resources.Success_Icon_Gray;
            pbSuccessfulIcon.Location = new Point(292, 185);
            pbSuccessfulIcon.Name = "SuccessfulIcon";
            pbSuccessfulIcon.Rounded = false;
            pbSuccessfulIcon.Size = new Size(16, 16);
            pbSuccessfulIcon.TabIndex = 211;
            pbSuccessfulIcon.TabStop = false;
            
            // 
            // rtbInstallingText
            // 
            rtbInstallingText.Alignment = HorizontalAlignment.Center;
            rtbInstallingText.Anchor = AnchorStyles.Top;
            rtbInstallingText.AutoSize = true;
            rtbInstallingText.BackColor = Color.White;
            rtbInstallingText.BorderStyle = BorderStyle.None;
            rtbInstallingText.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rtbInstallingText.ForeColor = Color.Black;
            rtbInstallingText.Location = new Point(225, 205);
            rtbInstallingText.Name = "txtInstallingProgressBarText";
            rtbInstallingText.ReadOnly = true;
            rtbInstallingText.ScrollBars = RichTextBoxScrollBars.None;
            rtbInstallingText.Size = new Size(150, 22);
            rtbInstallingText.TabIndex = 105;
            rtbInstallingText.Text = "Instalando...";
            rtbInstallingText.MouseDown += BackgroundMouseDown;

            // 
            // FrmProgressPage
            // 
            AcceptButton = btnNextOnProfessional;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.White;
            ClientSize = new Size(600, 460);
            Controls.Add(pbSuccessfulIcon);
            Controls.Add(rtbInstallingText);
            Controls.Add(pbProgramLogo);
            Controls.Add(rtbInstallProgramName);
            Controls.Add(dividerSubHeader);
            Controls.Add(dividerHeader);
            Controls.Add(dividerFooter);
            Controls.Add(pbCloseButton);
            Controls.Add(pbLoadingErrorIcon);
            Controls.Add(rtbHeader);
            Controls.Add(pbProgramIcon);
            Controls.Add(rtbTipText);
            Controls.Add(firstProgressBar);
            Controls.Add(btnNextOnProfessional);
            Controls.Add(btnRetryInstall);
            Controls.Add(pbBackground);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FrmProgressPage";
            Text = "Torviren DownloadT√∫rbo - Configura√ß√£o";
            TopMost = true;

            // Ends Set-up for control components.
            ((ISupportInitialize)pbBackground).EndInit();
            ((ISupportInitialize)pbProgramIcon).EndInit();
            ((ISupportInitialize)pbLoadingErrorIcon).EndInit();
            ((ISupportInitialize)pbCloseButton).EndInit();
            ((ISupportInitialize)pbProgramLogo).EndInit();
            ((ISupportInitialize)pbSuccessfulIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
