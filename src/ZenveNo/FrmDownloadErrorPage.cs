/*
 * Shows a borderless 600x460 error page that can open a support web page when the user leaves it.
 * When shown, it looks up the support URL in configuration; if there is none, it hides the
 * checkbox and clears the flag so nothing is opened. The checkbox state is mirrored into
 * checkBoxChecked. Both the finish button and the close icon go to QuitButtonClick, which starts
 * that URL when the flag is set and then defers to the base form. CloseForm acts only when this
 * page sits inside the launcher main form's content panel: it closes that form and finalizes the
 * installer with false.
 */
using ZenveNo.UILayouts.UIComponents;
using DotWrapper.Components;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenveNo
{
    public class FrmDownloadErrorPage : DotWrapper.Components.DotForm
    {
        /// <summary>
        /// Mirrors cbConfig.Checked so the click handler need not read the control. It starts true
        /// to match the checkbox's designer default, and OnShown forces it to false when no support
        /// URL is configured.
        /// </summary>
        private bool checkBoxChecked = true;
        /// <summary>
        /// Dispose releases this container only when it is non-null; the designer method here never
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmDownloadErrorPage()
        {
            checkBoxChecked = true;

            // Must run before the next line, because pnlImage and btnClose are null until
            // InitializeComponents creates them.
            InitializeComponents();

            // Re-parents btnClose from the form onto pnlImage; adding a control to another
            // Controls collection removes it from its old parent. pnlImage sits at (0,0) and fills
            // the form, so the icon's (574,10) location lands on the same spot on screen. Its
            // transparent background is then painted against pnlImage instead of the form.
            pnlImage.Controls.Add(btnClose);
        }

        /// <summary>
        /// Only forwards to the base. It is wired to MouseDown on the two message boxes, the alert
        /// image, the logo and the background panel, so clicks on those reach the base form's
        /// handling.
        /// </summary>
        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            // The base runs first, so the checks below and the TopMost change apply after whatever
            // the base does on show.
            base.OnShown(sender, e);

            // The page key for SUPORTE selects the support URL entry, with "" as the fallback. The
            // value is read again on every show, not cached.
            var defaultSiteUrl = Installation.Configuration.ConfigParser.GetConfig().GetStringValue(Const.PageKeys.GetPageKey(Const.PageKeys.KeyValue.SUPORTE), "");
            // Covers both a null result and the empty default. A whitespace-only value passes this
            // check and keeps the checkbox visible.
            if (defaultSiteUrl == null || defaultSiteUrl == "")
            {
                // The checkbox is hidden as well, so the user cannot turn the flag back on.
                // Quitting then skips Process.Start.
                checkBoxChecked = false;
                cbConfig.Visible = false;
            }

            // Clears TopMost after the base has run, so the page does not stay above other windows
            // while it is displayed.
            TopMost = false;
        }

        /// <summary>
        /// Handles clicks from both btnFinish and btnClose, so either one may open the support page
        /// before the base quit logic runs.
        /// </summary>
        protected override void QuitButtonClick(object sender, EventArgs e)
        {
            if (checkBoxChecked)
            {
                // Looks up the URL again instead of reusing the value from OnShown, then passes it
                // to Process.Start. If Process.Start throws, the base call below is not reached.
                Process.Start(Installation.Configuration.ConfigParser.GetConfig().GetStringValue(Const.PageKeys.GetPageKey(Const.PageKeys.KeyValue.SUPORTE), ""));
            }

            // The base call comes after the optional launch, so the browser request is issued
            // before the page's own quit handling.
            base.QuitButtonClick(sender, e);
        }

        protected override void CloseForm(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The page tears things down only when it is hosted in the launcher main form's
            // content panel. Otherwise it returns without closing or finalizing anything. The
            // event arguments are never used, so the close is never cancelled here.
            if (!Launching.Launcher.mainForm.pnlContent.Controls.Contains(this))
            {
                return;
            }

            // The main form is closed first and the installer is finalized after, with false as
            // the argument.
            Launching.Launcher.mainForm.Close();
            Professional.ZenveNoManager.GetManager().FinalizeInstaller(false);
        }

        private void OnConfigCheckedChanged(object sender, EventArgs e)
        {
            // The handler is wired only to cbConfig's CheckedChanged, so the cast always yields
            // that checkbox.
            var cbox = sender as CheckBox;
            checkBoxChecked = cbox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the components container only on an explicit Dispose, and only when it
            // exists. The base then disposes the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponents()
        {
            this.lblMsg01 = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.lblMsg02 = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.pageIndicator = new ZenveNo.UILayouts.UIComponents.SimplePageIndicator();
            this.btnFinish = new ZenveNo.UILayouts.UIComponents.ButtonEx();
            this.btnClose = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.imgAlert = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.pnlImage = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.divider1 = new ZenveNo.UILayouts.UIComponents.Divider();
            this.divider2 = new ZenveNo.UILayouts.UIComponents.Divider();
            this.divider4 = new ZenveNo.UILayouts.UIComponents.Divider();
            this.pbxLogo = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.lblProductName = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.cbConfig = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            // Layout is suspended while the controls are configured and added. It is resumed with
            // ResumeLayout(false), then PerformLayout runs one layout pass at the end.
            this.SuspendLayout();
            // 
            // lblMsg01
            // 
            this.lblMsg01.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.lblMsg01.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMsg01.AutoSize = true;
            this.lblMsg01.BackColor = Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(207)))), ((int)(((byte)(209)))));
            this.lblMsg01.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMsg01.Font = new System.Drawing.Font("Calibri", 12F);
            this.lblMsg01.ForeColor = System.Drawing.Color.Black;
            this.lblMsg01.LineSpacing = 300;
            // lblMsg01 sits at y 280, below lblMsg02 at y 240 (240 + 34 high = 274), leaving a 6
            // px gap between the headline and the message.
            this.lblMsg01.Location = new System.Drawing.Point(65, 280);
            this.lblMsg01.Name = "lblMsg01";
            this.lblMsg01.ReadOnly = true;
            this.lblMsg01.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblMsg01.Size = new System.Drawing.Size(471, 22);
            this.lblMsg01.TabIndex = 99;
            this.lblMsg01.Text = "mensagem de erro vira aqui";
            // The read-only rich text boxes forward mouse presses to BackgroundMouseDown, so a
            // click on text is handled like a click on the background.
            this.lblMsg01.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // lblMsg02
            // 
            this.lblMsg02.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.lblMsg02.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMsg02.AutoSize = true;
            this.lblMsg02.BackColor = System.Drawing.SystemColors.Control;
            this.lblMsg02.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // This font is larger and bold, unlike the 12 pt regular font of lblMsg01, so this box
            // reads as the headline above the message text.
            this.lblMsg02.Font = new System.Drawing.Font("Calibri", 15.5F, System.Drawing.FontStyle.Bold);
            this.lblMsg02.ForeColor = System.Drawing.Color.Black;
            this.lblMsg02.LineSpacing = 350;
            this.lblMsg02.Location = new System.Drawing.Point(65, 240);
            this.lblMsg02.Name = "lblMsg02";
            this.lblMsg02.ReadOnly = true;
            this.lblMsg02.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblMsg02.Size = new System.Drawing.Size(471, 34);
            this.lblMsg02.TabIndex = 99;
            this.lblMsg02.Text = "Lamentamos! Ocorreu um problema";
            this.lblMsg02.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // pageIndicator
            // 
            this.pageIndicator.BackColor = System.Drawing.Color.Transparent;
            // The designer only creates and positions pageIndicator; it is never added to any
            // Controls collection here.
            this.pageIndicator.Location = new System.Drawing.Point(167, 0);
            this.pageIndicator.Name = "pageIndicator";
            this.pageIndicator.Size = new System.Drawing.Size(269, 57);
            this.pageIndicator.TabIndex = 200;
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFinish.BorderThickness = 0;
            this.btnFinish.ColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnFinish.ColorRight = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnFinish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinish.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnFinish.ForeColor = System.Drawing.SystemColors.ButtonFace;
            // x 450 + width 130 puts the button's right edge at 580, 20 px inside the 600 px
            // client area. At y 413 it sits below divider4 at y 400.
            this.btnFinish.Location = new System.Drawing.Point(450, 413);
            this.btnFinish.Margin = new System.Windows.Forms.Padding(0);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Radius = 30;
            this.btnFinish.Size = new System.Drawing.Size(130, 36);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.Text = "Finalizar";
            this.btnFinish.TextUpperCase = false;
            this.btnFinish.UseVisualStyleBackColor = false;
            // Clicking Finish runs QuitButtonClick, the same path as the close icon.
            this.btnFinish.Click += new System.EventHandler(this.QuitButtonClick);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = ((System.Drawing.Image)(DotWrapper.Properties.Resources.Close_Icon));
            // With a 19 px width, the right edge is at 593, leaving 7 px to the client edge. The
            // constructor later moves the icon into pnlImage, which starts at (0,0), so these
            // coordinates stay valid.
            this.btnClose.Location = new System.Drawing.Point(574, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Rounded = false;
            this.btnClose.Size = new System.Drawing.Size(19, 19);
            this.btnClose.TabIndex = 22;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.QuitButtonClick);
            // 
            // imgAlert
            // 
            this.imgAlert.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.imgAlert.BackColor = Color.Transparent;
            this.imgAlert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgAlert.Image = ((System.Drawing.Image)(DotWrapper.Properties.Resources.Error_Alert));
            // A 74 px image at x 265 spans 265 to 339, centred near x 302 in the 600 px form.
            this.imgAlert.Location = new System.Drawing.Point(265, 146);
            this.imgAlert.Name = "imgAlert";
            this.imgAlert.Rounded = false;
            this.imgAlert.Size = new System.Drawing.Size(74, 74);
            this.imgAlert.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgAlert.TabIndex = 18;
            this.imgAlert.TabStop = false;
            this.imgAlert.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // pnlImage
            // 
            this.pnlImage.BackColor = System.Drawing.Color.Transparent;
            this.pnlImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // With Dock Fill, the panel always takes the whole client area, so its 600x460 size
            // matches ClientSize only until the form is resized.
            this.pnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImage.Location = new System.Drawing.Point(0, 0);
            this.pnlImage.Margin = new System.Windows.Forms.Padding(0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(600, 460);
            this.pnlImage.TabIndex = 6;
            this.pnlImage.TabStop = false;
            this.pnlImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // divider1
            // 
            this.divider1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // The three dividers share styling: 1 px high, 598 px wide from x 1, with MaximumSize
            // capping them at 600 x 1. They sit at y 40, 80 and 400. divider4 frames the bottom
            // button area.
            this.divider1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider1.Location = new System.Drawing.Point(1, 40);
            this.divider1.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(598, 1);
            this.divider1.TabIndex = 201;
            this.divider1.Text = "divider1";
            // 
            // divider2
            // 
            this.divider2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.divider2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider2.Location = new System.Drawing.Point(1, 80);
            this.divider2.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider2.Name = "divider2";
            this.divider2.Size = new System.Drawing.Size(598, 1);
            this.divider2.TabIndex = 202;
            this.divider2.Text = "divider2";
            // 
            // divider4
            // 
            this.divider4.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.divider4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider4.Location = new System.Drawing.Point(1, 400);
            this.divider4.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider4.Name = "divider4";
            this.divider4.Size = new System.Drawing.Size(598, 1);
            this.divider4.TabIndex = 203;
            this.divider4.Text = "divider3";
            // 
            // pbxLogo
            // 
            this.pbxLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbxLogo.BackColor = Color.Transparent;
            this.pbxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbxLogo.Image = ((System.Drawing.Image)(DotWrapper.Properties.Resources.Logo));
            this.pbxLogo.Location = new System.Drawing.Point(12, 51);
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.Rounded = false;
            this.pbxLogo.Size = new System.Drawing.Size(16, 16);
            this.pbxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxLogo.TabIndex = 212;
            this.pbxLogo.TabStop = false;
            this.pbxLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // lblProductName
            // 
            this.lblProductName.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.lblProductName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblProductName.AutoSize = true;
            this.lblProductName.BackColor = Color.White;
            this.lblProductName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblProductName.Font = new System.Drawing.Font("Calibri", ((float)(9.75F)), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.lblProductName.LineSpacing = 300;
            // The product name starts at x 36, just right of the 16 px logo at x 12 (ending at x
            // 28) on the same y 51 row.
            this.lblProductName.Location = new System.Drawing.Point(36, 51);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.ReadOnly = true;
            this.lblProductName.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblProductName.Size = new System.Drawing.Size(308, 22);
            this.lblProductName.TabIndex = 99;
            this.lblProductName.Text = "lblProductName";
            // 
            // cbConfig
            // 
            this.cbConfig.AutoSize = true;
            // Checked by default, matching the initial value of checkBoxChecked, so the two agree
            // before any CheckedChanged event fires.
            this.cbConfig.Checked = true;
            this.cbConfig.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbConfig.Location = new System.Drawing.Point(218, 355);
            this.cbConfig.Name = "cbConfig";
            this.cbConfig.Size = new System.Drawing.Size(164, 17);
            this.cbConfig.TabIndex = 225;
            this.cbConfig.Text = "Abrir página de suporte técnico";
            this.cbConfig.UseVisualStyleBackColor = true;
            // Keeps checkBoxChecked in step with user toggles. When OnShown hides the box, no
            // further toggles can happen.
            this.cbConfig.CheckedChanged += new System.EventHandler(this.OnConfigCheckedChanged);
            // 
            // FrmDownloadErrorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            // Matches pnlImage's 600x460 size and the layout coordinates used above.
            this.ClientSize = new System.Drawing.Size(600, 460);
            // Controls.Add appends, and later entries sit lower in the z-order. pnlImage is added
            // last, so it stays behind every other control.
            this.Controls.Add(this.pbxLogo);
            this.Controls.Add(this.cbConfig);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.divider4);
            this.Controls.Add(this.divider2);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblMsg02);
            this.Controls.Add(this.imgAlert);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.lblMsg01);
            this.Controls.Add(this.pnlImage);
            // With no border or title bar, the form offers no system close or move; quitting goes
            // through btnClose or btnFinish.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSystemInstallPage";
            this.Text = "Erro na instalação";
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            // Resumes layout without an immediate pass, then PerformLayout applies the anchors and
            // the docking once.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UILayouts.UIComponents.RichTextBoxEx lblMsg01;
        private UILayouts.UIComponents.RichTextBoxEx lblMsg02;
        private UILayouts.UIComponents.ButtonEx btnFinish;
        private UILayouts.UIComponents.PictureBoxEx btnClose;
        private UILayouts.UIComponents.PictureBoxEx imgAlert;
        private UILayouts.UIComponents.PictureBoxEx pnlImage;
        private UILayouts.UIComponents.SimplePageIndicator pageIndicator;
        private UILayouts.UIComponents.Divider divider1;
        private UILayouts.UIComponents.Divider divider2;
        private UILayouts.UIComponents.Divider divider4;
        private UILayouts.UIComponents.PictureBoxEx pbxLogo;
        private UILayouts.UIComponents.RichTextBoxEx lblProductName;
        private CheckBox cbConfig;
    }
}
