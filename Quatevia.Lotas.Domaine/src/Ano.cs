/*
 * Reads one fixed-width line of exactly 866 characters into a stay record. It takes the sequence
 * number, anonymous number, return code, entry and exit dates and entry year from fixed character
 * offsets. It derives the stay length from the two dates. Parse and Parse2018 differ only in the
 * offset the year is read from, so the caller picks the method that matches the line layout.
 */
namespace Quatevia.Lotas.Domaine
{
    public class Ano
    {
        public string NumSequencielSejour { get; set; }
        public string NumAnonyme { get; set; }
        public System.DateTime DateEntreeSejour { get; set; }
        public int DateEntreeSejourAnnee { get; set; }
        public System.DateTime DateSortieSejour { get; set; }
        public int DelaiSejour { get; set; }
        public string CodeRetour { get; set; }

        /// <summary>
        /// Returns null for any other length; a null line throws on the Length access before any
        /// check.
        /// </summary>
        public static Ano Parse(string ligne)
        {
            if (ligne.Length == 866)
            {
                // Each date comes from an 8-character slice, and its own default is used when that
                // slice can't be read; DelaiSejour below compares against these same defaults to
                // detect that case.
                var dateEntreeSejour = QUATEVIA.UtilsLoTas.UtilsLoTas.Parse2DateTimeOrDefault(ligne.Substring(76, 8), QUATEVIA.UtilsLoTas.UtilsLoTas.DATE_DEB_DEFAUT);
                var dateSortieSejour = QUATEVIA.UtilsLoTas.UtilsLoTas.Parse2DateTimeOrDefault(ligne.Substring(84, 8), QUATEVIA.UtilsLoTas.UtilsLoTas.DATE_FIN_DEFAUT);
                // DelaiSejour is -1 when either date fell back to its default or entry is after
                // exit. Otherwise it counts both end days: entry on day 1 and exit on day 3 gives
                // 2 + 1 = 3, and a same-day stay gives 1. DateEntreeSejourAnnee uses 2999 when the
                // 4 characters at offset 63 don't convert.
                return new Ano()
                {
                    NumSequencielSejour= ligne.Substring(69, 7),
                    NumAnonyme = ligne.Substring(30, 17),
                    DateEntreeSejour= dateEntreeSejour,
                    DateEntreeSejourAnnee = QUATEVIA.UtilsLoTas.UtilsLoTas.SafeConvert(ligne.Substring(63, 4), 2999),
                    DateSortieSejour = dateSortieSejour,
                    DelaiSejour = (dateEntreeSejour == QUATEVIA.UtilsLoTas.UtilsLoTas.DATE_DEB_DEFAUT || dateSortieSejour == QUATEVIA.UtilsLoTas.UtilsLoTas.DATE_FIN_DEFAUT || dateEntreeSejour > dateSortieSejour) ? -1 : (dateSortieSejour - dateEntreeSejour).Days + 1,
                    CodeRetour = ligne.Substring(21, 9)
                };
            }
            return null;
        }

        /// <summary>
        /// Same layout and rules as Parse except that the year is read from the 4 characters at
        /// offset 17 rather than 63, still with 2999 as the fallback.
        /// </summary>
        public static Ano Parse2018(string ligne)
        {
            if (ligne.Length == 866)
            {
                
                var dateEntreeSejour = QUATEVIA.UtilsLoTas.UtilsLoTas.Parse2DateTimeOrDefault(ligne.Substring(76, 8), QUATEVIA.UtilsLoTas.UtilsLoTas.DATE_DEB_DEFAUT);
                var dateSortieSejour = QUATEVIA.UtilsLoTas.UtilsLoTas.Parse2DateTimeOrDefault(ligne.Substring(84, 8), QUATEVIA.UtilsLoTas.UtilsLoTas.DATE_FIN_DEFAUT);
                return new Ano()
                {
                    NumSequencielSejour = ligne.Substring(69, 7),
                    NumAnonyme = ligne.Substring(30, 17),
                    DateEntreeSejour = dateEntreeSejour,
                    DateEntreeSejourAnnee = QUATEVIA.UtilsLoTas.UtilsLoTas.SafeConvert(ligne.Substring(17, 4), 2999),
                    DateSortieSejour = dateSortieSejour,
                    DelaiSejour = (dateEntreeSejour == QUATEVIA.UtilsLoTas.UtilsLoTas.DATE_DEB_DEFAUT || dateSortieSejour == QUATEVIA.UtilsLoTas.UtilsLoTas.DATE_FIN_DEFAUT || dateEntreeSejour > dateSortieSejour) ? -1 : (dateSortieSejour - dateEntreeSejour).Days + 1,
                    CodeRetour = ligne.Substring(21, 9)
                };
            }
            return null;
        }

        /// <summary>
        /// Two fixed lists of five values each, with the same widths (7 and 17 characters) as
        /// NumSequencielSejour and NumAnonyme read above.
        /// </summary>
        public static string[] ListSeq = new string[] { "0000194", "0000269", "0000378", "0000572", "0000654" };
        public static string[] ListPat = new string[] { "ANONYME0000000001", "ANONYME0000000002", "ANONYME0000000003", "ANONYME0000000004", "ANONYME0000000005" };
    }
}
