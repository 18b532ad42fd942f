/*
 * Builds a clickable menu from XML text and shows the panel tied to the clicked entry inside a
 * host control. On load, every Menu element becomes a tree node whose Tag is its control
 * attribute. A control of that type name is created from the entry assembly and stored under the
 * same tag in _lstCtrlSpe. A click empties CtrlParent and adds the stored control whose tag
 * matches the node. GererAffichage then enables those controls and gives their nodes the second
 * icon. FileName and CtrlParent must be set on the shared instance before it loads or is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Quatevia.LotasBase.Domaine;
using System.Reflection;

namespace Quatevia.LotasBase.Ihm
{
    /// <summary>
    /// Permet de créer le menu de paramétrage dans la vue.
    /// </summary>
    public partial class TreeViewMenu : UserControl
    {
        /// <summary>
        /// liste des contrôles spécifiques (Liste que l'on récupère d'après l'instanciation des Library).
        /// </summary>
        List<ControleSpecifique> _lstCtrlSpe = new List<ControleSpecifique>();
        /// <summary>
        /// A <see cref="System.Windows.Forms.Control"/> permettant de stocker l'instance du treeView
        /// </summary>
        private static TreeViewMenu _treeView;
        /// <summary>
        /// Contenu XML décrivant le menu.
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Contrôle peremttant de savoir  sur quelle fenetre le Treeview va écrire
        /// </summary>
        public Control CtrlParent { get; set; }
        /// <summary>
        /// identification de l'utilisateur
        /// </summary>
        public string Identification { get; set; }

        /// <summary>
        /// Méthode statique permettant d’instancier le treeView
        /// </summary>
        /// <returns>Renvoi le menu instancié</returns>
        public static TreeViewMenu GetInstance()
        {
            // The first call creates the control and later calls return that same one, so every
            // caller shares its FileName, CtrlParent and menu.
            if (_treeView == null)
            {
                _treeView = new TreeViewMenu();
            }
            return _treeView;
        }

        #region constructeur (TreeViewMenu)
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewMenu"/> class.
        /// </summary>
        private TreeViewMenu()
        {
            InitializeComponent();
        }

        #endregion constructeur (TreeViewMenu)

        #region methodes (TreeViewMenu)
        #region public methodes (TreeViewMenu)
        /// <summary>
        /// Event sur le chargement du controle propre au treeview
        /// </summary>
        /// <param name="sender">sender de l'event</param>
        /// <param name="e">usine a gaz pour le sender de l'event</param>
        private void TreeViewMenu_Load(object sender, EventArgs e)
        {
            // FileName is parsed as XML text, not opened as a path. Malformed text throws out of
            // this handler, and so does a Menu element that lacks a nom or control attribute.
            XmlDocument moninfo = new XmlDocument();
            moninfo.LoadXml(this.FileName);
            ChargeTreeView(moninfo.SelectNodes("descendant::Menu[not(ancestor::Menu)]"), null);
            this.trvMenu.ExpandAll();
            GererAffichage();
        }

        /// <summary>
        /// Clique sur le Treenode
        /// </summary>
        /// <param name="sender">sender de l'event</param>
        /// <param name="e">le node cliqué</param>
        private void trvMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // The host is emptied first so that only one panel shows at a time. A node with an
                // empty Tag leaves the host empty.
                CtrlParent.Controls.Clear();
                // Récupération du user control dans le treeView et on le remet
                if (!string.IsNullOrEmpty(e.Node.Tag.ToString()))
                {
                    foreach (ControleSpecifique ctrls in this._lstCtrlSpe)
                    {
                        // This is a plain string match on the type name, and every stored entry
                        // with that name is added.
                        if (e.Node.Tag.ToString() == ctrls.Tag)
                        {
                            CtrlParent.Controls.Add(ctrls.Ctrl);
                        }
                    }
                }
                this.trvMenu.SelectedNode = e.Node;
                GererAffichage();
            }
            catch (Exception ex)
            {
                // Any failure, such as an unset CtrlParent, ends in an error box instead of
                // propagating out of the click.
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion public methodes (TreeViewMenu)
        #region private methodes (TreeViewMenu)
        /// <summary>
        /// Active les contrôles spécifiques et marque les noeuds correspondants.
        /// </summary>
        public void GererAffichage()
        {
            this.trvMenu.Refresh();
            // Only the root nodes of trvMenu are searched, and the break keeps just the first
            // matching node for each entry. Index 1 is the green icon in the designer image list,
            // replacing the red default at index 0.
            foreach (ControleSpecifique ctrls in this._lstCtrlSpe)
            {
                foreach (TreeNode node in this.trvMenu.Nodes)
                {
                    if (node.Tag.ToString() == ctrls.Tag)
                    {
                        if (ctrls.Ctrl != null)
                        {
                            ctrls.Ctrl.Enabled = true;
                        }
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 1;
                        break;
                    }
                }
            }
            this.trvMenu.Refresh();
        }

        #endregion private methodes (TreeViewMenu)
        #endregion methodes (TreeViewMenu)

        /// <summary>
        /// Old nodes are removed first so entries do not pile up. Unlike the Load handler, this
        /// does not call GererAffichage, so rebuilt nodes keep the red icon until it is called.
        /// </summary>
        public void RechargerTreeView()
        {
            trvMenu.Nodes.Clear();
            XmlDocument moninfo = new XmlDocument();
            moninfo.LoadXml(this.FileName);
            ChargeTreeView(moninfo.SelectNodes("descendant::Menu[not(ancestor::Menu)]"), null);
            trvMenu.ExpandAll();
        }

        /// <summary>
        /// Méthode s'occupant de remplir le treeView
        /// </summary>
        /// <param name="xmlNodeList">Noeuf Xml</param>
        /// <param name="node">Node de l'arborescence de l'application</param>
        private void ChargeTreeView(XmlNodeList xmlNodeList, TreeNode node)
        {
            // The first level empties the list so a rebuild keeps none of the previously created
            // controls; nested levels add to it.
            if (node == null)
            {
                _lstCtrlSpe.Clear();
            }
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                node = new TreeNode();
                node.Text = xmlNode.Attributes["nom"].Value;
                // Gestion des contrôles spécifiques
                node.Tag = xmlNode.Attributes["control"].Value;
                // Creates the named type through its parameterless constructor. The result is null
                // when the entry assembly has no such type, and a type that is not a Control
                // throws on the cast. Each load makes fresh instances.
                Control ctrl = (Control)Assembly.GetEntryAssembly().CreateInstance(xmlNode.Attributes["control"].Value);
                _lstCtrlSpe.Add(new ControleSpecifique(xmlNode.Attributes["control"].Value, ctrl));

                if (xmlNode.HasChildNodes)
                {
                    ChargeTreeView(xmlNode.ChildNodes, node);
                }
                // Nodes are added at the root of trvMenu after their children have been processed.
                trvMenu.Nodes.Add(node);
            }
        }
    }
}
