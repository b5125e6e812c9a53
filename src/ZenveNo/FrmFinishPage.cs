/*
 * Final installer page where the user picks one of two radio options and whether to open a
 * configured site. Finish then calls FinalizeInstaller with that choice and closes the launcher's
 * main form. The checked radio is tracked by its control Name in selectedRadioName. visitSite
 * mirrors the checkbox, and the checkbox is hidden when no SiteUrl is configured. The "Não
 * receber" path also tries to show the configured file in the Downloads folder.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZenveNo.Professional;
using DotWrapper.Components;
using ZenveNo.Installation.Configuration;
using ZenveNo.Infrastructure;
using Reporting;
using Launching;

namespace ZenveNo
{
    public class FrmFinishPage : DotForm
    {
        /// <summary>
        /// Holds a radio's Name property, so it must match the Name strings set in
        /// InitializeComponent; otherwise Finish takes neither branch.
        /// </summary>
        private string selectedRadioName;
        private bool visitSite;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbxBackground;
        private ZenveNo.UILayouts.UIComponents.RichTextBoxEx rchFinished;
        private ZenveNo.UILayouts.UIComponents.RichTextBoxEx rchTitle;
        private ZenveNo.UILayouts.UIComponents.PictureBoxEx pbxCornerLogo;
        private ZenveNo.UILayouts.UIComponents.PictureBoxEx pbxClose;
        private ZenveNo.UILayouts.UIComponents.PictureBoxEx pbxSuccess;
        private ZenveNo.UILayouts.UIComponents.ButtonEx btnFinish;
        private ZenveNo.UILayouts.UIComponents.RichTextBoxEx rchMessage;
        private ZenveNo.UILayouts.UIComponents.Divider divTopFooter;
        private ZenveNo.UILayouts.UIComponents.Divider divFooter;
        private ZenveNo.UILayouts.UIComponents.Divider divBottomFooter;
        private ZenveNo.UILayouts.UIComponents.PictureBoxEx pbxLogo;
        private ZenveNo.UILayouts.UIComponents.RichTextBoxEx rchTitleBar;
        private System.Windows.Forms.RadioButton radioReceber;
        private System.Windows.Forms.RadioButton radioDoNotReceive;
        private System.Windows.Forms.CheckBox chkVisit;

        public FrmFinishPage()
        {
            // These defaults match the designer, where radioReceber and chkVisit both start
            // checked.
            this.selectedRadioName = "RadioReceber";
            this.visitSite = true;
            this.InitializeComponent();
            StageReporter.ReportStage(2);
            // Controls.Add reparents the close icon into pbxBackground, since a control has one
            // parent. Its Transparent back colour then shows the background picture box rather
            // than the form.
            this.pbxBackground.Controls.Add(this.pbxClose);
        }

        private void BtnFinish_Click(object sender, EventArgs e)
        {
            if (this.visitSite)
            {
                // This runs only while the checkbox is checked and OnShown found a non-empty
                // SiteUrl.
                Process.Start(ConfigParser.GetConfig().GetStringValue("SiteUrl", ""));
            }

            if (this.selectedRadioName == "RadioReceber")
            {
                ZenveNoManager.GetManager().FinalizeInstaller(true);
            }
            else if (this.selectedRadioName == "RadioDoNotReceive")
            {
                ZenveNoManager.GetManager().FinalizeInstaller(false);
                string filename = ConfigParser.GetConfig().GetStringValue("Filename", "");
                // For example, Filename "setup" yields Downloads\setup.exe.
                string filePath = Path.Combine(KnownFolders.GetPath(KnownFolder.Downloads), filename + ".exe");
                // Explorer's "/select," switch opens the folder with that file highlighted; the
                // quotes keep paths with spaces intact.
                string arguments = "/select," + "\"" + filePath + "\"";
                // Any exception from starting Explorer is swallowed, so the main form still closes
                // below.
                try
                {
                    if (File.Exists(filePath))
                    {
                        Process.Start("Explorer", arguments);
                    }
                    else
                    {
                        Process.Start(KnownFolders.GetPath(KnownFolder.Downloads));
                    }
                }
                catch
                {
                }
            }
            // Reached on every branch, including when neither radio name matched.
            Launcher.mainForm.Close();
        }

        protected override void CloseForm(object sender, FormClosingEventArgs e)
        {
            // Closing events are ignored unless this page is currently hosted in the main form's
            // content panel.
            if (!Launcher.mainForm.pnlContent.Controls.Contains(this))
                return;

            Launcher.mainForm.Close();
            // Closing by this route always finalizes with false.
            ZenveNoManager.GetManager().FinalizeInstaller(false);
        }
        protected override void OnShown(object sender, EventArgs e)
        {
            string siteUrl = ConfigParser.GetConfig().GetStringValue("SiteUrl", "");
            // Hiding and disabling the option means Finish never passes an empty URL to
            // Process.Start.
            if (siteUrl == null || siteUrl == "")
            {
                this.visitSite = false;
                this.chkVisit.Visible = false;
            }
            base.OnShown(sender, e);
            // TopMost from the designer applies only until the page is shown.
            this.TopMost = false;
        }

        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            // Only a change to a different button acts; events from the already-selected button do
            // nothing. Find searches child controls recursively by Name.
            if (this.selectedRadioName != radioButton.Name)
            {
                (Controls.Find(this.selectedRadioName, true).FirstOrDefault() as RadioButton).Checked = false;
                this.selectedRadioName = radioButton.Name;
            }
        }

        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void QuitButtonClick(object sender, EventArgs e)
        {
            base.QuitButtonClick(sender, e);
        }

        private void ChkVisit_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            this.visitSite = checkBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rchFinished = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.rchTitle = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.rchMessage = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.pbxBackground = new System.Windows.Forms.PictureBox();
            this.rchTitleBar = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.radioReceber = new System.Windows.Forms.RadioButton();
            this.radioDoNotReceive = new System.Windows.Forms.RadioButton();
            this.pbxLogo = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.divBottomFooter = new ZenveNo.UILayouts.UIComponents.Divider();
            this.divFooter = new ZenveNo.UILayouts.UIComponents.Divider();
            this.divTopFooter = new ZenveNo.UILayouts.UIComponents.Divider();
            this.pbxCornerLogo = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.pbxClose = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.pbxSuccess = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.btnFinish = new ZenveNo.UILayouts.UIComponents.ButtonEx();
            this.chkVisit = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCornerLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSuccess)).BeginInit();
            this.SuspendLayout();
            // 
            // rchFinished
            // 
            this.rchFinished.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.rchFinished.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rchFinished.AutoSize = true;
            this.rchFinished.BackColor = System.Drawing.SystemColors.Control;
            this.rchFinished.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchFinished.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rchFinished.ForeColor = System.Drawing.Color.Black;
            this.rchFinished.LineSpacing = 300;
            this.rchFinished.Location = new System.Drawing.Point(75, 235);
            this.rchFinished.Name = "rchFinished";
            this.rchFinished.ReadOnly = true;
            this.rchFinished.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rchFinished.Size = new System.Drawing.Size(450, 69);
            this.rchFinished.TabIndex = 110;
            this.rchFinished.Text = "";
            this.rchFinished.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // rchTitle
            // 
            this.rchTitle.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.rchTitle.AutoSize = true;
            this.rchTitle.BackColor = System.Drawing.SystemColors.Control;
            this.rchTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rchTitle.ForeColor = System.Drawing.Color.Black;
            this.rchTitle.Location = new System.Drawing.Point(35, 12);
            this.rchTitle.Name = "rchTitle";
            this.rchTitle.ReadOnly = true;
            this.rchTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rchTitle.Size = new System.Drawing.Size(300, 16);
            this.rchTitle.TabIndex = 109;
            this.rchTitle.Text = "";
            this.rchTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // rchMessage
            // 
            this.rchMessage.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.rchMessage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rchMessage.AutoSize = true;
            this.rchMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(207)))), ((int)(((byte)(209)))));
            this.rchMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rchMessage.ForeColor = System.Drawing.Color.Black;
            this.rchMessage.LineSpacing = 300;
            this.rchMessage.Location = new System.Drawing.Point(100, 174);
            this.rchMessage.Name = "rchMessage";
            this.rchMessage.ReadOnly = true;
            this.rchMessage.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rchMessage.Size = new System.Drawing.Size(400, 55);
            this.rchMessage.TabIndex = 107;
            this.rchMessage.Text = "";
            this.rchMessage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // pbxBackground
            // 
            this.pbxBackground.BackColor = System.Drawing.Color.Transparent;
            this.pbxBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxBackground.Location = new System.Drawing.Point(0, 0);
            this.pbxBackground.Name = "pbxBackground";
            this.pbxBackground.Size = new System.Drawing.Size(600, 460);
            this.pbxBackground.TabIndex = 11;
            this.pbxBackground.TabStop = false;
            this.pbxBackground.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // rchTitleBar
            // 
            this.rchTitleBar.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.rchTitleBar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rchTitleBar.AutoSize = true;
            this.rchTitleBar.BackColor = System.Drawing.Color.White;
            this.rchTitleBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchTitleBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rchTitleBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.rchTitleBar.LineSpacing = 300;
            this.rchTitleBar.Location = new System.Drawing.Point(31, 51);
            this.rchTitleBar.Name = "rchTitleBar";
            this.rchTitleBar.ReadOnly = true;
            this.rchTitleBar.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rchTitleBar.Size = new System.Drawing.Size(308, 22);
            this.rchTitleBar.TabIndex = 222;
            this.rchTitleBar.Text = "";
            // 
            // radioReceber
            // 
            this.radioReceber.AutoSize = true;
            this.radioReceber.Checked = true;
            this.radioReceber.Location = new System.Drawing.Point(212, 314);
            this.radioReceber.Name = "RadioReceber";
            this.radioReceber.Size = new System.Drawing.Size(61, 17);
            this.radioReceber.TabIndex = 223;
            this.radioReceber.TabStop = true;
            this.radioReceber.Text = "Receber";
            this.radioReceber.UseVisualStyleBackColor = true;
            this.radioReceber.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // radioDoNotReceive
            // 
            this.radioDoNotReceive.AutoSize = true;
            this.radioDoNotReceive.Location = new System.Drawing.Point(308, 314);
            this.radioDoNotReceive.Name = "RadioDoNotReceive";
            this.radioDoNotReceive.Size = new System.Drawing.Size(83, 17);
            this.radioDoNotReceive.TabIndex = 224;
            this.radioDoNotReceive.TabStop = true;
            this.radioDoNotReceive.Text = "Não receber";
            this.radioDoNotReceive.UseVisualStyleBackColor = true;
            this.radioDoNotReceive.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // pbxLogo
            // 
            this.pbxLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbxLogo.Image = global::DotWrapper.Properties.Resources.Logo;
            this.pbxLogo.Location = new System.Drawing.Point(12, 51);
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.Rounded = false;
            this.pbxLogo.Size = new System.Drawing.Size(16, 16);
            this.pbxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxLogo.TabIndex = 212;
            this.pbxLogo.TabStop = false;
            this.pbxLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // divBottomFooter
            // 
            this.divBottomFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divBottomFooter.Location = new System.Drawing.Point(1, 400);
            this.divBottomFooter.MaximumSize = new System.Drawing.Size(600, 1);
            this.divBottomFooter.Name = "divBottomFooter";
            this.divBottomFooter.Size = new System.Drawing.Size(598, 1);
            this.divBottomFooter.TabIndex = 220;
            this.divBottomFooter.Text = "divider1";
            // 
            // divFooter
            // 
            this.divFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divFooter.Location = new System.Drawing.Point(1, 80);
            this.divFooter.MaximumSize = new System.Drawing.Size(600, 1);
            this.divFooter.Name = "divFooter";
            this.divFooter.Size = new System.Drawing.Size(598, 1);
            this.divFooter.TabIndex = 219;
            this.divFooter.Text = "divider4";
            // 
            // divTopFooter
            // 
            this.divTopFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divTopFooter.Location = new System.Drawing.Point(1, 40);
            this.divTopFooter.MaximumSize = new System.Drawing.Size(600, 1);
            this.divTopFooter.Name = "divTopFooter";
            this.divTopFooter.Size = new System.Drawing.Size(598, 1);
            this.divTopFooter.TabIndex = 218;
            this.divTopFooter.Text = "divider3";
            // 
            // pbxCornerLogo
            // 
            this.pbxCornerLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbxCornerLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbxCornerLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbxCornerLogo.Location = new System.Drawing.Point(11, 12);
            this.pbxCornerLogo.Name = "pbxCornerLogo";
            this.pbxCornerLogo.Rounded = false;
            this.pbxCornerLogo.Size = new System.Drawing.Size(16, 16);
            this.pbxCornerLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxCornerLogo.TabIndex = 108;
            this.pbxCornerLogo.TabStop = false;
            this.pbxCornerLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // pbxClose
            // 
            this.pbxClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxClose.BackColor = System.Drawing.Color.Transparent;
            this.pbxClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbxClose.Image = global::DotWrapper.Properties.Resources.Close_Icon;
            this.pbxClose.Location = new System.Drawing.Point(574, 10);
            this.pbxClose.Name = "pbxClose";
            this.pbxClose.Rounded = false;
            this.pbxClose.Size = new System.Drawing.Size(19, 19);
            this.pbxClose.TabIndex = 106;
            this.pbxClose.TabStop = false;
            this.pbxClose.Click += new System.EventHandler(this.QuitButtonClick);
            // 
            // pbxSuccess
            // 
            this.pbxSuccess.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbxSuccess.BackColor = System.Drawing.Color.Transparent;
            this.pbxSuccess.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbxSuccess.Location = new System.Drawing.Point(284, 124);
            this.pbxSuccess.Name = "Success";
            this.pbxSuccess.Rounded = false;
            this.pbxSuccess.Size = new System.Drawing.Size(32, 32);
            this.pbxSuccess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxSuccess.TabIndex = 105;
            this.pbxSuccess.TabStop = false;
            this.pbxSuccess.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFinish.BorderThickness = 0;
            this.btnFinish.ColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnFinish.ColorRight = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnFinish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinish.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnFinish.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnFinish.Location = new System.Drawing.Point(450, 413);
            this.btnFinish.Margin = new System.Windows.Forms.Padding(0);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Radius = 30;
            this.btnFinish.Size = new System.Drawing.Size(130, 36);
            this.btnFinish.TabIndex = 104;
            this.btnFinish.Text = "Finalizar";
            this.btnFinish.TextUpperCase = false;
            this.btnFinish.UseVisualStyleBackColor = false;
            this.btnFinish.Click += new System.EventHandler(this.BtnFinish_Click);
            // 
            // chkVisit
            // 
            this.chkVisit.AutoSize = true;
            this.chkVisit.Checked = true;
            this.chkVisit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVisit.Location = new System.Drawing.Point(218, 355);
            this.chkVisit.Name = "CheckVisit";
            this.chkVisit.Size = new System.Drawing.Size(164, 17);
            this.chkVisit.TabIndex = 225;
            this.chkVisit.Text = "Visitar o site de recursos do app";
            this.chkVisit.UseVisualStyleBackColor = true;
            this.chkVisit.CheckedChanged += new System.EventHandler(this.ChkVisit_CheckedChanged);
            // 
            // FrmFinishPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.chkVisit);
            this.Controls.Add(this.rchTitleBar);
            this.Controls.Add(this.pbxLogo);
            this.Controls.Add(this.divBottomFooter);
            this.Controls.Add(this.divFooter);
            this.Controls.Add(this.divTopFooter);
            this.Controls.Add(this.rchFinished);
            this.Controls.Add(this.rchTitle);
            this.Controls.Add(this.pbxCornerLogo);
            this.Controls.Add(this.pbxClose);
            this.Controls.Add(this.pbxSuccess);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.rchMessage);
            this.Controls.Add(this.radioReceber);
            this.Controls.Add(this.radioDoNotReceive);
            this.Controls.Add(this.pbxBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmFinishPage";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pbxBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCornerLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSuccess)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
