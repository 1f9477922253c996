using System.Collections.Generic;

namespace net.ralbezo.spring.framework.web.dto
{
    /// <summary>
    /// Mail sent to the mail service; ListaCorreoDestino is created by the constructor.
    /// </summary>
    public class DtoEmail
    {
        public List<EmailDestino> ListaCorreoDestino { get; set; }
        public string Asunto { get; set; }
        public byte[] CuerpoCorreo { get; set; }

        public DtoEmail()
        {
            ListaCorreoDestino = new List<EmailDestino>();
        }
    }
}
