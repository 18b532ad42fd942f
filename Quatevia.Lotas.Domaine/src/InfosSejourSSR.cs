/*
 * Holds the data of one SSR stay, mixing public fields and properties: identifiers, entry and exit
 * modes, dates, several durations, GMD, age, sex, diagnoses, a palliative-care flag and the
 * anonymous number. Its only behaviour is checking whether a stay with the same NumSejour is
 * already in a list.
 */
using System;
using System.Collections.Generic;

namespace Quatevia.Lotas.Domaine
{
    public class InfosSejourSSR
    {
        public int NTas;
        public string NumSequencielSejour;
        public int NumSequencielRHS;
        public string NumSejour;
        public string NumAdministration;
        public string ModeEntree;
        public string Provenance;
        public string ModeSortie;
        public string Destination;
        public DateTime DateEntree;
        public DateTime DateSortie;
        public int DureeSejour;
        public int DureeSejour90;
        public string GMD;
        public int Age;
        public string Sexe;
        public string FinalitePprincipale { get; set; }
        public string ManifestationMorbide { get; set; }
        public string AffectionEtiologique { get; set; }
        public bool SoinsPalliatifs;
        public string NumAnonyme;
        public int DureeSejourTotal;

        /// <summary>
        /// Matches on NumSejour by string equality alone, so two entries with a null NumSejour
        /// count as the same stay; a null list throws.
        /// </summary>
        public bool VerifElemDansList(List<InfosSejourSSR> listeInfo)
        {
            return listeInfo.Exists(o => o.NumSejour == this.NumSejour);
        }
    }
}
