namespace net.ralbezo.spring.framework.core.dominio
{
    /// <summary>
    /// Base of filters that carry the attribute to order by.
    /// </summary>
    public class DominioOrden
    {
        public string AtributoOrdenar { get; set; }
    }
}
