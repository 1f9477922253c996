namespace net.ralbezo.spring.framework.core.dominio
{
    /// <summary>
    /// A message for the user, such as the reason an entry was refused.
    /// </summary>
    public class MensajeUsuario
    {
        public enum tipo_mensaje { ERROR, IMPOSIBLE, WARNING, error = ERROR }

        public tipo_mensaje Tipo { get; set; }
        public string Mensaje { get; set; }

        public MensajeUsuario(tipo_mensaje tipo, string mensaje)
        {
            this.Tipo = tipo;
            this.Mensaje = mensaje;
        }
    }
}
