/*
 * A WinForms user control that lays out one offer screen inside a single fill-docked panel: a top
 * background panel, a bottom-docked disclaimer, title and agree text, an optional logo and a
 * badge. The constructor builds the controls, recolors the text and hands the inner panel's
 * controls to ControlsLayout. On load, a logo without an image is removed and disposed; otherwise
 * it is moved onto the background panel. HandleChanges repositions against the parent and must
 * move the disclaimer before sizing the title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZenveNo.Installation.Configuration;
using ZenveNo.UILayouts.ProductLayouts;
using ZenveNo.UILayouts.UIComponents;

namespace ZenveNo.UILayouts.ControlLayout.Templates
{
    public class ProductLayout6 : ProductControl
    {
        private IContainer components;
        private Panel Layout6Panel;
        private PanelEx PanelBkg;
        private RichTextBoxEx DisclaimerLabel;
        private RichTextBoxEx TitleLabel;
        private PictureBoxEx LogoPictureBox;
        private CheckBox AcceptCheckBox;
        private PictureBoxEx OptionsPictureBox;
        private RadioButton AcceptRadioButton;
        private RadioButton DeclineRadioButton;
        private RichTextBoxEx OfferTextLabel;
        private Panel CoverPanel;
        private RichTextBoxEx AgreeLabel;
        private PictureBoxEx Badge6PictureBox;

        [DllImport("user32.dll")]
        public static extern long ShowCaret(IntPtr hwnd);
        [DllImport("user32.dll")]
        public static extern long HideCaret(IntPtr hwnd);

        #region CONSTRUCTORS

        public ProductLayout6(ControlsLayout controlsLayout)
        {
            InitializeComponent();

            // The configured color replaces the designer's White on the three visible text boxes.
            var textColor = ConfigParser.GetConfig().GetColorValue("clrLay6Text");

            DisclaimerLabel.ForeColor  = textColor;
            TitleLabel.ForeColor       = textColor;
            AgreeLabel.ForeColor       = textColor;

            // Runs after InitializeComponent, so every child of Layout6Panel already exists.
            controlsLayout.SetLayout(Layout6Panel.Controls);

            Dock = DockStyle.Fill;
        }

        #endregion CONSTRUCTORS

        #region PUBLIC METHODS

        public override void HandleChanges()
        {
            ProductLayoutUtils.ResizeBackground(Parent, PanelBkg, DisclaimerLabel);
            ProductLayoutUtils.MoveOptionalBadge(Parent, Badge6PictureBox);
            ProductLayoutUtils.MoveDisclaimer(Parent, DisclaimerLabel);
            // The title fills the space down to the disclaimer's top, for example 258 − 69 = 189.
            TitleLabel.Height = DisclaimerLabel.Location.Y - TitleLabel.Top;
            // Half the parent's width, for example 600 gives 300.
            TitleLabel.Width = Parent.Width / 2;
        }

        public override void HandleChanges(object sender, EventArgs e)
        {
            HandleChanges();
        }

        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        private void ProductLayout6Load(object sender, EventArgs e)
        {
            DisclaimerLabel.Focus();
            if (LogoPictureBox.Image == null)
            {
                Layout6Panel.Controls.Remove(LogoPictureBox);
                LogoPictureBox.Dispose();
                return;
            }
            LogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            // Reparenting makes the transparent logo draw over the background panel rather than
            // Layout6Panel.
            LogoPictureBox.Parent = PanelBkg;
        }

        #endregion PRIVATE METHODS

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Layout6Panel = new Panel();
            Badge6PictureBox = new PictureBoxEx();
            LogoPictureBox = new PictureBoxEx();
            AgreeLabel = new RichTextBoxEx();
            TitleLabel = new RichTextBoxEx();
            DisclaimerLabel = new RichTextBoxEx();
            PanelBkg = new PanelEx();
            AcceptRadioButton = new RadioButton();
            DeclineRadioButton = new RadioButton();
            OfferTextLabel = new RichTextBoxEx();
            OptionsPictureBox = new PictureBoxEx();
            AcceptCheckBox = new CheckBox();
            CoverPanel = new Panel();
            Layout6Panel.SuspendLayout();
            ((ISupportInitialize)Badge6PictureBox).BeginInit();
            ((ISupportInitialize)LogoPictureBox).BeginInit();
            ((ISupportInitialize)OptionsPictureBox).BeginInit();
            SuspendLayout();
            // 
            // Layout6Panel
            // 
            Layout6Panel.BackColor = Color.Transparent;
            Layout6Panel.Controls.Add(DisclaimerLabel);
            Layout6Panel.Controls.Add(Badge6PictureBox);
            Layout6Panel.Controls.Add(LogoPictureBox);
            Layout6Panel.Controls.Add(AgreeLabel);
            Layout6Panel.Controls.Add(TitleLabel);
            Layout6Panel.Controls.Add(PanelBkg);
            Layout6Panel.Controls.Add(AcceptRadioButton);
            Layout6Panel.Controls.Add(DeclineRadioButton);
            Layout6Panel.Controls.Add(OfferTextLabel);
            Layout6Panel.Controls.Add(OptionsPictureBox);
            Layout6Panel.Controls.Add(AcceptCheckBox);
            Layout6Panel.Controls.Add(CoverPanel);
            Layout6Panel.Dock = DockStyle.Fill;
            Layout6Panel.Location = new Point(0, 0);
            Layout6Panel.Name = "Layout6Panel";
            Layout6Panel.Size = new Size(600, 320);
            Layout6Panel.TabIndex = 11;
            // 
            // Badge6PictureBox
            // 
            Badge6PictureBox.Anchor = AnchorStyles.None;
            Badge6PictureBox.BackColor = Color.Transparent;
            Badge6PictureBox.Location = new Point(380, 0);
            Badge6PictureBox.Margin = new Padding(3, 0, 3, 3);
            Badge6PictureBox.Name = "Badge6PictureBox";
            Badge6PictureBox.Size = new Size(220, 21);
            Badge6PictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            Badge6PictureBox.TabIndex = 29;
            Badge6PictureBox.TabStop = false;
            // 
            // LogoPictureBox
            // 
            LogoPictureBox.Location = new Point(16, 20);
            LogoPictureBox.Margin = new Padding(3, 0, 3, 3);
            LogoPictureBox.Name = "LogoPictureBox";
            LogoPictureBox.Size = new Size(38, 35);
            LogoPictureBox.TabIndex = 14;
            LogoPictureBox.TabStop = false;
            // 
            // AgreeLabel
            // 
            AgreeLabel.Alignment = HorizontalAlignment.Left;
            AgreeLabel.BorderStyle = BorderStyle.None;
            AgreeLabel.Font = new Font(FontFamily.GenericSansSerif, 10f);
            AgreeLabel.ForeColor = Color.White;
            AgreeLabel.LineSpacing = 260;
            AgreeLabel.Location = new Point(59, 27);
            AgreeLabel.Name = "AgreeLabel";
            AgreeLabel.ReadOnly = true;
            AgreeLabel.ScrollBars = RichTextBoxScrollBars.None;
            AgreeLabel.Size = new Size(150, 30);
            AgreeLabel.TabIndex = 25;
            AgreeLabel.Text = "";
            // 
            // TitleLabel
            // 
            TitleLabel.Alignment = HorizontalAlignment.Left;
            TitleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TitleLabel.BorderStyle = BorderStyle.None;
            TitleLabel.Font = new Font(FontFamily.GenericSansSerif, 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TitleLabel.ForeColor = Color.White;
            TitleLabel.LineSpacing = 260;
            TitleLabel.Location = new Point(20, 69);
            TitleLabel.Margin = new Padding(10, 3, 10, 3);
            TitleLabel.Name = "TitleLabel";
            TitleLabel.ReadOnly = true;
            TitleLabel.ScrollBars = RichTextBoxScrollBars.None;
            TitleLabel.Size = new Size(298, 187);
            TitleLabel.TabIndex = 12;
            TitleLabel.Text = "";
            // 
            // DisclaimerLabel
            // 
            DisclaimerLabel.Alignment = HorizontalAlignment.Left;
            DisclaimerLabel.BackColor = Color.White;
            DisclaimerLabel.BorderStyle = BorderStyle.None;
            DisclaimerLabel.Cursor = Cursors.Arrow;
            DisclaimerLabel.Dock = DockStyle.Bottom;
            DisclaimerLabel.Font = new Font(FontFamily.GenericSansSerif, 8f);
            DisclaimerLabel.ForeColor = Color.White;
            DisclaimerLabel.LineSpacing = 210;
            DisclaimerLabel.Location = new Point(10, 258);
            DisclaimerLabel.Name = "DisclaimerLabel";
            DisclaimerLabel.Padding = 2;
            DisclaimerLabel.ReadOnly = true;
            DisclaimerLabel.ScrollBars = RichTextBoxScrollBars.None;
            DisclaimerLabel.Size = new Size(600, 62);
            DisclaimerLabel.TabIndex = 11;
            DisclaimerLabel.Text = "";
            // 
            // PanelBkg
            // 
            PanelBkg.BackgroundImageLayout = ImageLayout.Zoom;
            PanelBkg.Dock = DockStyle.Top;
            PanelBkg.Location = new Point(0, 0);
            PanelBkg.Margin = new Padding(0);
            PanelBkg.Name = "PanelBkg";
            PanelBkg.Size = new Size(600, 260);
            PanelBkg.TabIndex = 9;
            // 
            // AcceptRadioButton
            // 
            AcceptRadioButton.AutoSize = true;
            AcceptRadioButton.Font = new Font(FontFamily.GenericSansSerif, 9.25f, FontStyle.Bold);
            AcceptRadioButton.Location = new Point(150, 202);
            AcceptRadioButton.Name = "AcceptRadioButton";
            AcceptRadioButton.Size = new Size(107, 20);
            AcceptRadioButton.TabIndex = 23;
            AcceptRadioButton.TabStop = true;
            AcceptRadioButton.Text = "Accept";
            AcceptRadioButton.UseVisualStyleBackColor = true;
            AcceptRadioButton.Visible = false;
            // 
            // DeclineRadioButton
            // 
            DeclineRadioButton.AutoSize = true;
            DeclineRadioButton.Font = new Font(FontFamily.GenericSansSerif, 9.25f, FontStyle.Bold);
            DeclineRadioButton.Location = new Point(275, 202);
            DeclineRadioButton.Name = "DeclineRadioButton";
            DeclineRadioButton.Size = new Size(107, 20);
            DeclineRadioButton.TabIndex = 22;
            DeclineRadioButton.TabStop = true;
            DeclineRadioButton.Text = "Decline";
            DeclineRadioButton.UseVisualStyleBackColor = true;
            DeclineRadioButton.Visible = false;
            // 
            // OfferTextLabel
            // 
            OfferTextLabel.Alignment = HorizontalAlignment.Left;
            OfferTextLabel.BorderStyle = BorderStyle.None;
            OfferTextLabel.Font = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold);
            OfferTextLabel.LineSpacing = 300;
            OfferTextLabel.Location = new Point(114, 214);
            OfferTextLabel.Name = "OfferTextLabel";
            OfferTextLabel.ReadOnly = true;
            OfferTextLabel.ScrollBars = RichTextBoxScrollBars.None;
            OfferTextLabel.Size = new Size(386, 38);
            OfferTextLabel.TabIndex = 21;
            OfferTextLabel.Text = "";
            OfferTextLabel.Visible = false;
            // 
            // OptionsPictureBox
            // 
            OptionsPictureBox.Location = new Point(46, 197);
            OptionsPictureBox.Name = "OptionsPictureBox";
            OptionsPictureBox.Size = new Size(469, 43);
            OptionsPictureBox.TabIndex = 18;
            OptionsPictureBox.TabStop = false;
            OptionsPictureBox.Visible = false;
            // 
            // AcceptCheckBox
            // 
            AcceptCheckBox.AutoSize = true;
            AcceptCheckBox.Location = new Point(13, 210);
            AcceptCheckBox.Name = "AcceptCheckBox";
            AcceptCheckBox.Size = new Size(80, 17);
            AcceptCheckBox.TabIndex = 15;
            AcceptCheckBox.Text = "I agree";
            AcceptCheckBox.UseVisualStyleBackColor = true;
            AcceptCheckBox.Visible = false;
            // 
            // CoverPanel
            // 
            CoverPanel.Location = new Point(0, 0);
            CoverPanel.Name = "CoverPanel";
            CoverPanel.Size = new Size(560, 260);
            CoverPanel.TabIndex = 24;
            CoverPanel.Visible = false;
            // 
            // ProductLayout6
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(Layout6Panel);
            ForeColor = Color.White;
            Name = "ProductLayout6";
            Size = new Size(600, 320);
            Load += ProductLayout6Load;
            Layout6Panel.ResumeLayout(false);
            Layout6Panel.PerformLayout();
            ((ISupportInitialize)Badge6PictureBox).EndInit();
            ((ISupportInitialize)LogoPictureBox).EndInit();
            ((ISupportInitialize)OptionsPictureBox).EndInit();
            ResumeLayout(false);
        }
    }
}
