namespace net.ralbezo.spring.planilla.constante
{
    /// <summary>
    /// Names of the mail template parameters.
    /// </summary>
    public static class ConstanteCorreo
    {
        public const string PARAMETRO_SYSTEM_URL_REDIRECCION = "p_url_redireccion";
        public const string PARAMETRO_MOTIVO_RECHAZO = "p_motivo_rechazo";
        public const string PARAMETRO_ASUNTO = "p_asunto";
    }
}
