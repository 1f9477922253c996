namespace net.ralbezo.spring.framework.constante
{
    /// <summary>
    /// Generic one-character record states.
    /// </summary>
    public static class ConstanteEstadoGenerico
    {
        public const string ACTIVO = "A";
        public const string INACTIVO = "I";
    }
}
