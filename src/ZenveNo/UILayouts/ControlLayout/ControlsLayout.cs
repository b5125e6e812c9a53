using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ImageLoading;
using ZenveNo.Infrastructure;

namespace ZenveNo.UILayouts.ControlLayout
{
    /// <summary>
    /// Applies a product's layout settings (its Layout node's Control entries, by control name) to
    /// a template's controls.
    /// </summary>
    public class ControlsLayout
    {
        private readonly XmlNode _layout;
        private readonly Dictionary<string, string> _linkedControls = new Dictionary<string, string>();

        public ControlsLayout(XmlNode layout)
        {
            _layout = layout;
        }

        public void SetLayout(Control.ControlCollection controls)
        {
            if (_layout == null) return;
            foreach (Control control in controls)
            {
                foreach (XmlNode node in _layout.SelectNodes("Control"))
                {
                    if (XmlParser.GetStringValue(node, "name") == control.Name)
                    {
                        new InstallerLayouts.LayoutControlSettings(control.Name, node, _linkedControls).ApplyToControl(control);
                    }
                }
                SetLayout(control.Controls);
            }
        }
    }

    /// <summary>
    /// One control's settings: text, colours, visibility, checked state and image.
    /// </summary>
    public class ControlSettings
    {
        protected readonly string ControlName;
        protected readonly XmlNode Node;
        protected readonly Dictionary<string, string> LinkedControls;

        public ControlSettings(string ctrlName, XmlNode node, Dictionary<string, string> linkedControls)
        {
            ControlName = ctrlName;
            Node = node;
            LinkedControls = linkedControls;
        }

        private string Value(string name)
        {
            return XmlParser.GetStringValue(Node, name);
        }

        internal virtual void ApplyToControl(Control control)
        {
            if (Value("text") != "") control.Text = Value("text");
            if (Value("forecolor") != "") control.ForeColor = ColorTranslator.FromHtml(Value("forecolor"));
            if (Value("backcolor") != "") control.BackColor = ColorTranslator.FromHtml(Value("backcolor"));
            if (Value("visible") != "") control.Visible = Value("visible") == "true";
            if (Value("checked") != "")
            {
                if (control is CheckBox) ((CheckBox)control).Checked = Value("checked") == "true";
                if (control is RadioButton) ((RadioButton)control).Checked = Value("checked") == "true";
            }
            if (Value("image") != "")
            {
                Image image = ImageLoader.LoadImageAsync(Value("image"), Value("encoding"));
                if (control is PictureBox) ((PictureBox)control).Image = image;
                else control.BackgroundImage = image;
            }
        }
    }
}
