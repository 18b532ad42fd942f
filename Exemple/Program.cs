/*
 * The host's part for the two libraries. "Exemple <kind> <file> [finess]" reads a PMSI file with
 * the Quatevia.Lotas.Domaine readers and prints each record; with no argument, a window hosts
 * TreeViewMenu beside the panel where it shows the controls named in Menu.xml.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatevia.Lotas.Domaine;
using Quatevia.LotasBase.Common;
using Quatevia.LotasBase.Ihm;

namespace Exemple
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment, which the window branch relies on.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Any argument at all selects the reader branch; only a bare launch opens the window.
            if (args.Length == 0)
            {
                Application.EnableVisualStyles();
                Form fenetre = new Form { Text = "Exemple", Size = new Size(700, 400) };
                Panel panneau = new Panel { Dock = DockStyle.Fill };
                TreeViewMenu menu = TreeViewMenu.GetInstance();
                // FileName receives the XML text itself rather than a path, so Menu.xml must sit
                // beside the executable.
                menu.FileName = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Menu.xml"));
                menu.CtrlParent = panneau;
                menu.Dock = DockStyle.Left;
                // The Fill panel is added before the Left menu because Windows Forms docks the
                // last-added control first; the menu claims the left strip and the panel fills
                // what remains.
                fenetre.Controls.Add(panneau);
                fenetre.Controls.Add(menu);
                Application.Run(fenetre);
                return 0;
            }

            Func<string, object> lecteur;
            // With a single argument the kind reads as empty and falls to the usage line, so
            // "Exemple rha" alone returns 2.
            switch (args.Length > 1 ? args[0] : "")
            {
                case "ano": lecteur = Ano.Parse; break;
                case "ano2018": lecteur = Ano.Parse2018; break;
                // A third argument selects the overload that also takes a finess; the tests show
                // it returns null for lines of any other finess.
                case "rha": lecteur = args.Length > 2 ? (Func<string, object>)(l => Rha.Parse(args[2], l)) : Rha.Parse; break;
                case "sha": lecteur = Sha.Parse; break;
                case "sta": lecteur = Sta.Parse; break;
                case "tra": lecteur = Tra.Parse; break;
                case "avc": lecteur = AvcSSR.ParseLigneAvcSSR; break;
                default:
                    Console.Error.WriteLine("Exemple [ano|ano2018|rha|sha|sta|tra|avc <fichier> [finess]]");
                    return 2;
            }

            LogManager.trace("Début lecture " + args[0] + " " + args[1]);
            int numero = 0;
            foreach (string ligne in File.ReadLines(args[1]))
            {
                numero++;
                object enreg = lecteur(ligne);
                // A null result means the reader rejected the line, for instance for a wrong
                // length. It is reported on the console and in the trace, and the count keeps
                // going.
                if (enreg == null)
                {
                    string rejet = "ligne " + numero + " : aucun enregistrement";
                    Console.WriteLine(rejet);
                    LogManager.trace(rejet);
                    continue;
                }
                // List-valued properties are skipped here. For the line
                // "750000001|750000002|SIGNATURE" this prints "FinessPMSI=750000001
                // FinessIPE=750000002 SignatureAvcSSR=SIGNATURE".
                Console.WriteLine("ligne " + numero + " : " + string.Join(" ", enreg.GetType().GetProperties()
                    .Where(p => !(p.GetValue(enreg) is IList))
                    .Select(p => p.Name + "=" + p.GetValue(enreg))));
                Rha rha = enreg as Rha;
                if (rha != null)
                {
                    // This object serves only to format the act lists, as "code|...;" entries.
                    InfosSejourSSRSortie actes = new InfosSejourSSRSortie { ListeActesCCAM = rha.ListeActesCCAM, ListeActesCSARR = rha.ListeActesCSARR };
                    Console.WriteLine("    DAS=" + string.Join(",", rha.ListeDAS) + " CSARR=" + actes.GetListCSARR() + " CCAM=" + actes.GetListCCAM());
                }
            }
            LogManager.trace("Fin lecture " + args[0]);
            return 0;
        }
    }
}
