/*
 * A plain property bag with no mapping or validation attributes. Every value-type property is
 * nullable, so an unset Meta, Peso, Empleado or Secuencia reads as null rather than zero.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEmpleadoObjetivos
    {
        public int? Empleado { get; set; }
        public int? Secuencia { get; set; }
        public decimal? Meta { get; set; }
        public decimal? Peso { get; set; }
        public string Companyowner { get; set; }
        public string Descripcion { get; set; }
        public string Evaluacion { get; set; }
        public string Estado { get; set; }
        public string UnidadMedida { get; set; }
        public string DescripcionLocal { get; set; }
    }
}
