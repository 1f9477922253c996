/*
 * Groups the fixed codes and enums used for report generation. Nothing here holds state or logic.
 */
namespace net.ralbezo.spring.sistema.constante
{
    /// <summary>
    /// Report, image and signature codes of the report engine.
    /// </summary>
    public static class ConstanteReporte
    {
        /// <summary>
        /// HTML is the only member, so its value is 0, the enum default.
        /// </summary>
        public enum FormatoSalia
        {
            HTML
        }

        public enum TipoImagen
        {
            /// <summary>
            /// Declaration order makes LOGO 0 and FIRMA 1, so reordering the members changes their
            /// numeric values.
            /// </summary>
            LOGO,
            FIRMA
        }

        /// <summary>
        /// Const values are copied into callers at compile time, so changing one requires those
        /// callers to be rebuilt. This value fits the two-character SyReporte.Aplicacioncodigo.
        /// </summary>
        public const string APLICACION_CODIGO_SPRINGNET = "SN";

        public const string CODIGO_REPORTE_BOLETA = "BOLETA";
        public const string CODIGO_REPORTE_CTS = "CTS";
        public const string CODIGO_REPORTE_IMPUESTO = "IMPUESTO";
        public const string CODIGO_REPORTE_LIQUIDACION = "LIQUIDACION";
        public const string CODIGO_REPORTE_UTILIDAD = "UTILIDAD";

        public const string CODIGO_IMAGEN_FORMATO = "FORMATO";
        public const string CODIGO_FIRMA_BOLETA = "FIRBOLETA";
        public const string CODIGO_FIRMA_CTS = "FIRCTS";
        public const string CODIGO_FIRMA_QUINTA = "FIRQUINTA";
        public const string CODIGO_FIRMA_UTILIDADES = "FIRUTILIDAD";
    }
}
