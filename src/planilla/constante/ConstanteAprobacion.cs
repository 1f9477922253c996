namespace net.ralbezo.spring.planilla.constante
{
    /// <summary>
    /// Approval actions a request can receive.
    /// </summary>
    public static class ConstanteAprobacion
    {
        public const string SOLICITUD_ACCION_APROBAR = "A";
        public const string SOLICITUD_ACCION_SEGUIMIENTO = "S";
        public const string SOLICITUD_ACCION_RECHAZAR = "R";
    }
}
