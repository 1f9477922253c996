/*
 * Small static helpers for strings, numbers, lists, flags and bytes. The main one spells an amount
 * out in Spanish words: it rounds the amount and splits off the cents, then lets enLetras break
 * the integer part into millions, thousands and a last group under a thousand, each looked up in
 * three word tables.
 */
using System.Text;

namespace net.ralbezo.spring.framework.core
{
    public static class UString
    {
        public static bool estaVacio(string valor)
        {
            return string.IsNullOrEmpty(valor);
        }

        /// <summary>
        /// The amount in Spanish words with its cents, e.g. 1250.5 gives "MIL DOSCIENTOS CINCUENTA CON 50/100 ".
        /// </summary>
        public static string obtenerNombreMonto(decimal monto)
        {
            // The sign is dropped, so -12.30 reads like 12.30, and rounding first keeps the cents
            // to two digits; for example, 3.456 becomes 3.46.
            monto = Math.Round(Math.Abs(monto), 2);
            long entero = (long)Math.Truncate(monto);
            // After rounding, the fraction times 100 is a whole number, so the cast loses nothing:
            // 3.46 gives 46.
            int centimos = (int)((monto - entero) * 100);
            return (entero == 0 ? "CERO" : enLetras(entero)) + " CON " + centimos.ToString("00") + "/100 ";
        }

        /// <summary>
        /// Numbers under 30 are single words in Spanish, so this table is indexed directly by 0 to
        /// 29. Index 0 is empty, so an exact hundred such as 200 adds nothing after "DOSCIENTOS".
        /// </summary>
        private static readonly string[] UNIDADES = { "", "UN", "DOS", "TRES", "CUATRO", "CINCO", "SEIS", "SIETE", "OCHO", "NUEVE",
            "DIEZ", "ONCE", "DOCE", "TRECE", "CATORCE", "QUINCE", "DIECISEIS", "DIECISIETE", "DIECIOCHO", "DIECINUEVE",
            "VEINTE", "VEINTIUN", "VEINTIDOS", "VEINTITRES", "VEINTICUATRO", "VEINTICINCO", "VEINTISEIS", "VEINTISIETE", "VEINTIOCHO", "VEINTINUEVE" };
        /// <summary>
        /// Indexed by the tens digit; the first three slots are empty because numbers below 30 come
        /// from UNIDADES.
        /// </summary>
        private static readonly string[] DECENAS = { "", "", "", "TREINTA", "CUARENTA", "CINCUENTA", "SESENTA", "SETENTA", "OCHENTA", "NOVENTA" };
        private static readonly string[] CENTENAS = { "", "CIENTO", "DOSCIENTOS", "TRESCIENTOS", "CUATROCIENTOS", "QUINIENTOS",
            "SEISCIENTOS", "SETECIENTOS", "OCHOCIENTOS", "NOVECIENTOS" };

        private static string enLetras(long n)
        {
            if (n >= 1000000)
            {
                long millones = n / 1000000;
                // Each group recurses: 2,000,005 gives "DOS MILLONES CINCO". Trim drops the
                // trailing space when the rest is zero, as in 1,000,000 giving "UN MILLON".
                string texto = millones == 1 ? "UN MILLON" : enLetras(millones) + " MILLONES";
                return (texto + " " + enLetras(n % 1000000)).Trim();
            }
            if (n >= 1000)
            {
                long miles = n / 1000;
                string texto = miles == 1 ? "MIL" : enLetras(miles) + " MIL";
                return (texto + " " + enLetras(n % 1000)).Trim();
            }
            StringBuilder sb = new StringBuilder();
            // Checked before the hundreds, since 100 would otherwise read "CIENTO", while 101
            // still gives "CIENTO UN".
            if (n == 100) { return "CIEN"; }
            if (n >= 100) { sb.Append(CENTENAS[n / 100]).Append(' '); n %= 100; }
            // 45 gives "CUARENTA Y CINCO"; 21 comes straight from UNIDADES as "VEINTIUN".
            if (n < 30) { sb.Append(UNIDADES[n]); }
            else { sb.Append(DECENAS[n / 10]); if (n % 10 > 0) { sb.Append(" Y ").Append(UNIDADES[n % 10]); } }
            return sb.ToString().Trim();
        }
    }

    public static class UInteger
    {
        public static bool esCeroOrNulo(int? valor)
        {
            return valor == null || valor == 0;
        }

        public static int obtenerValorEnteroSinNulo(int? valor)
        {
            return valor ?? 0;
        }
    }

    public static class UValidador
    {
        public static bool esListaVacia<T>(IList<T> lista)
        {
            return lista == null || lista.Count == 0;
        }
    }

    public static class UBoolean
    {
        /// <summary>
        /// True for the flag "S".
        /// </summary>
        public static bool validarFlag(string flag)
        {
            // Trimmed and case-blind, so " s " is true; null gives false.
            return "S".Equals(flag?.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }

    public static class UByte
    {
        public static byte[] convertirByte(string texto)
        {
            return Encoding.UTF8.GetBytes(texto ?? "");
        }
    }

    public static class UDecimal
    {
        public static string obtenerMonto2Decimales(decimal? monto)
        {
            return monto?.ToString("#,##0.00", System.Globalization.CultureInfo.InvariantCulture) ?? "";
        }

        public static string obtenerMonto2DecimalesDef0(decimal? monto)
        {
            return obtenerMonto2Decimales(monto ?? 0);
        }

        public static string obtenerMonto2DecimalesDef0(double? monto)
        {
            return obtenerMonto2Decimales((decimal)(monto ?? 0));
        }
    }
}
