/*
 * Shows the configuration-error page and decides whether quitting also launches a configured
 * target. OnShown reads that target from configuration. If the value is empty, it hides the
 * redirect checkbox and clears showWeb. Otherwise the checkbox toggles showWeb, and the quit
 * button and quit picture call Process.Start on the value before the base quit runs. CloseForm
 * shuts down the main window and finalizes the installer, but only while this page sits in the
 * main form's content panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenveNo
{
    public class FrmConfigurationErrorPage : DotWrapper.Components.DotForm
    {
        /// <summary>
        /// Starts true to match the checkbox's initial checked state, and is cleared in OnShown
        /// when nothing is configured.
        /// </summary>
        private bool showWeb;
        private System.ComponentModel.IContainer components;
        private UILayouts.UIComponents.RichTextBoxEx rtbTip;
        private UILayouts.UIComponents.RichTextBoxEx rtbTitle;
        private UILayouts.UIComponents.ButtonEx btnQuit;
        private UILayouts.UIComponents.PictureBoxEx picBg;
        private UILayouts.UIComponents.PictureBoxEx picQuit;
        private UILayouts.UIComponents.PictureBoxEx picIcon;
        private UILayouts.UIComponents.SimplePageIndicator pageIndicator;
        private UILayouts.UIComponents.Divider divider;
        private UILayouts.UIComponents.Divider divider_1;
        private UILayouts.UIComponents.Divider divider_0;
        private UILayouts.UIComponents.PictureBoxEx pictureLogo;
        private UILayouts.UIComponents.RichTextBoxEx rtbProductName;
        private CheckBox main_ErroRedirect;

        public FrmConfigurationErrorPage()
        {
            showWeb = true;
            InitializeComponent();
            // Moves picQuit inside the background picture, so its transparent backdrop shows
            // picBg's image rather than the form's.
            picBg.Controls.Add(picQuit);
        }        

        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);

            // The default is empty, so a missing key counts the same as a blank value and turns
            // the redirect off.
            string initError = ZenveNo.Installation.Configuration.ConfigParser.GetConfig().GetStringValue(StringResources.StringDecoder.GetString(216), "");
            if(initError == null || initError == "")
            {
                showWeb = false;
                main_ErroRedirect.Visible = false;
            }
            this.TopMost = false;
        }

        protected override void QuitButtonClick(object sender, EventArgs e)
        {
            if(showWeb)
            {
                // The value is read again here rather than cached from OnShown.
                System.Diagnostics.Process.Start(ZenveNo.Installation.Configuration.ConfigParser.GetConfig().GetStringValue(StringResources.StringDecoder.GetString(216), ""));
            }
            base.QuitButtonClick(sender, e);
        }

        protected override void CloseForm(object sender, FormClosingEventArgs e)
        {
            // Closing events from a page that is not currently hosted are ignored, so only the
            // visible page ends the install.
            if(!Launching.Launcher.mainForm.pnlContent.Controls.Contains(this))
            {
                return;
            }
            Launching.Launcher.mainForm.Close();
            // Runs after the main window is closed and passes false to the finalizer.
            ZenveNo.Professional.ZenveNoManager.GetManager().FinalizeInstaller(false);
        }

        private void main_ErroRedirect_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            showWeb = chk.Checked;
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmConfigurationErrorPage));
            this.rtbTip = new global::ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.rtbTitle = new global::ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            pageIndicator = new global::ZenveNo.UILayouts.UIComponents.SimplePageIndicator();
            this.picBg = new global::ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            rtbProductName = new global::ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.pictureLogo = new global::ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.divider_0 = new global::ZenveNo.UILayouts.UIComponents.Divider();
            this.divider_1 = new global::ZenveNo.UILayouts.UIComponents.Divider();
            this.divider = new global::ZenveNo.UILayouts.UIComponents.Divider();
            picQuit = new global::ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            picIcon = new global::ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.btnQuit = new UILayouts.UIComponents.ButtonEx();
            this.main_ErroRedirect = new System.Windows.Forms.CheckBox();            
            ((System.ComponentModel.ISupportInitialize)(this.picBg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // rtbTip
            // 
            this.rtbTip.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.rtbTip.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rtbTip.AutoSize = true;
            this.rtbTip.BackColor = System.Drawing.Color.FromArgb(206, 207, 209);
            this.rtbTip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTip.Font = new System.Drawing.Font(StringResources.StringDecoder.GetString(266), 12F);
            this.rtbTip.ForeColor = System.Drawing.Color.Black;
            this.rtbTip.LineSpacing = 300;
            this.rtbTip.Location = new System.Drawing.Point(55, 277);
            this.rtbTip.Name = StringResources.StringDecoder.GetString(280);
            this.rtbTip.ReadOnly = true;
            this.rtbTip.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbTip.Size = new System.Drawing.Size(484, 22);
            this.rtbTip.TabIndex = 99;
            this.rtbTip.Text = StringResources.StringDecoder.GetString(312);
            this.rtbTip.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // rtbTitle
            // 
            this.rtbTitle.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.rtbTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rtbTitle.AutoSize = true;
            this.rtbTitle.BackColor = System.Drawing.SystemColors.Control;
            this.rtbTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTitle.Font = new System.Drawing.Font(StringResources.StringDecoder.GetString(266), 15.5F, System.Drawing.FontStyle.Bold);
            this.rtbTitle.ForeColor = System.Drawing.Color.Black;
            this.rtbTitle.LineSpacing = 350;
            this.rtbTitle.Location = new System.Drawing.Point(55, 242);
            this.rtbTitle.Name = StringResources.StringDecoder.GetString(372);
            this.rtbTitle.ReadOnly = true;
            this.rtbTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbTitle.Size = new System.Drawing.Size(484, 29);
            this.rtbTitle.TabIndex = 99;
            this.rtbTitle.Text = StringResources.StringDecoder.GetString(392);
            this.rtbTitle.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // pageIndicator
            // 
            pageIndicator.BackColor = System.Drawing.Color.Transparent;
            pageIndicator.Location = new System.Drawing.Point(167, 0);
            pageIndicator.Name = StringResources.StringDecoder.GetString(436);
            pageIndicator.Size = new System.Drawing.Size(269, 57);
            pageIndicator.TabIndex = 200;
            // 
            // picBg
            // 
            this.picBg.BackColor = System.Drawing.Color.Transparent;
            this.picBg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBg.Location = new System.Drawing.Point(0, 0);
            this.picBg.Margin = new System.Windows.Forms.Padding(0);
            this.picBg.Name = StringResources.StringDecoder.GetString(478);
            this.picBg.Size = new System.Drawing.Size(600, 460);
            this.picBg.TabIndex = 6;
            this.picBg.TabStop = false;
            this.picBg.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // rtbProductName
            // 
            this.rtbProductName.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.rtbProductName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rtbProductName.AutoSize = true;
            this.rtbProductName.BackColor = System.Drawing.Color.White;
            this.rtbProductName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbProductName.Font = new System.Drawing.Font(StringResources.StringDecoder.GetString(266), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbProductName.ForeColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.rtbProductName.LineSpacing = 300;
            this.rtbProductName.Location = new System.Drawing.Point(36, 51);
            this.rtbProductName.Name = StringResources.StringDecoder.GetString(508);
            this.rtbProductName.ReadOnly = true;
            this.rtbProductName.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbProductName.Size = new System.Drawing.Size(308, 22);
            this.rtbProductName.TabIndex = 99;
            this.rtbProductName.Text = StringResources.StringDecoder.GetString(508);
            // 
            // pictureLogo
            // 
            this.pictureLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictureLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureLogo.Image = ((System.Drawing.Image)(DotWrapper.Properties.Resources.Logo));
            this.pictureLogo.Location = new System.Drawing.Point(12, 51);
            this.pictureLogo.Name = StringResources.StringDecoder.GetString(536);
            this.pictureLogo.Rounded = false;
            this.pictureLogo.Size = new System.Drawing.Size(16, 16);
            this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureLogo.TabIndex = 212;
            this.pictureLogo.TabStop = false;
            this.pictureLogo.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // divider_0
            // 
            this.divider_0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.divider_0.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.divider_0.Location = new System.Drawing.Point(1, 80);
            this.divider_0.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider_0.Name = StringResources.StringDecoder.GetString(572);
            this.divider_0.Size = new System.Drawing.Size(598, 1);
            this.divider_0.TabIndex = 203;
            this.divider_0.Text = StringResources.StringDecoder.GetString(572);
            // 
            // divider_1
            // 
            this.divider_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.divider_1.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.divider_1.Location = new System.Drawing.Point(1, 40);
            this.divider_1.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider_1.Name = StringResources.StringDecoder.GetString(592);
            this.divider_1.Size = new System.Drawing.Size(598, 1);
            this.divider_1.TabIndex = 202;
            this.divider_1.Text = StringResources.StringDecoder.GetString(592);
            // 
            // divider
            // 
            this.divider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.divider.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.divider.Location = new System.Drawing.Point(1, 400);
            this.divider.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider.Name = StringResources.StringDecoder.GetString(612);
            this.divider.Size = new System.Drawing.Size(598, 1);
            this.divider.TabIndex = 201;
            this.divider.Text = StringResources.StringDecoder.GetString(612);
            // 
            // picQuit
            // 
            picQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            picQuit.BackColor = System.Drawing.Color.Transparent;
            picQuit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            picQuit.Cursor = System.Windows.Forms.Cursors.Hand;
            picQuit.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.StringDecoder.GetString(632))));
            picQuit.Location = new System.Drawing.Point(574, 10);
            picQuit.Name = StringResources.StringDecoder.GetString(662);
            picQuit.Rounded = false;
            picQuit.Size = new System.Drawing.Size(19, 19);
            picQuit.TabIndex = 22;
            picQuit.TabStop = false; 
            picQuit.Click += new EventHandler(this.QuitButtonClick);
            //
            // picIcon
            //
            picIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            picIcon.BackColor = System.Drawing.Color.Transparent;
            picIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            picIcon.Image = global::DotWrapper.Properties.Resources.Error_Gears;
            picIcon.Location = new System.Drawing.Point(247, 146);
            picIcon.Name = StringResources.StringDecoder.GetString(680);
            picIcon.Rounded = false;
            picIcon.Size = new System.Drawing.Size(90, 90);
            picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            picIcon.TabIndex = 18;
            picIcon.TabStop = false;
            picIcon.MouseDown += new MouseEventHandler(this.BackgroundMouseDown);
            // 
            // btnQuit
            // 
            this.btnQuit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnQuit.BorderThickness = 0;
            this.btnQuit.ColorLeft = System.Drawing.Color.FromArgb(97, 167, 255);
            this.btnQuit.ColorRight = System.Drawing.Color.FromArgb(97, 167, 255);
            this.btnQuit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuit.Font = new System.Drawing.Font(StringResources.StringDecoder.GetString(266), 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnQuit.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnQuit.Location = new System.Drawing.Point(450, 413);
            this.btnQuit.Margin = new System.Windows.Forms.Padding(0);
            this.btnQuit.Name = StringResources.StringDecoder.GetString(700);
            this.btnQuit.Radius = 30;
            this.btnQuit.Size = new System.Drawing.Size(130, 36);
            this.btnQuit.TabIndex = 3;
            this.btnQuit.Text = StringResources.StringDecoder.GetString(720);
            this.btnQuit.TextUpperCase = false;
            this.btnQuit.UseVisualStyleBackColor = false;
            this.btnQuit.Click += new EventHandler(this.QuitButtonClick);
            // 
            // main_ErroRedirect
            //            
            this.main_ErroRedirect.AutoSize = true;
            this.main_ErroRedirect.Checked = true;
            this.main_ErroRedirect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.main_ErroRedirect.Location = new System.Drawing.Point(218, 355);
            this.main_ErroRedirect.Name = StringResources.StringDecoder.GetString(734);
            this.main_ErroRedirect.Size = new System.Drawing.Size(164, 17);
            this.main_ErroRedirect.TabIndex = 225;
            this.main_ErroRedirect.Text = StringResources.StringDecoder.GetString(776);
            this.main_ErroRedirect.UseVisualStyleBackColor = true;
            this.main_ErroRedirect.CheckedChanged += new System.EventHandler(this.main_ErroRedirect_CheckedChanged);
            // 
            // FrmConfigurationErrorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(pictureLogo);
            this.Controls.Add(this.main_ErroRedirect);
            this.Controls.Add(this.rtbProductName);
            this.Controls.Add(this.divider);
            this.Controls.Add(this.divider_0);
            this.Controls.Add(this.divider_1);
            this.Controls.Add(picQuit);
            this.Controls.Add(this.rtbTitle);
            this.Controls.Add(picIcon);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.rtbTip);
            this.Controls.Add(this.picBg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = StringResources.StringDecoder.GetString(834);
            this.Text = StringResources.StringDecoder.GetString(888);
            ((System.ComponentModel.ISupportInitialize)(this.picBg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
