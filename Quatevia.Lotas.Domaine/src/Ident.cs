/*
 * Pairs an establishment Finess code with its status, both as strings.
 */
namespace Quatevia.Lotas.Domaine
{
    public class Ident
    {
        public string Finess { get; set; }
        public string StatutEtablissement { get; set; }
    }
}
