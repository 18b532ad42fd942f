namespace Quatevia.LotasBase.Domaine
{
    /// <summary>
    /// Le statut de l'utilisateur.
    /// </summary>
    public enum Statut
    {
        /// <summary>
        /// Le statut est DGF.
        /// </summary>
        dgf,
        /// <summary>
        /// Le statut est OQN.
        /// </summary>
        oqn
    }
}
