/*
 * Extends DtoEvaluacionComun with training fields. Prioridad and Curso are nullable, while
 * Secuencia is a plain int that defaults to 0.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionCapacitacion : DtoEvaluacionComun
    {
        public string Necesidad { get; set; }
        public string Capacitacion { get; set; }
        public string Objetivo { get; set; }
        public string CursoDescripcion { get; set; }
        public int? Prioridad { get; set; }
        public int Secuencia { get; set; }
        public int? Curso { get; set; }
    }
}
