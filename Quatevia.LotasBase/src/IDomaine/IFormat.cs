using System.Collections.Generic;

namespace Quatevia.LotasBase.IDomaine
{
    /// <summary>
    /// Interface de la classe format.
    /// </summary>
    public interface IFormat
    {

        /// <summary>
        /// Propriété correspondant au champ format de la classe <see cref="IChampPMSI"/>
        /// </summary>
        IChampPMSI ChampPMSI { get; set; }
        /// <summary>
        /// Propriété correspondant aux champs du format STC.
        /// </summary>
        List<IChampFormat> ChampFormat { get; set; }
    }
}
