/*
 * Adds action fields to DtoEvaluacionComun. Its int properties are non-nullable, so an unset
 * Secuencia, SecuenciaEval, Empleado or EmpleadoEvaluador reads as 0 and cannot be told apart from
 * a real zero.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionAccion : DtoEvaluacionComun
    {
        public string Plazo { get; set; }
        public string Accionesamejorar { get; set; }
        public string Propuesta { get; set; }
        public int Secuencia { get; set; }
        public string CompanyOwner { get; set; }
        public int SecuenciaEval { get; set; }
        public int Empleado { get; set; }
        public int EmpleadoEvaluador { get; set; }
        public string Cumplio { get; set; }
        public string Periodo { get; set; }
        public string Descripcion { get; set; }
    }
}
