using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ZenveNo.Infrastructure;
using ZenveNo.UILayouts;
using ZenveNo.UILayouts.ControlLayout;

namespace InstallerLayouts
{
    internal class LayoutControlSettings : ControlSettings
    {
        /// <summary>
        /// Adds nothing to ControlSettings; it exists so this assembly has its own settings type.
        /// </summary>
        public LayoutControlSettings(string ctrlName, XmlNode node, Dictionary<string, string> linkedControls) : base(ctrlName, node, linkedControls)
        {
        }

        /// <summary>
        /// Behaviour is exactly the base class's.
        /// </summary>
        internal override void ApplyToControl(Control control)
        {
            base.ApplyToControl(control);
        }
    }
}
