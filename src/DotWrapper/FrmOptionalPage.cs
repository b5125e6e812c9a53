using System;
using System.Drawing;
using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using ZenveNo.Infrastructure;
using DotWrapper.Utils;
using ZenveNo.UILayouts.ProductLayouts;
using ZenveNo.Professional.RemoteConfig;
using DotWrapper.Components;
using ZenveNo.UILayouts.UIComponents;

namespace DotWrapper
{
    public class FrmOptionalPage : DotForm
    {
        private ProductLayoutManager layoutManager;
        private readonly Panel pnlOffer = new Panel { Location = new Point(0, 40), Size = new Size(600, 360) };
        private readonly ButtonEx btnAccept = NewButton("Aceitar", 450);
        private readonly ButtonEx btnDecline = NewButton("Recusar", 310);

        public FrmOptionalPage()
        {
            ClientSize = new Size(600, 460);
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
            Controls.Add(pnlOffer);
            Controls.Add(btnAccept);
            Controls.Add(btnDecline);
            btnAccept.Click += (s, e) => Answer(true);
            btnDecline.Click += (s, e) => Answer(false);
            MouseDown += BackgroundMouseDown;
        }

        private static ButtonEx NewButton(string text, int left)
        {
            return new ButtonEx { Text = text, Location = new Point(left, 413), Size = new Size(130, 36), Radius = 30, TextUpperCase = false,
                ColorLeft = Color.FromArgb(97, 167, 255), ColorRight = Color.FromArgb(97, 167, 255), ForeColor = Color.White, FlatStyle = FlatStyle.Flat };
        }

        internal void ApplyProductLayout(ProductLayoutManager plManager)
        {
            layoutManager = plManager;
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            ShowNextOffer();
        }

        private void Answer(bool accepted)
        {
            layoutManager.Answer(accepted);
            ShowNextOffer();
        }

        /// <summary>
        /// Shows the next offer, or goes on to the next page when there is none.
        /// </summary>
        private void ShowNextOffer()
        {
            ProductControl offer = layoutManager == null ? null : layoutManager.ShowNextLayout();
            if (offer == null)
            {
                NextPage(this, EventArgs.Empty);
                return;
            }
            pnlOffer.Controls.Clear();
            offer.Dock = DockStyle.Fill;
            pnlOffer.Controls.Add(offer);
            offer.HandleChanges();
        }
    }
}
