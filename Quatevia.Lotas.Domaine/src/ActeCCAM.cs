/*
 * Holds one CCAM act as text fields, numbers included; InfosSejourSSRSortie keeps a list of these,
 * and its GetListCCAM writes out the code, the count and the validity field.
 */
namespace Quatevia.Lotas.Domaine
{
    public class ActeCCAM
    {
        public string DelaiDepuisEntreeDansUM { get; set; }
        public string CodeCCAM { get; set; }
        public string ExtensionPMSI { get; set; }
        public string CodePhase { get; set; }
        public string CodeActivite { get; set; }
        public string ExtensionDocumentaire { get; set; }
        public string NombreRealisations { get; set; }
        public string DateValiditéDeActeCompatibleAvecSemaine { get; set; }
    }
}
