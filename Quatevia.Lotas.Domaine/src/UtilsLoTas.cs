using System;
using System.Globalization;

namespace QUATEVIA.UtilsLoTas
{
    /// <summary>
    /// Conversions of the fixed-width PMSI text read by the record parsers. Text that does not
    /// convert gives back the default passed in.
    /// </summary>
    public static class UtilsLoTas
    {
        /// <summary>
        /// Defaults for an entry and an exit date that don't parse: no real stay has them.
        /// </summary>
        public static readonly DateTime DATE_DEB_DEFAUT = new DateTime(1900, 1, 1);
        public static readonly DateTime DATE_FIN_DEFAUT = new DateTime(2999, 12, 31);

        /// <summary>
        /// Reads a PMSI date written ddMMyyyy.
        /// </summary>
        public static DateTime Parse2DateTimeOrDefault(string date, DateTime defaut)
        {
            DateTime res;
            return DateTime.TryParseExact(date, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out res) ? res : defaut;
        }

        /// <summary>
        /// Reads an integer, surrounding blanks allowed.
        /// </summary>
        public static int SafeConvert(string valeur, int defaut)
        {
            int res;
            return int.TryParse(valeur, NumberStyles.Integer, CultureInfo.InvariantCulture, out res) ? res : defaut;
        }

        public static int ConvertInteger(string valeur, int defaut)
        {
            return SafeConvert(valeur, defaut);
        }
    }
}
