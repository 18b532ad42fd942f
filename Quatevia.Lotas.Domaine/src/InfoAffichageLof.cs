/*
 * Carries a Finess code and a date, which the constructor assigns to public fields that stay
 * writable.
 */
using System;

namespace Quatevia.Lotas.Domaine
{
    public class InfoAffichageLof
    {
        public string Finess;
        public DateTime DateTt;

        public InfoAffichageLof(string finess, DateTime dt)
        {
            Finess = finess;
            DateTt = dt;
        }

    }
}
