/*
 * Holds one job-function line of an evaluation: participation factor, rating, achieved value and
 * comments. It is keyed by sequence, owner company, evaluation sequence, employee and evaluator,
 * and TotalPesoFuncion carries a total alongside the row.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionFuncion : DtoEvaluacionComun
    {
        public string Funcion { get; set; }
        public decimal? Factorparticipacion { get; set; }
        public decimal? Calificacion { get; set; }
        public decimal? Alcanzado { get; set; }
        public string Comentarios { get; set; }
        public int Secuencia { get; set; }
        public string CompanyOwner { get; set; }
        public int SecuenciaEval { get; set; }
        public int Empleado { get; set; }
        public int EmpleadoEvaluador { get; set; }
        public decimal? TotalPesoFuncion { get; set; }
    }


}
