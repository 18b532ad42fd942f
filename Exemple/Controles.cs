using System.Windows.Forms;

namespace Exemple
{
    /// <summary>
    /// The two small panels that Menu.xml names; TreeViewMenu creates them by type name.
    /// </summary>
    public class ControleFormat : UserControl
    {
        public ControleFormat()
        {
            Controls.Add(new Label { Text = "Formats de téléversage", AutoSize = true });
        }
    }

    public class ControleIdentification : UserControl
    {
        public ControleIdentification()
        {
            Controls.Add(new Label { Text = "Identification", AutoSize = true });
        }
    }
}
