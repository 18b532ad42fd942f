using QUATEVIA.UtilsLoTas;

namespace Quatevia.Lotas.Domaine
{
    /// <summary>
    /// Stay-level record. Returns null below 45 characters.
    /// </summary>
    public class Sha
    {
        public string NumSequencielSejour { get; set; }

        public string TypeSuite { get; set; }

        public string TypeHospitalisation { get; set; }

        public string ModeEntree { get; set; }

        public string ModeSortie { get; set; }

        public string Provenance { get; set; }

        public string Destination { get; set; }

        public int DureeSejour { get; set; }

        public static Sha Parse(string o)
        {
            if (o.Length >= 45)
            {
                return new Sha
                {
                    NumSequencielSejour = o.Substring(15, 7),
                    TypeSuite = o.Substring(22, 1),
                    DureeSejour = UtilsLoTas.ConvertInteger(o.Substring(23, 4), 0),
                    TypeHospitalisation = o.Substring(35, 1),
                    ModeEntree = o.Substring(31, 1),
                    Provenance = o.Substring(32, 1),
                    ModeSortie = o.Substring(33, 1),
                    Destination = o.Substring(34, 1)
                };
            }
            return null;
        }
    }
}
