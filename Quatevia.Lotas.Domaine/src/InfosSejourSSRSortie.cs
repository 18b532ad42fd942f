/*
 * Holds the outgoing data of one SSR stay: identifiers, durations, dates, entry and exit
 * dependency scores, diagnoses, modes and the stay's CCAM and CSARR acts. The two Get methods turn
 * each act list into one string. Fields inside an act are joined by '|' and each act ends with
 * ';'. The VerifElemDansList method matches stays by NumSejour in the same way as InfosSejourSSR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Quatevia.Lotas.Domaine
    {
    public class InfosSejourSSRSortie
    {
        public int NTas { get; set; }
        public string NumSequencielSejour { get; set; }
        public int NumSequencielRHS { get; set; }
        public string NumSejour { get; set; }
        public string NumAdministration { get; set; }
        public int TypeAVC { get; set; }
        public int DureeSejour { get; set; }
        public int Age { get; set; }
        public string Sexe { get; set; }
        public int TempsPresenceEffective { get; set; }
        public int TempsPresenceEffective90 { get; set; }
        public DateTime DateDebut { get; set; }
        public int SejourTermineAnneeTAS { get; set; }
        public DateTime DateSortie { get; set; }
        public DateTime DateLimiteAnalyse { get; set; }
        public int NbJoursPresenceEffectiveDurantSejour { get; set; }
        public int DepEntreeHabillage { get; set; }
        public int DepEntreeDeplacement { get; set; }
        public int DepEntreeAlimentation { get; set; }
        public int DepEntreeContinence { get; set; }
        public int DepEntreeComportement { get; set; }
        public int DepEntreeRelation { get; set; }
        public int DepSortieHabillage { get; set; }
        public int DepSortieDeplacement { get; set; }
        public int DepSortieAlimentation { get; set; }
        public int DepSortieContinence { get; set; }
        public int DepSortieComportement { get; set; }
        public int DepSortieRelation { get; set; }
        public List<ActeCCAM> ListeActesCCAM { get; set; }
        public string FinalitePprincipale { get; set; }
        public string ManifestationMorbide { get; set; }
        public string AffectionEtiologique { get; set; }
        public string ModeEntree { get; set; }
        public string Provenance { get; set; }
        public string ModeSortie { get; set; }
        public string Destination { get; set; }
        public string NumAnonyme { get; set; }
        public List<ActeCSARR> ListeActesCSARR { get; set; }

        /// <summary>
        /// Starts both act lists empty so that the Get methods and callers adding acts work on a
        /// new instance; a null assigned later through the setters would make the Get methods
        /// throw.
        /// </summary>
        public InfosSejourSSRSortie()
        {
            ListeActesCCAM = new List<ActeCCAM>();
            ListeActesCSARR = new List<ActeCSARR>();
        }
        /// <summary>
        /// Shared by both Get methods. '|' separates fields within one act and ';' ends each act,
        /// including the last.
        /// </summary>
        private readonly string separateur1 = "|";
        private readonly string separateur2 = ";";
        /// <summary>
        /// Writes code, count and validity for each act. Two acts give "A|1|x;B|2|y;", and an empty
        /// list gives an empty string. A null field adds nothing, so its neighbouring separators
        /// end up next to each other.
        /// </summary>
        public string GetListCCAM()
        {
            var res = new System.Text.StringBuilder();
            foreach (var actesCCAM in ListeActesCCAM)
            {
                res.Append(actesCCAM.CodeCCAM).Append(separateur1)
                   .Append(actesCCAM.NombreRealisations).Append(separateur1)
                    .Append(actesCCAM.DateValiditéDeActeCompatibleAvecSemaine).Append(separateur2);

            }
            return res.ToString();

        }

        /// <summary>
        /// Writes eight fields per act in this order: code, count, delay since unit entry,
        /// intervenant, appliance code, place modulator, then the two patient modulators. Each act
        /// ends with ';'.
        /// </summary>
        public string GetListCSARR()
        {
            var res = new System.Text.StringBuilder();
            foreach (var actesCSARR in ListeActesCSARR)
            {
                res.Append(actesCSARR.CodePrincipal).Append(separateur1)
                   .Append(actesCSARR.NombreRealisations).Append(separateur1)
                   .Append(actesCSARR.DelaiDepuisEntreeDansUM).Append(separateur1)
                   .Append(actesCSARR.CodeIntervenant).Append(separateur1)
                   .Append(actesCSARR.CodeSupplementaireAppareillage).Append(separateur1)
                   .Append(actesCSARR.CodeModulateurLieu).Append(separateur1)
                   .Append(actesCSARR.CodeModulateurPatientN1).Append(separateur1)
                   .Append(actesCSARR.CodeModulateurPatientN2).Append(separateur2);
            }
            return res.ToString();

        }

        /// <summary>
        /// Equality on NumSejour only; a null list throws.
        /// </summary>
        public bool VerifElemDansList(List<InfosSejourSSRSortie> listeInfo)
        {
            return listeInfo.Exists(o => o.NumSejour == this.NumSejour);

        }

    }
}
