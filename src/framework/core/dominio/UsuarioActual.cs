namespace net.ralbezo.spring.framework.core.dominio
{
    /// <summary>
    /// The signed-in user as the program sees it.
    /// </summary>
    public class UsuarioActual
    {
        public static string MSG_VACIO = "La entidad de negocio no debe estar vacía";

        public string CompaniaCodigo { get; set; }
        public string PersonaCodigo { get; set; }
        public string PersonaNombreCompleto { get; set; }
        public string UsuarioIpAddress { get; set; }
        public string UsuarioLogin { get; set; }
    }

    /// <summary>
    /// The user that the security service answers for a token; TokenCliente is that token.
    /// </summary>
    public class UsuarioSeguridad : UsuarioActual
    {
        public string TokenCliente { get; set; }
    }
}
