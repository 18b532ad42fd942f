/*
 * Tags an upload format with its PMSI source kind, MCO, SSR or HAD, through the single Code
 * property.
 */
using Quatevia.LotasBase.IDomaine;

namespace Quatevia.LotasBase.Domaine
{
    /// <summary>
    /// Classe correspondant à un champ permettant de définir le type PMSI du format LOTAS.
    /// </summary>
    public class ChampPMSI : IChampPMSI
    {
        public champPMSI Code { get; set; }
    }
}
