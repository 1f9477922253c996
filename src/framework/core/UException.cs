using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.framework.core
{
    /// <summary>
    /// Refused input: all the messages travel together, and the controllers answer them with 400.
    /// </summary>
    public class UException : Exception
    {
        public List<MensajeUsuario> Mensajes { get; }

        public UException(List<MensajeUsuario> mensajes)
            : base(string.Join("; ", mensajes?.Select(m => m.Mensaje) ?? Enumerable.Empty<string>()))
        {
            this.Mensajes = mensajes ?? new List<MensajeUsuario>();
        }
    }
}
