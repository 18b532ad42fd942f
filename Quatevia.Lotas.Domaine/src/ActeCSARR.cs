/*
 * Holds one CSARR act with all thirteen fields kept as strings, counts included.
 * InfosSejourSSRSortie keeps a list of these, and its GetListCSARR writes out eight of the fields
 * in a fixed order. It leaves out both patient counts, the intervenant count, the compatibility
 * field and the documentary extension.
 */
namespace Quatevia.Lotas.Domaine
{
    public class ActeCSARR
    {
        public string CodePrincipal { get; set; }
        public string CodeSupplementaireAppareillage { get; set; }
        public string CodeModulateurLieu { get; set; }
        public string CodeModulateurPatientN1 { get; set; }
        public string CodeModulateurPatientN2 { get; set; }
        public string CodeIntervenant { get; set; }
        public string NombrePatientsEnActeIndividuelNonDedieOuCollectif { get; set; }
        public string NombreRealisations { get; set; }
        public string ActeCompatibleAvecSemaine { get; set; }
        public string DelaiDepuisEntreeDansUM { get; set; }
        public string NombreReelPatients { get; set; }
        public string NombreIntervenants { get; set; }
        public string ExtensionDocumentaire { get; set; }
    }
}
