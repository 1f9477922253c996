namespace net.ralbezo.spring.framework.constante
{
    public static class ConstanteUtil
    {
        /// <summary>
        /// Type of a query parameter, or the format of a report parameter.
        /// </summary>
        public enum TipoDato
        {
            CADENA, Cadena, STRING, String, TEXTO, Varchar, LETRAS, UPPERCASE, HTML, CLC,
            NUMERO, Numeric, INT, INTEGER, INT32, INT64, ENTERO, EnteroPresicion18, TIPO_NUMERO, NUMEROSNATURALES,
            DECIMALES, Decimal, Date, DATE_TIME
        }

        public const string UFECHAHORA_FORMATO_FECHA = "dd/MM/yyyy";
    }
}
