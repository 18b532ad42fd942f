/*
 * Reads one fixed-width line of exactly 53 characters into a stay and RHS identifier record; any
 * other length gives null.
 */
using QUATEVIA.UtilsLoTas;

namespace Quatevia.Lotas.Domaine
{
    public class Tra
    {
        public string NumSequenceSejour { get; set; }
        public string NumSejour { get; set; }
        public int NumSequenceRhs { get; set; }
        public string NumAdministration { get; set; }

        public static Tra Parse(string ligne)
        {
            // Only NumSejour is trimmed, so the other two string fields keep any padding.
            // NumSequenceRhs is read from three characters, with -1 as the fallback when they
            // don't convert.
            if (ligne.Length == 53)
            {
                return new Tra
                {
                    NumSequenceSejour = ligne.Substring(0, 7),
                    NumSejour = ligne.Substring(7, 7).Trim(),
                    NumSequenceRhs = UtilsLoTas.SafeConvert(ligne.Substring(14, 3), -1),
                    NumAdministration = ligne.Substring(17, 20)
                };
            }
            return null;

        }
    }
}
