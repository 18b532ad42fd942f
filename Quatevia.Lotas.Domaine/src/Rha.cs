/*
 * Parses fixed-width weekly lines into Rha objects in two parts: a fixed header read at set
 * offsets, then a variable tail that starts at offset 174. Three counts in the header, at offsets
 * 156, 158 and 161, say how many DAS codes, CSARR blocks and CCAM blocks follow. Those blocks are
 * laid end to end in that order, so each block's start depends on the counts read before it.
 * CreateActeCSARR and CreateActeCCAM split a single block into text fields, and
 * ReturnNbJourneesPresList turns the 5-character day field into a count. The two-argument Parse
 * has the same layout but first requires a 9-character match at offset 96. ParseFinessGeo reads
 * only that value and the stay number.
 */
using System;
using System.Collections.Generic;
using QUATEVIA.UtilsLoTas;

namespace Quatevia.Lotas.Domaine
{
    /// <summary>
    /// Weekly record of fixed fields followed by variable blocks of diagnoses, CSARR acts and CCAM
    /// acts.
    /// </summary>
    public class Rha
    {
        /// <summary>
        /// Offset where the variable part begins. The fixed header ends before it.
        /// </summary>
        private static int positionDernierChampFixe = 174;

        /// <summary>
        /// Raw 7 characters at offset 63, padding kept. This is the same width as the stay sequence
        /// number in Sha and Sta.
        /// </summary>
        public string NumSequencielSejour { get; set; }

        /// <summary>
        /// 3 characters at offset 70, falling back to -1 when they do not convert.
        /// </summary>
        public int NumSequenceRhs { get; set; }

        /// <summary>
        /// 4 characters at offset 82, with -1 as the fallback.
        /// </summary>
        public int Anterior { get; set; }

        /// <summary>
        /// Raw 6 characters at offset 29.
        /// </summary>
        public string Gmd { get; set; }

        /// <summary>
        /// Raw 4 characters at offset 35.
        /// </summary>
        public string CodeRetour { get; set; }

        /// <summary>
        /// 3 characters at offset 73, with -1 as the fallback, so "045" gives 45.
        /// </summary>
        public int Age { get; set; }

        /// <summary>
        /// Holds only "m" or "f".
        /// </summary>
        public string Sexe { get; set; }

        /// <summary>
        /// True only when the character at offset 109 is "1". SemaineFin reads offset 110 the same
        /// way.
        /// </summary>
        public bool SemaineDebut { get; set; }

        public bool SemaineFin { get; set; }

        /// <summary>
        /// The six dependence fields each come from one character between offsets 150 and 155, with
        /// 0 as the fallback.
        /// </summary>
        public int DepHabillage { get; set; }

        public int DepDeplacement { get; set; }

        public int DepAlimentation { get; set; }

        public int DepContinence { get; set; }

        public int DepComportement { get; set; }

        public int DepRelation { get; set; }

        /// <summary>
        /// Raw 5 characters at offset 121. NbJourneesHorsWE is the count of '1' among them, from 0
        /// to 5.
        /// </summary>
        public string JourneesHorsWE { get; set; }

        public int NbJourneesHorsWE { get; set; }

        public string AffectionEtiologique { get; set; }

        /// <summary>
        /// Holds one 6-character code per declared DAS. The parsers leave it empty, never null,
        /// when the count is blank or zero.
        /// </summary>
        public List<string> ListeDAS { get; set; }

        public List<ActeCCAM> ListeActesCCAM { get; set; }

        public List<ActeCSARR> ListeActesCSARR { get; set; }

        /// <summary>
        /// One raw character at offset 107.
        /// </summary>
        public string ModeSortie { get; set; }

        public int ScoreDependance { get; set; }

        /// <summary>
        /// One character at offset 92, with 0 as the fallback. Sha keeps its own field of the same
        /// name as text.
        /// </summary>
        public int TypeHospitalisation { get; set; }

        /// <summary>
        /// 6 characters at offset 132. ManifestationMorbide takes the next 6 at 138, and
        /// AffectionEtiologique the 6 at 144.
        /// </summary>
        public string FinalitePprincipale { get; set; }

        public string ManifestationMorbide { get; set; }

        /// <summary>
        /// Only ParseFinessGeo sets this. Both Parse overloads leave it null, even the one that
        /// compares offset 96.
        /// </summary>
        public string FinessGeo { get; set; }

        public static Rha Parse(string ligne)
        {
            // Only 174 characters are required, so a line that declares more blocks than it holds
            // throws ArgumentOutOfRangeException in Substring.
            if (ligne.Length >= positionDernierChampFixe)
            {
                Rha myRHA = new Rha();
                myRHA.NumSequencielSejour = ligne.Substring(63, 7);
                myRHA.NumSequenceRhs = UtilsLoTas.SafeConvert(ligne.Substring(70, 3), -1);
                myRHA.Anterior = UtilsLoTas.SafeConvert(ligne.Substring(82, 4), -1);
                myRHA.Gmd = ligne.Substring(29, 6);
                myRHA.CodeRetour = ligne.Substring(35, 4);
                myRHA.Age = UtilsLoTas.SafeConvert(ligne.Substring(73, 3), -1);
                // Any value other than "1", blank included, is read as "f".
                myRHA.Sexe = (ligne.Substring(76, 1) == "1") ? "m" : "f";
                myRHA.ModeSortie = ligne.Substring(107, 1);
                myRHA.SemaineDebut = ligne.Substring(109, 1) == "1";
                myRHA.SemaineFin = ligne.Substring(110, 1) == "1";
                myRHA.FinalitePprincipale = ligne.Substring(132, 6);
                myRHA.ManifestationMorbide = ligne.Substring(138, 6);
                myRHA.AffectionEtiologique = ligne.Substring(144, 6);
                //Dependance :
                myRHA.DepHabillage = UtilsLoTas.SafeConvert(ligne.Substring(150, 1), 0);
                myRHA.DepDeplacement = UtilsLoTas.SafeConvert(ligne.Substring(151, 1), 0);
                myRHA.DepAlimentation = UtilsLoTas.SafeConvert(ligne.Substring(152, 1), 0);
                myRHA.DepContinence = UtilsLoTas.SafeConvert(ligne.Substring(153, 1), 0);
                myRHA.DepComportement = UtilsLoTas.SafeConvert(ligne.Substring(154, 1), 0);
                myRHA.DepRelation = UtilsLoTas.SafeConvert(ligne.Substring(155, 1), 0);
                myRHA.TypeHospitalisation = UtilsLoTas.SafeConvert(ligne.Substring(92, 1), 0);
                // Sum of six single-digit items. A non-digit counts as 0, so the range is 0 to 54.
                myRHA.ScoreDependance = myRHA.DepHabillage + myRHA.DepDeplacement + myRHA.DepAlimentation + myRHA.DepContinence + myRHA.DepComportement + myRHA.DepRelation;

                myRHA.JourneesHorsWE = ligne.Substring(121, 5);
                // Counts the same 5 characters, so "11010" gives 3.
                myRHA.NbJourneesHorsWE = ReturnNbJourneesPresList(ligne.Substring(121, 5));

                // A blank count becomes "0". Convert.ToInt32 accepts surrounding spaces, so " 2"
                // gives 2, but other non-digits throw FormatException instead of falling back like
                // the SafeConvert fields.
                int das = System.Convert.ToInt32(String.IsNullOrWhiteSpace(ligne.Substring(156, 2)) ? "0" : ligne.Substring(156, 2));
                // The list is created before the loop so a zero count still yields an empty list.
                myRHA.ListeDAS = new List<string>();
                for (int i = 0; i < das; i++)
                {
                    // DAS block: 6 characters each from offset 174. With two DAS they fill 174 to
                    // 185.
                    myRHA.ListeDAS.Add(ligne.Substring(positionDernierChampFixe + i * 6, 6));
                }

                // The CSARR count is 3 characters wide, so "001" gives 1, while the DAS and CCAM
                // counts are 2 wide.
                int csarr = System.Convert.ToInt32(String.IsNullOrWhiteSpace(ligne.Substring(158, 3)) ? "0" : ligne.Substring(158, 3));
                myRHA.ListeActesCSARR = new List<ActeCSARR>();
                for (int i = 0; i < csarr; i++)
                {
                    // CSARR blocks follow the DAS. With das=2, the first starts at 174+12=186 and
                    // each takes 32 characters.
                    myRHA.ListeActesCSARR.Add(CreateActeCSARR(ligne.Substring(positionDernierChampFixe + das * 6 + (i * 32), 32)));
                }

                // Both das and csarr must already be known here, because the CCAM offset adds both
                // of their block lengths.
                int ccam = System.Convert.ToInt32(String.IsNullOrWhiteSpace(ligne.Substring(161, 2)) ? "0" : ligne.Substring(161, 2));
                myRHA.ListeActesCCAM = new List<ActeCCAM>();
                for (int i = 0; i < ccam; i++)
                {
                    // CCAM blocks follow the CSARR. With das=2 and csarr=1 the first starts at
                    // 186+32=218, 19 characters each.
                    myRHA.ListeActesCCAM.Add(CreateActeCCAM(ligne.Substring(positionDernierChampFixe + das * 6 + csarr * 32 + (i * 19), 19)));
                }

                return myRHA;
            }

            // Reached for any line shorter than 174 characters.
            return null;
        }
        /// <summary>
        /// Returns null when the 9 characters at offset 96 differ from sFinessGeo. Otherwise it
        /// parses like Parse(string).
        /// </summary>
        public static Rha Parse(string sFinessGeo, string ligne)
        {
            // The guard is 172 while the blocks start at 174. A 172 or 173 character line passes
            // and throws on the first block it declares.
            if (ligne.Length >= 172)
            {
                // The object is built before the filter check and dropped when the check fails.
                Rha myRHA = new Rha();
                // This is an exact ordinal comparison of 9 characters, so padding and case must
                // match. A null sFinessGeo never matches.
                if (ligne.Substring(96, 9) != sFinessGeo)
                {
                    return null;
                }
                // From here the body repeats Parse(string) field for field, so any offset change
                // must be made in both places.
                myRHA.NumSequencielSejour = ligne.Substring(63, 7);
                myRHA.NumSequenceRhs = UtilsLoTas.SafeConvert(ligne.Substring(70, 3), -1);
                myRHA.Anterior = UtilsLoTas.SafeConvert(ligne.Substring(82, 4), -1);
                myRHA.Gmd = ligne.Substring(29, 6);
                myRHA.CodeRetour = ligne.Substring(35, 4);
                myRHA.Age = UtilsLoTas.SafeConvert(ligne.Substring(73, 3), -1);
                myRHA.Sexe = (ligne.Substring(76, 1) == "1") ? "m" : "f";
                myRHA.ModeSortie = ligne.Substring(107, 1);
                myRHA.SemaineDebut = ligne.Substring(109, 1) == "1";
                myRHA.SemaineFin = ligne.Substring(110, 1) == "1";
                myRHA.FinalitePprincipale = ligne.Substring(132, 6);
                myRHA.ManifestationMorbide = ligne.Substring(138, 6);
                myRHA.AffectionEtiologique = ligne.Substring(144, 6);
                //Dependance :
                myRHA.DepHabillage = UtilsLoTas.SafeConvert(ligne.Substring(150, 1), 0);
                myRHA.DepDeplacement = UtilsLoTas.SafeConvert(ligne.Substring(151, 1), 0);
                myRHA.DepAlimentation = UtilsLoTas.SafeConvert(ligne.Substring(152, 1), 0);
                myRHA.DepContinence = UtilsLoTas.SafeConvert(ligne.Substring(153, 1), 0);
                myRHA.DepComportement = UtilsLoTas.SafeConvert(ligne.Substring(154, 1), 0);
                myRHA.DepRelation = UtilsLoTas.SafeConvert(ligne.Substring(155, 1), 0);
                myRHA.TypeHospitalisation = UtilsLoTas.SafeConvert(ligne.Substring(92, 1), 0);
                myRHA.ScoreDependance = myRHA.DepHabillage + myRHA.DepDeplacement + myRHA.DepAlimentation + myRHA.DepContinence + myRHA.DepComportement + myRHA.DepRelation;

                myRHA.JourneesHorsWE = ligne.Substring(121, 5);
                myRHA.NbJourneesHorsWE = ReturnNbJourneesPresList(ligne.Substring(121, 5));

                int das = System.Convert.ToInt32(String.IsNullOrWhiteSpace(ligne.Substring(156, 2)) ? "0" : ligne.Substring(156, 2));
                myRHA.ListeDAS = new List<string>();
                for (int i = 0; i < das; i++)
                {
                    myRHA.ListeDAS.Add(ligne.Substring(positionDernierChampFixe + i * 6, 6));
                }

                int csarr = System.Convert.ToInt32(String.IsNullOrWhiteSpace(ligne.Substring(158, 3)) ? "0" : ligne.Substring(158, 3));
                myRHA.ListeActesCSARR = new List<ActeCSARR>();
                for (int i = 0; i < csarr; i++)
                {
                    myRHA.ListeActesCSARR.Add(CreateActeCSARR(ligne.Substring(positionDernierChampFixe + das * 6 + (i * 32), 32)));
                }

                int ccam = System.Convert.ToInt32(String.IsNullOrWhiteSpace(ligne.Substring(161, 2)) ? "0" : ligne.Substring(161, 2));
                myRHA.ListeActesCCAM = new List<ActeCCAM>();
                for (int i = 0; i < ccam; i++)
                {
                    // With das=1 and csarr=0 the first CCAM block starts at 174+6=180, and the
                    // second starts at 180+19=199.
                    myRHA.ListeActesCCAM.Add(CreateActeCCAM(ligne.Substring(positionDernierChampFixe + das * 6 + csarr * 32 + (i * 19), 19)));
                }

                return myRHA;
            }

            return null;
        }

        /// <summary>
        /// Reads only the geographic identifier and the stay sequence number.
        /// </summary>
        public static Rha ParseFinessGeo(string ligne)
        {
            // Reads nothing past offset 105, so the 172 guard is wider than this method needs.
            if (ligne.Length >= 172)
            {
                // Every other field keeps its default here: the lists stay null and the ints stay
                // 0.
                Rha myRHA = new Rha();
                myRHA.FinessGeo = ligne.Substring(96, 9);
                myRHA.NumSequencielSejour = ligne.Substring(63, 7);

                return myRHA;
            }

            return null;
        }

        /// <summary>
        /// Splits one 32-character CSARR block into thirteen text fields with widths
        /// 7+3+2+2+2+2+1+2+1+4+2+2+2=32. A shorter string throws, and characters past 32 are
        /// ignored.
        /// </summary>
        public static ActeCSARR CreateActeCSARR(string valeurActeCSARR)
        {
            ActeCSARR actesCSARR = new ActeCSARR();
            // Offsets are relative to the start of the block, not the line.
            actesCSARR.CodePrincipal = valeurActeCSARR.Substring(0, 7);
            actesCSARR.CodeSupplementaireAppareillage = valeurActeCSARR.Substring(7, 3);
            actesCSARR.CodeModulateurLieu = valeurActeCSARR.Substring(10, 2);
            actesCSARR.CodeModulateurPatientN1 = valeurActeCSARR.Substring(12, 2);
            actesCSARR.CodeModulateurPatientN2 = valeurActeCSARR.Substring(14, 2);
            actesCSARR.CodeIntervenant = valeurActeCSARR.Substring(16, 2);
            actesCSARR.NombrePatientsEnActeIndividuelNonDedieOuCollectif = valeurActeCSARR.Substring(18, 1);
            actesCSARR.NombreRealisations = valeurActeCSARR.Substring(19, 2);
            actesCSARR.ActeCompatibleAvecSemaine = valeurActeCSARR.Substring(21, 1);
            actesCSARR.DelaiDepuisEntreeDansUM = valeurActeCSARR.Substring(22, 4);
            actesCSARR.NombreReelPatients = valeurActeCSARR.Substring(26, 2);
            actesCSARR.NombreIntervenants = valeurActeCSARR.Substring(28, 2);
            actesCSARR.ExtensionDocumentaire = valeurActeCSARR.Substring(30, 2);
            return actesCSARR;
        }

        /// <summary>
        /// Splits one 19-character CCAM block into eight text fields with widths
        /// 4+7+2+1+1+1+2+1=19.
        /// </summary>
        public static ActeCCAM CreateActeCCAM(string valeurActeCCAM)
        {
            ActeCCAM actesCCAM = new ActeCCAM();
            // In CCAM the 4-character delay comes first, while in CSARR it sits at offset 22.
            actesCCAM.DelaiDepuisEntreeDansUM = valeurActeCCAM.Substring(0, 4);
            actesCCAM.CodeCCAM = valeurActeCCAM.Substring(4, 7);
            actesCCAM.ExtensionPMSI = valeurActeCCAM.Substring(11, 2);
            actesCCAM.CodePhase = valeurActeCCAM.Substring(13, 1);
            actesCCAM.CodeActivite = valeurActeCCAM.Substring(14, 1);
            actesCCAM.ExtensionDocumentaire = valeurActeCCAM.Substring(15, 1);
            actesCCAM.NombreRealisations = valeurActeCCAM.Substring(16, 2);
            actesCCAM.DateValiditéDeActeCompatibleAvecSemaine = valeurActeCCAM.Substring(18, 1);
            return actesCCAM;
        }

        /// <summary>
        /// Counts '1' characters among the first five of sChaine: "10110" gives 3. Throws if the
        /// string is shorter than 5. The trailing ++ does not change the returned value.
        /// </summary>
        public static int ReturnNbJourneesPresList(string sChaine)
        {
            int nbJoursEffectif = 0;
            for (int i = 0; i < 5; i++)
            {
                // Every case applies the same test, so the result equals the number of '1'
                // characters at indexes 0 to 4. Any other character, such as '0' or a space, adds
                // nothing.
                switch (i)
                {
                    case 0:
                        if (sChaine[i] == '1')
                            nbJoursEffectif++;
                        break;
                    case 1:
                        if (sChaine[i] == '1')
                            nbJoursEffectif++;
                        break;
                    case 2:
                        if (sChaine[i] == '1')
                            nbJoursEffectif++;
                        break;
                    case 3:
                        if (sChaine[i] == '1')
                            nbJoursEffectif++;
                        break;
                    case 4:
                        if (sChaine[i] == '1')
                            nbJoursEffectif++;
                        break;
                }
            }
            return nbJoursEffectif++;
        }
    }
}
