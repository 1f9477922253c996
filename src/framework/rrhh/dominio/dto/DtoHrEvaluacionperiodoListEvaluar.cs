/*
 * Flat data carrier for one row of a list whose columns are named for an employee, a period, an
 * evaluator and several score categories, along with flags and column switches. It only stores
 * values and has no logic of its own. Under #nullable disable the question marks on some string
 * properties carry no compile-time checks, so every string member may still hold null. The scores
 * are decimal? and stay null when unset, but Empleado and EmpleadoEvaluador are plain ints and
 * therefore read as 0 until assigned.
 */
using System;

namespace net.ralbezo.spring.framework.rrhh.dominio.dto
{
#nullable disable

    public class DtoHrEvaluacionperiodoListEvaluar
    {
        /// <summary>
        /// Non-nullable int, so an unset employee reads as 0 and cannot be told apart from an
        /// actual 0.
        /// </summary>
        public int Empleado { get; set; }
        public string Nombrecompleto { get; set; }
        public decimal? secuenciaeval { get; set; }
        public string Periodo { get; set; }
        /// <summary>
        /// Each score category is decimal?, so a missing score stays null instead of turning into
        /// 0.
        /// </summary>
        public decimal? Compentencias { get; set; }
        public decimal? Incidentes { get; set; }
        public decimal? Conducta { get; set; }
        public decimal? Funciones { get; set; }
        public decimal? Objetivos { get; set; }
        public decimal? ObjetivosPeriodo { get; set; }
        public decimal? Objetivos_empleado { get; set; }
        public string Companyowner { get; set; }
        public DateTime? Fechaevaluacion { get; set; }
        public string? Estado { get; set; }
        public string? Centrocostos { get; set; }
        public string? NombreCentrocostos { get; set; }
        public string? Localname { get; set; }

        public string? Personaant { get; set; }
        public string? Evaluador { get; set; }
        public int EmpleadoEvaluador { get; set; }

        public string? NombreEstado { get; set; }
        public string? Tipo { get; set; }
        /// <summary>
        /// These flags are strings, not booleans; the class does not limit which values they may
        /// hold.
        /// </summary>
        public string? FlagRevision { get; set; }
        public string? FlagComite { get; set; }
        public string? FlagPresento { get; set; }
        public string? TipoEvaluador { get; set; }
        public string ComiteComentario { get; set; }

        public string Documento { get; set; }
        public string UnidadOperativa { get; set; }

        /// <summary>
        /// Each verColumna member is a string switch for one column, and nothing here limits which
        /// values it accepts or how it is read.
        /// </summary>
        public string verColumnaCompetencias { get; set; }
        public string verColumnaFunciones { get; set; }
        public string verColumnaObjPuesto { get; set; }
        public string verColumnaObjEmpleado { get; set; }
        public string verColumnaIncidentesCriticos { get; set; }
        public string verColumnaFortalezasDebilidades { get; set; }
        public string verColumnaNecesidadesCapacitacion { get; set; }
        public string verColumnaAccionesMejoras { get; set; }

    }
}
