/*
 * Filter that pairs optional identifiers with paging settings; its constructor creates the paging
 * object up front.
 */
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    public class FiltroPaginacionCtsPorEmpleado
    {
        public int? idEmpleado { get; set; }
        public int? numeroCts { get; set; }
        public string? idCompania { get; set; }
        public ParametroPaginacionGenerico paginacion { get; set; }

        public FiltroPaginacionCtsPorEmpleado()
        {
            // This keeps paginacion non-null right after construction, though a setter can still
            // replace it with null.
            paginacion = new ParametroPaginacionGenerico();
        }
    }
}
