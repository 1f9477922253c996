/*
 * Holds one row of flat values with no behaviour: strings plus nullable numbers.
 */
namespace net.ralbezo.spring.framework.core.dominio.dto
{
    public class DtoUtilidad
    {
        public string nombreEmpleado { get; set; }
        public string documento { get; set; }
        /// <summary>
        /// rentaNeta and dias are decimal?, while the other amounts are double?, so arithmetic that
        /// mixes them needs an explicit cast; C# has no implicit conversion between decimal and
        /// double.
        /// </summary>
        public decimal? rentaNeta { get; set; }
        public double? totalRemun { get; set; }
        public double? totalDias { get; set; }
        public double? porcentaje { get; set; }
        public double? montoDist { get; set; }
        public double? sueldoTrab { get; set; }
        public double? diasTra { get; set; }
        public double? sueldo { get; set; }
        public decimal? dias { get; set; }
        public double? utilidad { get; set; }
        public string encargadoNombre { get; set; }
        public string companiaNombre { get; set; }
        public string companiaDireccion { get; set; }
        public string companiaRuc { get; set; }

    }
}
