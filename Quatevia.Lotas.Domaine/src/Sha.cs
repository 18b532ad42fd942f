/*
 * Reads a stay-level line into Sha by taking fields at fixed offsets, keeping every code as raw
 * text except the four-digit duration.
 */
using QUATEVIA.UtilsLoTas;

namespace Quatevia.Lotas.Domaine
{
    /// <summary>
    /// Stay-level record. Returns null below 45 characters.
    /// </summary>
    public class Sha
    {
        /// <summary>
        /// Raw 7 characters at offset 15.
        /// </summary>
        public string NumSequencielSejour { get; set; }

        public string TypeSuite { get; set; }

        public string TypeHospitalisation { get; set; }

        public string ModeEntree { get; set; }

        public string ModeSortie { get; set; }

        public string Provenance { get; set; }

        public string Destination { get; set; }

        /// <summary>
        /// Built from 4 characters at offset 23, with 0 passed as the fallback to ConvertInteger.
        /// </summary>
        public int DureeSejour { get; set; }

        public static Sha Parse(string ligne)
        {
            // The guard asks for 45 characters although the last field read ends at offset 35. The
            // initializer reads offset 35 after 31 to 34, not in position order.
            if (ligne.Length >= 45)
            {
                return new Sha
                {
                    NumSequencielSejour = ligne.Substring(15, 7),
                    TypeSuite = ligne.Substring(22, 1),
                    DureeSejour = UtilsLoTas.ConvertInteger(ligne.Substring(23, 4), 0),
                    TypeHospitalisation = ligne.Substring(35, 1),
                    ModeEntree = ligne.Substring(31, 1),
                    Provenance = ligne.Substring(32, 1),
                    ModeSortie = ligne.Substring(33, 1),
                    Destination = ligne.Substring(34, 1)
                };
            }
            return null;
        }
    }
}
