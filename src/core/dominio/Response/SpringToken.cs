namespace net.ralbezo.spring.core.dominio.Response
{
    /// <summary>
    /// Bearer token of the signed-in client.
    /// </summary>
    public class SpringToken
    {
        public string Token { get; set; }
    }
}
