using System;

namespace Quatevia.Lotas.Domaine
{
    /// <summary>
    /// Record keyed by Finess and stay sequence number, carrying signature fields.
    /// </summary>
    public class Sta
    {
        public string Finess { get; set; }
        public string NumSequencielSejour { get; set; }
        public string NumSequencielRhs { get; set; }
        public string SignatureFG { get; set; }
        public string SignatureRHS { get; set; }
        public string SignatureControle { get; set; }
        public string SignatureSta { get; set; }

        public static Sta Parse(string o)
        {
            if (o.Length >= 58)
            {
                Sta sta = new Sta
                {
                    Finess = o.Substring(0, 9),
                    NumSequencielSejour = o.Substring(15, 7),
                    NumSequencielRhs = o.Substring(22, 3).Trim(),
                    SignatureFG = o.Substring(26, 5),
                    SignatureRHS = o.Substring(31, 20),
                    SignatureControle = o.Substring(51, Math.Min(8, o.Length - 51)),
                    SignatureSta = o.Substring(26, o.Length - 26)
                };

                return sta;
            }
            return null;
        }
    }
}
