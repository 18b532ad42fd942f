/*
 * Splits a pipe-separated line into a PMSI Finess, an IPE Finess and a signature, in that order.
 */
namespace Quatevia.Lotas.Domaine
{
    public class AvcSSR
    {
        public string FinessPMSI { get; set; }
        public string FinessIPE { get; set; }
        public string SignatureAvcSSR { get; set; }


        public static AvcSSR ParseLigneAvcSSR(string ligne)
        {
            var res = ligne.Split('|');
            // Fewer than three fields, as with an empty line that splits into one, gives null;
            // fields past the third are ignored.
            if (res.Length > 2)
            {
                return new AvcSSR()
                {
                    FinessPMSI= res[0],
                    FinessIPE = res[1],
                    SignatureAvcSSR = res[2]
                };
            }
            return null;
        }
    }
}
