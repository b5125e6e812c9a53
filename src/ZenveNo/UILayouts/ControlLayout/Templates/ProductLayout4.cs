/*
 * Builds a product panel from a fixed control tree, colors its text from the "Color5" config value
 * and lets a ControlsLayout arrange the panel's children. HandleChanges, called directly or as an
 * event handler, moves pbpProductImage4 and the disclaimer through ProductLayoutUtils, then fits
 * the body text into the space above the disclaimer. On Load the disclaimer takes focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenveNo.Installation.Configuration;
using ZenveNo.UILayouts.UIComponents;
using ZenveNo.UILayouts.ProductLayouts;

namespace ZenveNo.UILayouts.ControlLayout.Templates
{
	public class ProductLayout4 : ProductControl
	{
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern long ShowCaret(IntPtr hwnd);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern long HideCaret(IntPtr hwnd);

		public ProductLayout4( ControlsLayout controlsLayout )
		{
			InitializeComponent();

			var textColor = ConfigParser.GetConfig().GetColorValue( "Color5" );
			this.txDisclaimer.ForeColor = textColor;
			this.rtfProductTitle.ForeColor = textColor;
			this.rtfProductText.ForeColor = textColor;
			// Runs after InitializeComponent, so the layout sees every child already added to
			// ControlsPanel.
			controlsLayout.SetLayout( this.ControlsPanel.Controls );
			this.Dock = DockStyle.Fill;
		}

		public override void HandleChanges()
		{
			ProductLayoutUtils.MoveOptionalBadge( this.Parent, pbpProductImage4 );
			ProductLayoutUtils.SetFontSize( this.Parent, this.Width, rtfProductTitle, rtfProductText );
			ProductLayoutUtils.MoveDisclaimer( this.Parent, this.txDisclaimer );
			// Must follow MoveDisclaimer: the body height is the gap from its own top to the
			// disclaimer's new top, e.g. 263 - 46 = 217 at design size.
			this.rtfProductText.Height = this.txDisclaimer.Location.Y - this.rtfProductText.Top;
		}

		public override void HandleChanges( object sender, EventArgs e )
		{
			this.HandleChanges();
		}

		private void Refresh( object sender, EventArgs e )
		{
			this.txDisclaimer.Focus();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.ControlsPanel = new System.Windows.Forms.Panel();
			this.txDisclaimer = new RichTextBoxEx();
			this.rtfProductText = new RichTextBoxEx();
			this.rtfProductTitle = new RichTextBoxEx();
			this.pbpProductIcon = new PictureBoxEx();
			this.pbpProductImage4 = new PictureBoxEx();
			this.rtfDalberix = new System.Windows.Forms.RadioButton();
			this.rtfIxdelio = new System.Windows.Forms.RadioButton();
			this.txDisclAgreement = new RichTextBoxEx();
			this.pbpCheckOn = new PictureBoxEx();
			this.cbIxdelioHome = new System.Windows.Forms.CheckBox();
			this.pnlControlHost = new System.Windows.Forms.Panel();
			this.pbpProductBackground = new ZenveNo.UILayouts.UIComponents.PictureBoxEx();
			this.ControlsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbpProductIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbpProductImage4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbpCheckOn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbpProductBackground)).BeginInit();
			this.SuspendLayout();
			// 
			// ControlsPanel
			// 
			this.ControlsPanel.BackColor = System.Drawing.Color.Transparent;
			this.ControlsPanel.Controls.Add(this.txDisclaimer);
			this.ControlsPanel.Controls.Add(this.rtfProductText);
			this.ControlsPanel.Controls.Add(this.rtfProductTitle);
			this.ControlsPanel.Controls.Add(this.pbpProductIcon);
			this.ControlsPanel.Controls.Add(this.pbpProductImage4);
			this.ControlsPanel.Controls.Add(this.rtfDalberix);
			this.ControlsPanel.Controls.Add(this.rtfIxdelio);
			this.ControlsPanel.Controls.Add(this.txDisclAgreement);
			this.ControlsPanel.Controls.Add(this.pbpCheckOn);
			this.ControlsPanel.Controls.Add(this.cbIxdelioHome);
			this.ControlsPanel.Controls.Add(this.pnlControlHost);
			this.ControlsPanel.Controls.Add(this.pbpProductBackground);
			this.ControlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ControlsPanel.Location = new System.Drawing.Point(0, 0);
			this.ControlsPanel.Name = "pnlProductLayout4";
			this.ControlsPanel.Size = new System.Drawing.Size(600, 320);
			this.ControlsPanel.TabIndex = 11;
			// 
			// txDisclaimer
			// 
			this.txDisclaimer.Alignment = HorizontalAlignment.Left;
			this.txDisclaimer.BackColor = System.Drawing.Color.White;
			this.txDisclaimer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txDisclaimer.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.txDisclaimer.Dock = DockStyle.Bottom;
			this.txDisclaimer.Font = new Font( "Segoe UI", 8f );
			this.txDisclaimer.ForeColor = System.Drawing.Color.White;
			this.txDisclaimer.LineSpacing = 210;
			this.txDisclaimer.Location = new System.Drawing.Point( 0, 263 );
			this.txDisclaimer.Name = "txDisclaimer";
			this.txDisclaimer.Padding = 2;
			this.txDisclaimer.ReadOnly = true;
			this.txDisclaimer.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.txDisclaimer.Size = new System.Drawing.Size( 600, 57 );
			this.txDisclaimer.TabIndex = 11;
			this.txDisclaimer.Text = "";
			// 
			// rtfProductText
			// 
			this.rtfProductText.Alignment = HorizontalAlignment.Left;
			this.rtfProductText.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.rtfProductText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtfProductText.Font = new Font( "Segoe UI", 9.5f );
			this.rtfProductText.ForeColor = System.Drawing.Color.White;
			this.rtfProductText.LineSpacing = 250;
			this.rtfProductText.Location = new System.Drawing.Point( 10, 46 );
			this.rtfProductText.Margin = new System.Windows.Forms.Padding( 10, 3, 10, 3 );
			this.rtfProductText.Name = "rtfProductText";
			this.rtfProductText.ReadOnly = true;
			this.rtfProductText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.rtfProductText.Size = new System.Drawing.Size( 580, 196 );
			this.rtfProductText.TabIndex = 12;
			this.rtfProductText.Text = "";
			// 
			// rtfProductTitle
			// 
			this.rtfProductTitle.Alignment = HorizontalAlignment.Left;
			this.rtfProductTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtfProductTitle.Font = new Font( "Segoe UI", 15f, ( (System.Drawing.FontStyle)( System.Drawing.FontStyle.Bold ) ), System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.rtfProductTitle.ForeColor = System.Drawing.Color.White;
			this.rtfProductTitle.LineSpacing = 375;
			this.rtfProductTitle.Location = new System.Drawing.Point( 54, 12 );
			this.rtfProductTitle.Margin = new System.Windows.Forms.Padding( 10, 3, 3, 3 );
			this.rtfProductTitle.Name = "rtfProductTitle";
			this.rtfProductTitle.ReadOnly = true;
			this.rtfProductTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.rtfProductTitle.Size = new System.Drawing.Size( 328, 36 );
			this.rtfProductTitle.TabIndex = 25;
			this.rtfProductTitle.Text = "";
			// 
			// pbpProductIcon
			// 
			this.pbpProductIcon.Location = new System.Drawing.Point( 13, 12 );
			this.pbpProductIcon.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 3 );
			this.pbpProductIcon.Name = "pbpProductIcon";
			this.pbpProductIcon.Size = new System.Drawing.Size( 25, 28 );
			this.pbpProductIcon.TabIndex = 14;
			this.pbpProductIcon.TabStop = false;
			// 
			// pbpProductImage4
			// 
			this.pbpProductImage4.Anchor = ( (System.Windows.Forms.AnchorStyles)( System.Windows.Forms.AnchorStyles.None ) );
			this.pbpProductImage4.BackColor = System.Drawing.Color.Transparent;
			this.pbpProductImage4.Location = new System.Drawing.Point( 380, 0 );
			this.pbpProductImage4.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 3 );
			this.pbpProductImage4.Name = "pbpProductImage4";
			this.pbpProductImage4.Size = new System.Drawing.Size( 220, 21 );
			this.pbpProductImage4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pbpProductImage4.TabIndex = 26;
			this.pbpProductImage4.TabStop = false;
			// 
			// rtfDalberix
			// 
			this.rtfDalberix.AutoSize = true;
			this.rtfDalberix.Font = new Font( "Segoe UI", 9.25f, ( (System.Drawing.FontStyle)( System.Drawing.FontStyle.Bold ) ) );
			this.rtfDalberix.Location = new System.Drawing.Point( 150, 202 );
			this.rtfDalberix.Name = "rtfHost18";
			this.rtfDalberix.Size = new System.Drawing.Size( 107, 20 );
			this.rtfDalberix.TabIndex = 23;
			this.rtfDalberix.TabStop = true;
			this.rtfDalberix.Text = "dalberix.com";
			this.rtfDalberix.UseVisualStyleBackColor = true;
			this.rtfDalberix.Visible = false;
			// 
			// rtfIxdelio
			// 
			this.rtfIxdelio.AutoSize = true;
			this.rtfIxdelio.Font = new Font( "Segoe UI", 9.25f, ( (System.Drawing.FontStyle)( System.Drawing.FontStyle.Bold ) ) );
			this.rtfIxdelio.Location = new System.Drawing.Point( 275, 202 );
			this.rtfIxdelio.Name = "rtfHost19";
			this.rtfIxdelio.Size = new System.Drawing.Size( 107, 20 );
			this.rtfIxdelio.TabIndex = 22;
			this.rtfIxdelio.TabStop = true;
			this.rtfIxdelio.Text = "ixdelio.com.br";
			this.rtfIxdelio.UseVisualStyleBackColor = true;
			this.rtfIxdelio.Visible = false;
			// 
			// txDisclAgreement
			// 
			this.txDisclAgreement.Alignment = HorizontalAlignment.Left;
			this.txDisclAgreement.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txDisclAgreement.Font = new Font( "Segoe UI", 8f, ( (System.Drawing.FontStyle)( System.Drawing.FontStyle.Bold ) ) );
			this.txDisclAgreement.LineSpacing = 300;
			this.txDisclAgreement.Location = new System.Drawing.Point( 114, 214 );
			this.txDisclAgreement.Name = "txDisclAgreement";
			this.txDisclAgreement.ReadOnly = true;
			this.txDisclAgreement.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.txDisclAgreement.Size = new System.Drawing.Size( 386, 38 );
			this.txDisclAgreement.TabIndex = 21;
			this.txDisclAgreement.Text = "";
			this.txDisclAgreement.Visible = false;
			// 
			// pbpCheckOn
			// 
			this.pbpCheckOn.Location = new System.Drawing.Point( 46, 197 );
			this.pbpCheckOn.Name = "pbpRadioOn";
			this.pbpCheckOn.Size = new System.Drawing.Size( 469, 43 );
			this.pbpCheckOn.TabIndex = 18;
			this.pbpCheckOn.TabStop = false;
			this.pbpCheckOn.Visible = false;
			// 
			// cbIxdelioHome
			// 
			this.cbIxdelioHome.AutoSize = true;
			this.cbIxdelioHome.Location = new System.Drawing.Point( 13, 210 );
			this.cbIxdelioHome.Name = "ckbIxdelioHome";
			this.cbIxdelioHome.Size = new System.Drawing.Size( 80, 17 );
			this.cbIxdelioHome.TabIndex = 15;
			this.cbIxdelioHome.Text = "checkBox1";
			this.cbIxdelioHome.UseVisualStyleBackColor = true;
			this.cbIxdelioHome.Visible = false;
			// 
			// pnlControlHost
			// 
			this.pnlControlHost.Location = new System.Drawing.Point( 0, 0 );
			this.pnlControlHost.Name = "pnlControlHost";
			this.pnlControlHost.Size = new System.Drawing.Size( 560, 260 );
			this.pnlControlHost.TabIndex = 24;
			this.pnlControlHost.Visible = false;
			// 
			// pbpProductBackground
			// 
			this.pbpProductBackground.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbpProductBackground.Location = new System.Drawing.Point( 0, 0 );
			this.pbpProductBackground.Name = "pbpProductBackground";
			this.pbpProductBackground.Size = new System.Drawing.Size( 600, 260 );
			this.pbpProductBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbpProductBackground.TabIndex = 9;
			this.pbpProductBackground.TabStop = false;
			// 
			// ProductLayout4
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add( this.ControlsPanel );
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "ProductLayout4";
			this.Size = new System.Drawing.Size( 600, 320 );
			this.Load += new System.EventHandler( this.Refresh );
			this.ControlsPanel.ResumeLayout( false );
			this.ControlsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbpProductIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbpProductImage4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbpCheckOn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbpProductBackground)).EndInit();
			this.ResumeLayout( false );

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel ControlsPanel;
		private PictureBoxEx pbpProductBackground;
		private RichTextBoxEx rtfProductText;
		private RichTextBoxEx txDisclaimer;
		private PictureBoxEx pbpProductIcon;
		private System.Windows.Forms.CheckBox cbIxdelioHome;
		private PictureBoxEx pbpCheckOn;
		private System.Windows.Forms.RadioButton rtfDalberix;
		private System.Windows.Forms.RadioButton rtfIxdelio;
		private RichTextBoxEx txDisclAgreement;
		private System.Windows.Forms.Panel pnlControlHost;
		private RichTextBoxEx rtfProductTitle;
		private PictureBoxEx pbpProductImage4;
	}
}
