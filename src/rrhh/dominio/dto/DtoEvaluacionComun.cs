/*
 * Base class that gives three string flags to every evaluation detail DTO deriving from it.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionComun
    {
        public string FlagNuevo { get; set; }
        public string FlagModificado { get; set; }
        public string FlagEliminado { get; set; }
    }


}
