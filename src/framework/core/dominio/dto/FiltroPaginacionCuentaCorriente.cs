/*
 * Pairs idEmpleado with paging settings that the constructor creates. The id is a plain int, so an
 * unset id reads as 0.
 */
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    public class FiltroPaginacionCuentaCorriente
    {
        public int idEmpleado { get; set; }

        public ParametroPaginacionGenerico paginacion { get; set; }

        public FiltroPaginacionCuentaCorriente()
        {
            paginacion = new ParametroPaginacionGenerico();
        }
    }
}
