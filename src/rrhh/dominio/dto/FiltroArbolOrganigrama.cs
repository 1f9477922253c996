namespace net.ralbezo.spring.rrhh.dominio.dto
{
    /// <summary>
    /// Org chart and position list filter.
    /// </summary>
    public class FiltroArbolOrganigrama
    {
        public int? Anio { get; set; }
        public int? Secuencia { get; set; }
        public string CompaniaSocio { get; set; }
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
    }
}
