/*
 * Criteria of the work-anniversary listing together with its paging state; every criterion is
 * nullable or a reference, so any can be left unset.
 */
using System;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.core.dominio.filtro
{
    /// <summary>
    /// Work-anniversary list filter; paginacion is created by the constructor.
    /// </summary>
    public class FiltroPaginacionAniversario
    {
        public int? Anios { get; set; }
        public int? Dia { get; set; }
        public DateTime? FechaFin { get; set; }
        public DateTime? FechaInicio { get; set; }
        public string IdCentroCostos { get; set; }
        public int? IdPersona { get; set; }
        public int? Mes { get; set; }
        public string Signo { get; set; }
        public string compania { get; set; }
        public ParametroPaginacionGenerico paginacion { get; set; }

        public FiltroPaginacionAniversario()
        {
            // Built here so a new filter never starts with a null paginacion, and callers can set
            // its offset and page size at once.
            paginacion = new ParametroPaginacionGenerico();
        }
    }
}
