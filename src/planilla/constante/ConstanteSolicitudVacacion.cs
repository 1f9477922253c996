namespace net.ralbezo.spring.planilla.constante
{
    /// <summary>
    /// Codes of the vacation request workflow.
    /// </summary>
    public static class ConstanteSolicitudVacacion
    {
        public const string MISCELANEO_ESTADO_SOLICITUDVACACION = "ESTSOLVAC";
    }
}
