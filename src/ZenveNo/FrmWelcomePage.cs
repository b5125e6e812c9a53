using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenveNo.UILayouts.UIComponents;
using DotWrapper.Components;
using ZenveNo.Installation.Configuration;

namespace ZenveNo
{
    public class FrmWelcomePage : DotForm
    {
        private IContainer components;

        private RichTextBoxEx textBoxX2;

        private RichTextBoxEx textBoxX3;

        private RichTextBoxEx textBoxX4;

        private RichTextBoxEx rtbTermReceiver;

        private RichTextBoxEx rtbReceiver;

        private RichTextBoxEx rtbTerm;

        private ButtonEx btnOK;

        private PictureBoxEx flowLayoutPanel1;

        private PictureBoxEx close1;

        private PictureBoxEx pictureBoxEx1;

        private PictureBoxEx pictureBoxEx2;

        private PictureBoxEx pictureBoxEx3;

        private RichTextBoxEx rtbSetupTitle;

        private Divider divider1;

        private Divider divider2;

        private Divider divider3;

        private PictureBoxEx pictureBoxEx4;

        private RichTextBoxEx richTextBoxEx1;

        public FrmWelcomePage()
        {
            InitializeComponent();
            flowLayoutPanel1.Controls.Add(close1);
            this.btnOK.Click += this.NextPage;
        }

        private void SizeMatch(object sender, EventArgs e)
        {
            RichTextBox textBox = sender as RichTextBox;
            SizeF size = Graphics.FromHwnd(textBox.Handle).MeasureString(textBox.Text, textBox.Font);
            size.Width += 10f;
            textBox.Size = size.ToSize();
        }

        protected override void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            base.BackgroundMouseDown(sender, e);
        }

        protected override void QuitButtonClick(object sender, EventArgs e)
        {
            base.QuitButtonClick(sender, e);
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            if (ConfigParser.GetConfig().GetStringValue("r-privacidade", string.Empty) == "")
            {
                rtbTermReceiver.Visible = false;
            }

            if (ConfigParser.GetConfig().GetStringValue("r-tratamento", string.Empty) == "")
            {
                textBoxX2.Visible = false;
            }
        }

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWelcomePage));
            this.rtbSetupTitle = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.rtbTerm = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.rtbReceiver = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.rtbTermReceiver = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.textBoxX4 = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.flowLayoutPanel1 = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.richTextBoxEx1 = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.textBoxX2 = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.textBoxX3 = new ZenveNo.UILayouts.UIComponents.RichTextBoxEx();
            this.pictureBoxEx4 = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.divider2 = new ZenveNo.UILayouts.UIComponents.Divider();
            this.divider3 = new ZenveNo.UILayouts.UIComponents.Divider();
            this.divider1 = new ZenveNo.UILayouts.UIComponents.Divider();
            this.pictureBoxEx1 = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.close1 = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.pictureBoxEx2 = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            this.btnOK = new ZenveNo.UILayouts.UIComponents.ButtonEx();
            this.pictureBoxEx3 = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.close1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx3)).BeginInit();
            this.SuspendLayout();
            // 
            // rtbSetupTitle
            // 
            this.rtbSetupTitle.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.rtbSetupTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rtbSetupTitle.AutoSize = true;
            this.rtbSetupTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(207)))), ((int)(((byte)(209)))));
            this.rtbSetupTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbSetupTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.rtbSetupTitle.ForeColor = System.Drawing.Color.Black;
            this.rtbSetupTitle.Location = new System.Drawing.Point(145, 171);
            this.rtbSetupTitle.Name = "rtbSetupTitle";
            this.rtbSetupTitle.ReadOnly = true;
            this.rtbSetupTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbSetupTitle.Size = new System.Drawing.Size(308, 22);
            this.rtbSetupTitle.TabIndex = 99;
            this.rtbSetupTitle.Text = "Bem-vindo ao instalador do Torviren";
            this.rtbSetupTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // rtbTerm
            // 
            this.rtbTerm.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.rtbTerm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rtbTerm.AutoSize = true;
            this.rtbTerm.BackColor = System.Drawing.SystemColors.Control;
            this.rtbTerm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTerm.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.rtbTerm.ForeColor = System.Drawing.Color.Black;
            this.rtbTerm.Location = new System.Drawing.Point(95, 192);
            this.rtbTerm.Name = "rtbTerm";
            this.rtbTerm.ReadOnly = true;
            this.rtbTerm.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbTerm.Size = new System.Drawing.Size(408, 67);
            this.rtbTerm.TabIndex = 99;
            this.rtbTerm.Text = "Defenda-se contra ameaças maliciosas";
            this.rtbTerm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // rtbReceiver
            // 
            this.rtbReceiver.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.rtbReceiver.AutoSize = true;
            this.rtbReceiver.BackColor = System.Drawing.SystemColors.Control;
            this.rtbReceiver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbReceiver.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbReceiver.ForeColor = System.Drawing.Color.Black;
            this.rtbReceiver.Location = new System.Drawing.Point(35, 12);
            this.rtbReceiver.Name = "rtbReceiver";
            this.rtbReceiver.ReadOnly = true;
            this.rtbReceiver.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbReceiver.Size = new System.Drawing.Size(300, 16);
            this.rtbReceiver.TabIndex = 101;
            this.rtbReceiver.Text = "Um antivirus para o micro de toda família - instalador";
            this.rtbReceiver.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // rtbTermReceiver
            // 
            this.rtbTermReceiver.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.rtbTermReceiver.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rtbTermReceiver.AutoSize = true;
            this.rtbTermReceiver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTermReceiver.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
            this.rtbTermReceiver.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.rtbTermReceiver.Location = new System.Drawing.Point(10, 360);
            this.rtbTermReceiver.Name = "rtbTermReceiver";
            this.rtbTermReceiver.ReadOnly = true;
            this.rtbTermReceiver.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbTermReceiver.Size = new System.Drawing.Size(80, 14);
            this.rtbTermReceiver.TabIndex = 21;
            this.rtbTermReceiver.Text = "Termos de Uso";
            this.rtbTermReceiver.WordWrap = false;
            this.rtbTermReceiver.TextChanged += new System.EventHandler(this.SizeMatch);
            // 
            // textBoxX4
            // 
            this.textBoxX4.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxX4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxX4.AutoSize = true;
            this.textBoxX4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxX4.CausesValidation = false;
            this.textBoxX4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxX4.ForeColor = System.Drawing.Color.Black;
            this.textBoxX4.Location = new System.Drawing.Point(124, 272);
            this.textBoxX4.Name = "textBoxX4";
            this.textBoxX4.ReadOnly = true;
            this.textBoxX4.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.textBoxX4.Size = new System.Drawing.Size(350, 80);
            this.textBoxX4.TabIndex = 102;
            this.textBoxX4.Text = "Evita vírus, roubos de senhar arquivos pessoais, aumenta o desempenho do seu micr" +
    "o, etc...";
            this.textBoxX4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(600, 460);
            this.flowLayoutPanel1.TabIndex = 6;
            this.flowLayoutPanel1.TabStop = false;
            this.flowLayoutPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // richTextBoxEx1
            // 
            this.richTextBoxEx1.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.richTextBoxEx1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.richTextBoxEx1.AutoSize = true;
            this.richTextBoxEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxEx1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
            this.richTextBoxEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.richTextBoxEx1.Location = new System.Drawing.Point(10, 410);
            this.richTextBoxEx1.Name = "richTextBoxEx1";
            this.richTextBoxEx1.ReadOnly = true;
            this.richTextBoxEx1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBoxEx1.Size = new System.Drawing.Size(215, 14);
            this.richTextBoxEx1.TabIndex = 205;
            this.richTextBoxEx1.Text = "Direitos reservados - Torviren.example";
            this.richTextBoxEx1.WordWrap = false;
            // 
            // textBoxX2
            // 
            this.textBoxX2.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxX2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxX2.AutoSize = true;
            this.textBoxX2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxX2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
            this.textBoxX2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.textBoxX2.Location = new System.Drawing.Point(10, 380);
            this.textBoxX2.Name = "textBoxX2";
            this.textBoxX2.ReadOnly = true;
            this.textBoxX2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.textBoxX2.Size = new System.Drawing.Size(42, 15);
            this.textBoxX2.TabIndex = 20;
            this.textBoxX2.Text = "Privacidade";
            this.textBoxX2.WordWrap = false;
            this.textBoxX2.TextChanged += new System.EventHandler(this.SizeMatch);
            // 
            // textBoxX3
            // 
            this.textBoxX3.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxX3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textBoxX3.AutoSize = true;
            this.textBoxX3.BackColor = System.Drawing.Color.White;
            this.textBoxX3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxX3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.textBoxX3.Location = new System.Drawing.Point(36, 51);
            this.textBoxX3.Name = "textBoxX3";
            this.textBoxX3.ReadOnly = true;
            this.textBoxX3.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.textBoxX3.Size = new System.Drawing.Size(308, 22);
            this.textBoxX3.TabIndex = 99;
            this.textBoxX3.Text = "Termos de Uso";
            // 
            // pictureBoxEx4
            // 
            this.pictureBoxEx4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxEx4.Image = global::DotWrapper.Properties.Resources.Logo;
            this.pictureBoxEx4.Location = new System.Drawing.Point(12, 51);
            this.pictureBoxEx4.Name = "pictureBoxEx4";
            this.pictureBoxEx4.Rounded = false;
            this.pictureBoxEx4.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxEx4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxEx4.TabIndex = 212;
            this.pictureBoxEx4.TabStop = false;
            this.pictureBoxEx4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBoxEx4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxEx4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // divider2
            // 
            this.divider2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider2.Location = new System.Drawing.Point(1, 80);
            this.divider2.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider2.Name = "divider2";
            this.divider2.Size = new System.Drawing.Size(598, 1);
            this.divider2.TabIndex = 208;
            this.divider2.Text = "divider2";
            // 
            // divider3
            // 
            this.divider3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider3.Location = new System.Drawing.Point(1, 40);
            this.divider3.MaximumSize = new System.Drawing.Size(600, 1);
            this.divider3.Name = "divider3";
            this.divider3.Size = new System.Drawing.Size(598, 1);
            this.divider3.TabIndex = 207;
            this.divider3.Text = "divider3";
            // 
            // divider1
            // 
            this.divider1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.divider1.Location = new System.Drawing.Point(1, 400);
            this.divider1.MaximumSize = new System.Drawing.Size(274575616, 1);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(598, 1);
            this.divider1.TabIndex = 206;
            this.divider1.Text = "divider1";
            // 
            // pictureBoxEx1
            // 
            this.pictureBoxEx1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxEx1.Location = new System.Drawing.Point(11, 12);
            this.pictureBoxEx1.Name = "pictureBoxEx1";
            this.pictureBoxEx1.Rounded = false;
            this.pictureBoxEx1.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxEx1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxEx1.TabIndex = 100;
            this.pictureBoxEx1.TabStop = false;
            this.pictureBoxEx1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBoxEx1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // close1
            // 
            this.close1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.close1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.close1.Image = global::DotWrapper.Properties.Resources.Close_Icon;
            this.close1.Location = new System.Drawing.Point(574, 10);
            this.close1.Name = "close1";
            this.close1.Rounded = false;
            this.close1.Size = new System.Drawing.Size(19, 19);
            this.close1.TabIndex = 22;
            this.close1.TabStop = false;
            this.close1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.close1.BackColor = System.Drawing.Color.Transparent;
            this.close1.Click += new System.EventHandler(this.QuitButtonClick);
            // 
            // pictureBoxEx2
            // 
            this.pictureBoxEx2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxEx2.Location = new System.Drawing.Point(284, 129);
            this.pictureBoxEx2.Name = "pictureBoxEx2";
            this.pictureBoxEx2.Rounded = false;
            this.pictureBoxEx2.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxEx2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxEx2.TabIndex = 205;
            this.pictureBoxEx2.TabStop = false;
            this.pictureBoxEx2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBoxEx2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxEx2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOK.BorderThickness = 0;
            this.btnOK.ColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnOK.ColorRight = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(167)))), ((int)(((byte)(255)))));
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOK.Location = new System.Drawing.Point(450, 413);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Radius = 30;
            this.btnOK.Size = new System.Drawing.Size(130, 36);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Aceitar";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // pictureBoxEx3
            // 
            this.pictureBoxEx3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBoxEx3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxEx3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxEx3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxEx3.Image")));
            this.pictureBoxEx3.Location = new System.Drawing.Point(108, 207);
            this.pictureBoxEx3.Name = "pictureBoxEx3";
            this.pictureBoxEx3.Rounded = false;
            this.pictureBoxEx3.Size = new System.Drawing.Size(46, 46);
            this.pictureBoxEx3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxEx3.TabIndex = 103;
            this.pictureBoxEx3.TabStop = false;
            // 
            // FrmWelcomePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.pictureBoxEx4);
            this.Controls.Add(this.textBoxX3);
            this.Controls.Add(this.divider2);
            this.Controls.Add(this.divider3);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.textBoxX4);
            this.Controls.Add(this.rtbReceiver);
            this.Controls.Add(this.pictureBoxEx1);
            this.Controls.Add(this.rtbTermReceiver);
            this.Controls.Add(this.textBoxX2);
            this.Controls.Add(this.richTextBoxEx1);
            this.Controls.Add(this.close1);
            this.Controls.Add(this.rtbTerm);
            this.Controls.Add(this.pictureBoxEx2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rtbSetupTitle);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Setup";
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundMouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.close1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
