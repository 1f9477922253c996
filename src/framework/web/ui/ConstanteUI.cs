namespace net.ralbezo.spring.framework.web.ui
{
    /// <summary>
    /// Actions a screen can request from a validator.
    /// </summary>
    public static class ConstanteUI
    {
        public const string ACCION_SOLICITADA_NUEVO = "NUEVO";
        public const string ACCION_SOLICITADA_EDITAR = "EDITAR";
        public const string ACCION_SOLICITADA_ANULAR = "ANULAR";
        public const string ACCION_SOLICITADA_ELIMINAR = "ELIMINAR";
    }
}
