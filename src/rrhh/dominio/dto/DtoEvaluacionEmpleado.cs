/*
 * Gathers the header of an employee evaluation in one flat object with no base class: evaluation
 * and company data, the evaluated employee, the evaluator, section results and point totals. It
 * holds no logic, and every value is set by whoever fills it. Dates and scores are nullable, so a
 * missing value stays distinct from zero. EvaluadoId, evaluadorId and SecuenciaEval are plain
 * ints, so they default to 0.
 */
using System;

namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionEmpleado
    {
        public string EvaluacionCompaniaNombre { get; set; }
        public string EvaluacionCompania { get; set; }
        public string EvaluacionNombre { get; set; }
        public DateTime? EvaluacionFechaInicio { get; set; }
        public DateTime? EvaluacionFechaFin { get; set; }
        public DateTime? FechaAccionesMejora { get; set; }

        public int EvaluadoId { get; set; }
        public string EvaluadoNombre { get; set; }
        public string EvaluadoPuestoNombre { get; set; }
        public string EvaluadoComentario { get; set; }

        public string EvaluadoCentroCostosNombre { get; set; }
        /// <summary>
        /// Results use float?, while the point totals below use decimal? and TotalPuntos uses
        /// double?, so summing across them needs explicit conversions.
        /// </summary>
        public float? ResultadoIncidentes { get; set; }
        public float? ResultadoCompetencias { get; set; }
        public float? ResultadoFunciones { get; set; }


        public float? ResultadoObjetivosPuesto { get; set; }
        public float? ResultadoObjetivosEmpleado { get; set; }
        public float? ResultadoMetas { get; set; }

        public string Periodo { get; set; }
        public DateTime? FechaEvaluacion { get; set; }
        public string EstadoId { get; set; }
        public string EstadoNombre { get; set; }



        public string TipoEvaluadorNombre { get; set; }
        public string TipoEvaluador { get; set; }

        /// <summary>
        /// These evaluator fields start with a lowercase letter, unlike the evaluated-employee
        /// fields above, and code that refers to them must keep that casing.
        /// </summary>
        public string evaluadorCompania { get; set; }
        public int evaluadorId { get; set; }
        public string evaluadorNombre { get; set; }
        public string evaluadorPuestoNombre { get; set; }
        public string evaluadorComentario { get; set; }
        public int SecuenciaEval { get; set; }


        public float? TotalCalificacionTecnica { get; set; }
        public float? TotalCalificacionComportamiento { get; set; }
        public float? TotalcalificacionIncidentes { get; set; }
        public double? TotalPuntos { get; set; }

        public decimal? TotalPuntosIncidente { get; set; }
        public decimal? TotalPuntosComportamiento { get; set; }
        public decimal? TotalPuntosFuncion { get; set; }

        public decimal? TotalPuntosMetas { get; set; }
        public decimal? TotalPuntosObjEmpleado { get; set; }
        
    }


}
