namespace net.ralbezo.spring.framework.core.dominio
{
    /// <summary>
    /// One page of a listing: RegistroInicio is the offset of its first row, CantidadRegistrosDevolver
    /// the page size, RegistroEncontrados the total of rows found and ListaResultado the page itself.
    /// </summary>
    public class ParametroPaginacionGenerico
    {
        public int? CantidadRegistrosDevolver { get; set; }
        public int? RegistroInicio { get; set; }
        public int? RegistroEncontrados { get; set; }
        public object ListaResultado { get; set; }
        public string AtributoOrdenar { get; set; }
    }
}
