namespace net.ralbezo.spring.framework.core.dominio.filtro
{
    /// <summary>
    /// Generic table filter passed to listarPaginado; it carries no criteria.
    /// </summary>
    public class FiltroTabla
    {
    }
}
