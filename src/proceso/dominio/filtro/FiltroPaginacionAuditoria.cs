/*
 * The search body of the audit endpoints. Every condition is optional, and BpAuditoriaDaoImpl
 * sends blank text and a zero or null person to the queries as null.
 */
using System;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.proceso.dominio.filtro
{
    /// <summary>
    /// Audit list filter; paginacion is created by the constructor.
    /// </summary>
    public class FiltroPaginacionAuditoria
    {
        public string IdCompaniaSocio { get; set; }
        public string IdProceso { get; set; }
        public string IdFuncionalidad { get; set; }
        public int? IdPersona { get; set; }
        public string IdPeriodo { get; set; }
        public string IdTipoPlanilla { get; set; }
        public string IdSucursal { get; set; }
        public DateTime? FechaInicio { get; set; }
        public DateTime? FechaFin { get; set; }
        /// <summary>
        /// Passed to the DAO apart from the other fields, and filled there with the total and the
        /// rows of the page.
        /// </summary>
        public ParametroPaginacionGenerico paginacion { get; set; }

        public FiltroPaginacionAuditoria()
        {
            // The default constructor runs before a JSON body is applied, so paginacion is only
            // null when the body sends null for it explicitly.
            paginacion = new ParametroPaginacionGenerico();
        }
    }
}
