/*
 * Filter by company, employee and period number. idEmpleado is not nullable, so it defaults to 0.
 */
using net.ralbezo.spring.framework.core.dominio;
namespace net.ralbezo.spring.planilla.dto
{
    public class FiltroVacacionUtilizacion : DominioOrden
    {
        public string companiaSocio { get; set; }
        public int idEmpleado { get; set; }
        public int? numeroPeriodo { get; set; }
       
    }
}
