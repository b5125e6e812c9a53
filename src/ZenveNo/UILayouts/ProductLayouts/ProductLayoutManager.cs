using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenveNo.Installation.Configuration;
using ZenveNo.UILayouts.ControlLayout;
using ZenveNo.UILayouts.ControlLayout.Templates;
using ZenveNo.UILayouts.UIComponents;

namespace ZenveNo.UILayouts.ProductLayouts
{
    /// <summary>
    /// Shows the optional products' offers one at a time, within the caps on shown, accepted and
    /// declined offers, and keeps the user's answers.
    /// </summary>
    public class ProductLayoutManager
    {
        private readonly List<ProductSettings> _offers;
        private readonly List<string> _shown = new List<string>();
        private readonly Dictionary<string, bool> _answers = new Dictionary<string, bool>();
        private int _maxOptional = int.MaxValue;
        private int _maxConfirmed = int.MaxValue;
        private int _maxDeclined = int.MaxValue;
        private int _index = -1;

        public event Action<string, int> OnLayoutShown;
        public event Action<string, int> OnLayoutError;

        public ProductLayoutManager(IEnumerable<ProductSettings> products)
        {
            _offers = products.Where(p => p.IsOptional).ToList();
        }

        public void SetFlowLimitations(int maxOptional, int maxConfirmed, int maxDeclined)
        {
            _maxOptional = maxOptional;
            _maxConfirmed = maxConfirmed;
            _maxDeclined = maxDeclined;
        }

        public bool HasNextOffer
        {
            get
            {
                return _index + 1 < _offers.Count && _shown.Count < _maxOptional
                    && _answers.Count(a => a.Value) < _maxConfirmed && _answers.Count(a => !a.Value) < _maxDeclined;
            }
        }

        /// <summary>
        /// The next offer's layout; an offer whose layout can't be built is passed over. Null when
        /// no more offers may be shown.
        /// </summary>
        public ProductControl ShowNextLayout()
        {
            while (HasNextOffer)
            {
                _index++;
                ProductSettings settings = _offers[_index];
                ProductControl control;
                try
                {
                    control = CreateLayout(settings);
                }
                catch (Exception)
                {
                    var error = OnLayoutError;
                    if (error != null) error(settings.Name, _index);
                    continue;
                }
                _shown.Add(settings.Name);
                var shown = OnLayoutShown;
                if (shown != null) shown(settings.Name, _index);
                return control;
            }
            return null;
        }

        /// <summary>
        /// The template that the product's layout names: "4" or "6".
        /// </summary>
        internal static ProductControl CreateLayout(ProductSettings settings)
        {
            var controlsLayout = new ControlsLayout(settings.Layout);
            switch (settings.LayoutTemplate)
            {
                case "4": return new ProductLayout4(controlsLayout);
                case "6": return new ProductLayout6(controlsLayout);
                default: throw new NotSupportedException("No layout template " + settings.LayoutTemplate);
            }
        }

        /// <summary>Records the user's answer to the offer shown last.</summary>
        public void Answer(bool accepted)
        {
            _answers[_offers[_index].Name] = accepted;
        }

        public bool WasShown(string productName)
        {
            return _shown.Contains(productName);
        }

        public bool IsAccepted(string productName)
        {
            bool accepted;
            return _answers.TryGetValue(productName, out accepted) && accepted;
        }
    }

    /// <summary>The base of the offer templates.</summary>
    public class ProductControl : UserControl
    {
        public virtual void HandleChanges()
        {
        }

        public virtual void HandleChanges(object sender, EventArgs e)
        {
        }
    }

    /// <summary>Places a template's parts within the page that holds it.</summary>
    public static class ProductLayoutUtils
    {
        public static void MoveOptionalBadge(Control parent, PictureBoxEx badge)
        {
            if (parent != null) badge.Location = new Point(parent.Width - badge.Width - 10, 10);
        }

        /// <summary>Title and text sizes follow the template's width (16 and 10 points at 600).</summary>
        public static void SetFontSize(Control parent, int width, RichTextBoxEx title, RichTextBoxEx text)
        {
            if (parent == null || width <= 0) return;
            title.Font = new Font(title.Font.FontFamily, Math.Max(8f, width * 16f / 600), title.Font.Style);
            text.Font = new Font(text.Font.FontFamily, Math.Max(7f, width * 10f / 600), text.Font.Style);
        }

        public static void MoveDisclaimer(Control parent, RichTextBoxEx disclaimer)
        {
            if (parent != null) disclaimer.Location = new Point(disclaimer.Left, parent.Height - disclaimer.Height);
        }

        public static void ResizeBackground(Control parent, PanelEx background, RichTextBoxEx disclaimer)
        {
            if (parent != null) background.Height = Math.Max(0, parent.Height - disclaimer.Height);
        }
    }
}
