/*
 * Gathers one evaluation's header, its per-section lists and the acting user into a single object,
 * along with two boolean flags.
 */
using System.Collections.Generic;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacion
    {
        public DtoEvaluacionEmpleado Cabecera { get; set; }
        /// <summary>
        /// ivSalvar and grabarCompromiso are bool, so each reads false until it is set.
        /// </summary>
        public bool ivSalvar { get; set; }
        /// <summary>
        /// No list has an initializer, so each is null until assigned and callers must check for
        /// null before iterating. ListaCompetencias and ListaCompetenciasTecnicas share the same
        /// element type.
        /// </summary>
        public List<DtoEvaluacionCompetencia> ListaCompetencias { get; set; }
        public List<DtoEvaluacionCompetencia> ListaCompetenciasTecnicas { get; set; }
        public List<DtoEvaluacionFuncion> ListaFunciones { get; set; }
        public List<DtoEvaluacionMeta> ListaMetas { get; set; }
        public List<DtoEvaluacionObjetivo> ListaObjetivos { get; set; }
        public List<DtoEvaluacionDesempeno> ListaDesempeno { get; set; }
        public List<DtoEvaluacionCapacitacion> ListaCapacitaciones { get; set; }
        public List<DtoEvaluacionAccion> ListaAcciones { get; set; }
        public List<DtoEvaluacionFalta> ListaFaltas { get; set; }
        public List<DtoEvaluacionRevision> ListaRevisiones { get; set; }
        public List<DtoEvaluacionMerito> ListaMeritos { get; set; }
        public bool grabarCompromiso { get; set; }

        public UsuarioActual UsuarioActual { get; set; }
    }
}
