/*
 * Pairs the control type name taken from a menu entry with the control instance created from that
 * name. TreeViewMenu compares node Tags with Tag to pick the control to show.
 */
using System.Windows.Forms;

namespace Quatevia.LotasBase.Domaine
{
    /// <summary>
    /// Gére les dll du treeview.
    /// </summary>
    public class ControleSpecifique
    {
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        /// <param name="tag">Nom de l'onglet.</param>
        /// <param name="ctrl">Contrôle correspondant à l'onglet.</param>
        public ControleSpecifique(string tag, Control ctrl)
        {
            Tag = tag;
            // ctrl can be null when no type was found, and TreeViewMenu checks for null before
            // enabling it.
            Ctrl = ctrl;
        }

        /// <summary>
        /// Propriété du nom de l'onglet choisi.
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// Propriété du contrôle correspondant a l'onglet choisi.
        /// </summary>
        public Control Ctrl { get; set; }
    }
}
