/*
 * Reads a signature line into Sta using fixed offsets, with the last two fields depending on the
 * line length.
 */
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
        /// <summary>
        /// 3 characters at offset 22, trimmed so " 12" becomes "12". It stays text, unlike Rha's
        /// int NumSequenceRhs.
        /// </summary>
        public string NumSequencielRhs { get; set; }
        public string SignatureFG { get; set; }
        public string SignatureRHS { get; set; }
        /// <summary>
        /// Takes at most 8 characters from offset 51. A 58-character line gives 7, because Min(8,
        /// 58-51) is 7.
        /// </summary>
        public string SignatureControle { get; set; }
        /// <summary>
        /// Everything from offset 26 to the end, overlapping the three signature fields before it.
        /// A 60-character line gives 34 characters.
        /// </summary>
        public string SignatureSta { get; set; }

        public static Sta Parse(string ligne)
        {
            if (ligne.Length >= 58)
            {
                return new Sta
                {
                    Finess = ligne.Substring(0, 9),
                    NumSequencielSejour = ligne.Substring(15, 7),
                    NumSequencielRhs = ligne.Substring(22, 3).Trim(),
                    SignatureFG = ligne.Substring(26, 5),
                    SignatureRHS = ligne.Substring(31, 20),
                    SignatureControle = ligne.Substring(51, Math.Min(8, ligne.Length - 51)),
                    SignatureSta = ligne.Substring(26, ligne.Length - 26)
                };
            }
            return null;
        }
    }
}
