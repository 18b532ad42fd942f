namespace Quatevia.LotasBase.IDomaine
{
    /// <summary>
    /// Types de sources PMSI.
    /// </summary>
    public enum champPMSI
    {
        /// <summary>
        /// Source PMSI MCO.
        /// </summary>
        MCO,
        /// <summary>
        /// Source PMSI SSR.
        /// </summary>
        SSR,
        /// <summary>
        /// Source PMSI HAD.
        /// </summary>
        HAD
    }

    /// <summary>
    /// Interface des champs PMSI.
    /// </summary>
    public interface IChampPMSI
    {
        /// <summary>
        /// Propriété du code du type de la source PMSI.
        /// </summary>
        champPMSI Code { get; set; }
    }
}
