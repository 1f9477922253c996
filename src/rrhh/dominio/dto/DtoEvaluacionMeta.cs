/*
 * Holds one goal line of an evaluation: description, period, target, unit, deadline, weight
 * factor, rating, result and achieved value, together with its keys and the inherited flags.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionMeta : DtoEvaluacionComun
    {
        public string Descripcion { get; set; }
        public string Periodo { get; set; }
        public string Comentarios { get; set; }
        public decimal? Calificacion { get; set; }
        public decimal? Resultado { get; set; }

        public int Secuencia { get; set; }
        public string CompanyOwner { get; set; }
        /// <summary>
        /// Unlike the matching keys in DtoEvaluacionObjetivo and DtoEvaluacionFuncion, these keys
        /// are nullable, so a missing key arrives as null rather than 0.
        /// </summary>
        public int? SecuenciaEval { get; set; }
        public int? Empleado { get; set; }
        public int? EmpleadoEvaluador { get; set; }
        public int? SecuenciaEvalPos { get; set; }
        public decimal? Alcanzado { get; set; }
        public int? FactorSecuencia { get; set; }
        public decimal? FactorParticipacion { get; set; }
        public string UnidadMedida { get; set; }
        public decimal? Meta { get; set; }
        public string Plazo { get; set; }
        public string UnidadMedidaDesc { get; set; }

        public decimal? TotalPeso { get; set; }
        public decimal? TotalResultado { get; set; }

    }


}
