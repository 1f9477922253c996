/*
 * Plain data holder: three string properties and a non-nullable int, so an unset idEmpleado reads
 * as 0.
 */
namespace net.ralbezo.spring.framework.core.dominio.dto
{
    public class DtoImpuestoRentaPeriodo
    {
        public string companiaSocio { get; set; }
        public int idEmpleado { get; set; }
        public string ejercicioFiscal { get; set; }
        public string periodoNombre { get; set; }
    }
}
