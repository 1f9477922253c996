/*
 * Criteria of the settlement listing with its paging state; a date range, employee, period and
 * payroll type can each be left null.
 */
using System;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    /// <summary>
    /// Settlement list filter; paginacion is created by the constructor.
    /// </summary>
    public class FiltroPaginacionLiquidacion
    {
        public string companiaSocio { get; set; }
        public DateTime? fechaLiquidacionFin { get; set; }
        public DateTime? fechaLiquidacionInicio { get; set; }
        public int? idEmpleado { get; set; }
        public string idPeriodo { get; set; }
        public string idTipoPlanilla { get; set; }
        public ParametroPaginacionGenerico paginacion { get; set; }

        public FiltroPaginacionLiquidacion()
        {
            // Created here so callers can set the page offset and size without a null check.
            paginacion = new ParametroPaginacionGenerico();
        }
    }
}
