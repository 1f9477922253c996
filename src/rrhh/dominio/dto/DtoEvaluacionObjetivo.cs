/*
 * Holds one objective line of an evaluation: description, weight, rating, result, target and unit.
 * It is keyed by sequence, company, evaluation sequence, employee and evaluator, and carries total
 * fields alongside each row.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionObjetivo : DtoEvaluacionComun
    {
        public string Descripcion { get; set; }
        public string Comentarios { get; set; }
        public decimal? Peso { get; set; }
        public decimal? Calificacion { get; set; }
        public decimal? Resultado { get; set; }
        public int Secuencia { get; set; }
        public string CompanyOwner { get; set; }
        public int SecuenciaEval { get; set; }
        public int Empleado { get; set; }
        public int EmpleadoEvaluador { get; set; }
        public string Evaluacion { get; set; }
        public decimal? Meta { get; set; }
        public decimal? Objetivo { get; set; }
        public string UnidadMedida { get; set; }
        public string UnidadMedidaDes { get; set; }

        /// <summary>
        /// The totals are plain properties set by the caller; nothing here derives them from Peso,
        /// Resultado or Calificacion.
        /// </summary>
        public decimal? TotalPeso { get; set; }
        public decimal? TotalResultado { get; set; }
        public decimal? TotalCalificacion { get; set; }


    }
    

}
