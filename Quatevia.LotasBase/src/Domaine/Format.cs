/*
 * Models an upload format as a PMSI source kind plus an ordered list of field descriptions. The
 * list starts empty rather than null.
 */
using System.Collections.Generic;
using Quatevia.LotasBase.IDomaine;

namespace Quatevia.LotasBase.Domaine
{
    /// <summary>
    /// Cette classe permet de gérer un format de téléversage LOTAS.
    /// </summary>
    public class Format : IFormat
    {

        /// <summary>
        /// Propriété correspondant au champ format de la classe <see cref="ChampPMSI"/>
        /// </summary>
        public IChampPMSI ChampPMSI { get; set; }
        /// <summary>
        /// Propriété correspondant aux champs du format LOTAS.
        /// </summary>
        private List<IChampFormat> _champFormat = new List<IChampFormat>();
        /// <summary>
        /// Propriété correspondant aux champs du format LOTAS.
        /// </summary>
        public List<IChampFormat> ChampFormat
        {
            get { return _champFormat; }
            // Assigning replaces the whole list, so references held to the old list no longer
            // follow the format.
            set { _champFormat = value; }
        }

    }
}
