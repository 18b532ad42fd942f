/*
 * Carries the user's identification for the tool: FINESS, status, period, year and two folder
 * strings. All of them are plain settable values with no validation or range checks.
 */
namespace Quatevia.LotasBase.Domaine
{
    /// <summary>
    /// Permet d'instancier l'identification de l'utilisateur.
    /// </summary>
    public class Identification
    {
        /// <summary>
        /// propriété du FINESS géographique.
        /// </summary>
        public string FINESS { get; set; }
        /// <summary>
        /// Propriété du statut.
        /// </summary>
        public Statut Statut { get; set; }
        /// <summary>
        /// Propriété de la période.
        /// </summary>
        public int Periode { get; set; }
        /// <summary>
        /// Propriété de l'année.
        /// </summary>
        public int Annee { get; set; }

        public string RepTrav { get; set; }

        public string RepSauvegarde { get; set; }
    }
}
