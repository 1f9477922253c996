using net.ralbezo.spring.sistema.constante;

namespace net.ralbezo.spring.sistema.dominio.dto
{
    /// <summary>
    /// Identifies the report to run (application and report code) and its output format.
    /// </summary>
    public class DtoReporteParametro
    {
        public string AplicacionCodigo { get; set; }
        public string ReporteCodigo { get; set; }
        public ConstanteReporte.FormatoSalia FormatoSalida { get; set; }

        public DtoReporteParametro(string aplicacionCodigo, string reporteCodigo)
        {
            AplicacionCodigo = aplicacionCodigo;
            ReporteCodigo = reporteCodigo;
        }
    }
}
