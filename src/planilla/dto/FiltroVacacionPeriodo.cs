/*
 * Filter by company, employee and period that also carries paging parameters.
 */
using net.ralbezo.spring.framework.core.dominio;
namespace net.ralbezo.spring.planilla.dto
{
    public class FiltroVacacionPeriodo
    {
        public string companiaSocio { get; set; }
        public int? idEmpleado { get; set; }
        public string periodo { get; set; }
        public ParametroPaginacionGenerico paginacion { get; set; }

        /// <summary>
        /// Creating paginacion here means a newly built filter never has null paging.
        /// </summary>
        public FiltroVacacionPeriodo()
        {
            this.paginacion = new ParametroPaginacionGenerico();
        }
    }
}
