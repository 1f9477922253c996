/*
 * Date helpers built on .NET formatting: null-safe conversions and day bounds, Peruvian Spanish
 * month and date names, and timestamp-based names.
 */
using System.Globalization;

namespace net.ralbezo.spring.framework.core
{
    public static class UFechaHora
    {
        private static readonly CultureInfo PERU = new CultureInfo("es-PE");

        public static string convertirFechaCadena(DateTime? fecha, string formato)
        {
            // Invariant culture keeps the "/" of a pattern like "dd/MM/yyyy" whatever the server's
            // culture; a null date gives null.
            return fecha?.ToString(formato, CultureInfo.InvariantCulture);
        }

        public static DateTime? obtenerFechaHoraInicioDia(DateTime? fecha)
        {
            return fecha?.Date;
        }

        public static DateTime? obtenerFechaHoraFinDia(DateTime? fecha)
        {
            // Last tick of the day: 5 March 10:30 gives 5 March 23:59:59.9999999.
            return fecha?.Date.AddDays(1).AddTicks(-1);
        }

        /// <summary>
        /// Today as a long date, e.g. "lunes, 5 de marzo de 2024".
        /// </summary>
        public static string obtenerFechaHoy()
        {
            return DateTime.Today.ToString("dddd, d 'de' MMMM 'de' yyyy", PERU);
        }

        public static string obtenerMesString(int mes)
        {
            // mes must run from 1 to 12; 3 gives "MARZO".
            return PERU.DateTimeFormat.GetMonthName(mes).ToUpper();
        }

        public static string obtenerNombreScat()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        public static string obtenerNombreUnico()
        {
            // Milliseconds plus six hex characters of a new Guid make two names from the same
            // millisecond unlikely to clash.
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N").Substring(0, 6);
        }
    }
}
