/*
 * Criteria for listing employees, with their paging state. The initializer gives each filter its
 * own paging object, so paginacion is not null unless a caller sets it so.
 */
using System;

namespace net.ralbezo.spring.core.dominio.filtro
{
    /// <summary>
    /// Employee evaluation filter.
    /// </summary>
    public class FiltroPaginacionEmpleado
    {
        public int? EmpleadoId { get; set; }
        public string IdCompaniaSocio { get; set; }
        public string IdUnidadOperativa { get; set; }
        public int? Secuencia { get; set; }
        public net.ralbezo.spring.framework.core.dominio.ParametroPaginacionGenerico paginacion { get; set; } = new net.ralbezo.spring.framework.core.dominio.ParametroPaginacionGenerico();
    }
}
