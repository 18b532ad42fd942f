/*
 * Describes one field of a fixed-width upload record: its name, its zero-based start offset and
 * its length in characters. It also holds a DbType, a validation pattern and a value, all set
 * together by the constructor. For example, Position 9 with Longueur 3 covers characters 9 to 11
 * of a line.
 */
using Quatevia.LotasBase.IDomaine;
using System.Data;

namespace Quatevia.LotasBase.Domaine
{
    /// <summary>
    /// Cette classe est utilisé dans la classe <see cref="Quatevia.LotasBase.Domaine.Format"/>, elle permet d'avoir des renseignements sur un champ d'un format televersage LOTAS.
    /// </summary>
    public class ChampFormat : IChampFormat
    {
        /// <summary>
        /// Propriété du nom du champ.
        /// </summary>
        public string Nom { get; set; }
        /// <summary>
        /// Propriété de la position du champ, cette position est le nombre de caractère ou commence le champ.
        /// Exemple 10 caratères commence à 9.
        /// </summary>
        public int Position { get; set; }
        /// <summary>
        /// Propriété de la longueur en caractère du champ.
        /// </summary>
        public int Longueur { get; set; }
        /// <summary>
        /// Uses the System.Data type enumeration, which is independent of the CLR type of whatever
        /// Valeur holds.
        /// </summary>
        public DbType TypeDonnees { get; set; }
        /// <summary>
        /// Propriété contenant l'expression rationnel a validé pour le champ.
        /// </summary>
        public string Controle { get; set; }
        /// <summary>
        /// Typed as object, so nothing here checks it against TypeDonnees or Controle.
        /// </summary>
        public object Valeur { get; set; }

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        /// <param name="nom">Nom du champ.</param>
        /// <param name="position">Position du champ, comment le premier caractère du champ commence à 0.</param>
        /// <param name="longueur">Longueur en caractère du champ.</param>
        /// <param name="typedonnees">Type de donnée du champ.</param>
        public ChampFormat(string nom, int position, int longueur, DbType typedonnees, object valeur, string controle)
        {
            // Assigns the arguments as given, with no range or null checks. Note that longueur
            // comes before typedonnees in the parameter list.
            Nom = nom;
            Position = position;
            TypeDonnees = typedonnees;
            Longueur = longueur;
            Controle = controle;
            Valeur = valeur;

        }
    }
}
