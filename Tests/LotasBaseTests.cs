/*
 * Three groups of tests. The first runs the example program as a separate mono process and checks
 * its console output and its trace file under a temporary config folder. The second sends
 * LogManager's log4net output to a MemoryAppender to check how trace indents between "Début" and
 * "Fin" lines and what LotasException traces. The third builds a TreeViewMenu from inline XML in a
 * shown form and checks its nodes through reloading and display.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Config;
using Quatevia.LotasBase.Common;
using Quatevia.LotasBase.Ihm;
using Xunit;

namespace Lotas.Tests
{
    /// <summary>
    /// Runs the example as its own process, so LogManager reads the example's config.
    /// </summary>
    public class ExempleTests
    {
        [Fact]
        public void Exemple_TraceSaLectureDansLeDossierDeLog()
        {
            // A fresh folder per run keeps earlier log files out of the single-file check.
            string dossier = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string fichier = Path.Combine(Directory.CreateDirectory(dossier).FullName, "avc.txt");
            File.WriteAllLines(fichier, new[] { "750000001|750000002|SIGNATURE", "incomplet" });
            // The working directory is the test assembly's folder, where Exemple.exe is looked
            // for.
            ProcessStartInfo demarrage = new ProcessStartInfo("mono", "Exemple.exe avc \"" + fichier + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(typeof(ExempleTests).Assembly.Location)
            };
            // Mono's application data folder.
            demarrage.EnvironmentVariables["XDG_CONFIG_HOME"] = dossier;
            string sortie;
            using (Process exemple = Process.Start(demarrage))
            {
                // Reading all of the output before WaitForExit keeps a full pipe from blocking the
                // child process.
                sortie = exemple.StandardOutput.ReadToEnd();
                exemple.WaitForExit();
            }

            Assert.Contains("ligne 1 : FinessPMSI=750000001 FinessIPE=750000002 SignatureAvcSSR=SIGNATURE", sortie);
            // The trace lands in Lotas/Logs under the config folder passed in XDG_CONFIG_HOME.
            string trace = Assert.Single(Directory.GetFiles(Path.Combine(dossier, "Lotas", "Logs"), "Lotas_Log_Trace_*.txt"));
            string[] lignes = File.ReadAllLines(trace);
            // Only the start, the rejected "incomplet" line and the end are traced; the accepted
            // line goes to the console alone.
            Assert.Equal(3, lignes.Length);
            Assert.EndsWith(" :     Début lecture avc " + fichier, lignes[0]);
            // The rejection sits one level deeper than the "Début" line, at 8 spaces.
            Assert.EndsWith(" :         ligne 2 : aucun enregistrement", lignes[1]);
            Assert.EndsWith(" :     Fin lecture avc", lignes[2]);
        }
    }

    public class LogManagerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own appender.
        /// </summary>
        readonly MemoryAppender memoire = new MemoryAppender();

        public LogManagerTests()
        {
            // The indent depth lives on between trace calls, so it is reset before each test.
            LogManager.ResetTrace();
            BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(LogManager).Assembly), memoire);
        }

        /// <summary>
        /// The traced lines, without the timestamp that trace writes before the indentation.
        /// </summary>
        string[] Traces()
        {
            // Everything up to and including the first " : " is cut away.
            return memoire.GetEvents().Select(e => e.RenderedMessage.Substring(e.RenderedMessage.IndexOf(" : ") + 3)).ToArray();
        }

        [Fact]
        public void Trace_DecaleLesLignesEntreDebutEtFin()
        {
            foreach (string message in new[] { "Début A", "Début B", "ligne", "Fin B", "Fin A", "après" })
            {
                LogManager.trace(message);
            }
            LogManager.trace("Début niveau donné", 3);
            // A "Début" line goes one level deeper, four spaces per level, and a "Fin" line is
            // written at its level before the depth drops. A, B, ligne, B, A give 4, 8, 12, 8 and
            // 4 spaces, "après" gets none, and an explicit level 3 gives 12.
            Assert.Equal(new[] { "    Début A", "        Début B", "            ligne", "        Fin B", "    Fin A", "après", "            Début niveau donné" }, Traces());
        }

        [Fact]
        public void LotasException_TraceEtLanceLeMessageAvecSonContexte()
        {
            Exception cause = new InvalidOperationException("cause");
            // The constructor itself throws, so the call goes inside Assert.Throws.
            LotasException ex = Assert.Throws<LotasException>(() => new LotasException("lecture impossible", "pile", cause, "Import"));
            Assert.Equal("[Import]:lecture impossible", ex.Message);
            Assert.Same(cause, ex.InnerException);
            // The trace adds the stack text in parentheses after the contextual message.
            Assert.Equal(new[] { "[Import]:lecture impossible (pile)" }, Traces());
        }
    }

    public class TreeViewMenuTests
    {
        [Fact]
        public void TreeViewMenu_ConstruitUnNoeudParEntree()
        {
            TreeViewMenu menu = TreeViewMenu.GetInstance();
            menu.FileName = "<Menus><Menu nom=\"Formats\" control=\"Exemple.ControleFormat\"/><Menu nom=\"Identification\" control=\"Exemple.ControleIdentification\"/></Menus>";
            Panel panneau = new Panel();
            menu.CtrlParent = panneau;
            using (Form fenetre = new Form())
            {
                fenetre.Controls.Add(panneau);
                fenetre.Controls.Add(menu);
                fenetre.Show();
                // Pending messages are processed after Show, before the nodes are checked.
                Application.DoEvents();

                TreeNode[] noeuds = menu.trvMenu.Nodes.Cast<TreeNode>().ToArray();
                Assert.Equal(new[] { "Formats", "Identification" }, noeuds.Select(n => n.Text));
                // Each node's Tag holds the control type name from the XML.
                Assert.Equal(new[] { "Exemple.ControleFormat", "Exemple.ControleIdentification" }, noeuds.Select(n => (string)n.Tag));
                Assert.All(noeuds, n => Assert.Equal(1, n.ImageIndex));

                menu.RechargerTreeView();
                Assert.Equal(2, menu.trvMenu.Nodes.Count);
                // Reloading changes the image index away from 1, and GererAffichage then sets the
                // selected image to 1.
                Assert.All(menu.trvMenu.Nodes.Cast<TreeNode>(), n => Assert.NotEqual(1, n.ImageIndex));
                menu.GererAffichage();
                Assert.All(menu.trvMenu.Nodes.Cast<TreeNode>(), n => Assert.Equal(1, n.SelectedImageIndex));

                // A nested Menu gets one node, and the control of its parent stays listed.
                menu.FileName = "<Menus><Menu nom=\"Formats\" control=\"Exemple.ControleFormat\"><Menu nom=\"Identification\" control=\"Exemple.ControleIdentification\"/></Menu></Menus>";
                menu.RechargerTreeView();
                menu.GererAffichage();
                // The nested entry comes first and its parent second, still two nodes.
                Assert.Equal(new[] { "Identification", "Formats" }, menu.trvMenu.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.All(menu.trvMenu.Nodes.Cast<TreeNode>(), n => Assert.Equal(1, n.ImageIndex));
            }
        }
    }
}
