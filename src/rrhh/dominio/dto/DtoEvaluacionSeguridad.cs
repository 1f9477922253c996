/*
 * Carries, as strings, a view setting and an enable setting for each of ten evaluation sections,
 * from competencies through reviews. It does not inherit the change flags of DtoEvaluacionComun.
 * No value is checked here, so callers decide what the strings mean, and an unset one is null.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionSeguridad
    {
        public string CompetenciaVer { get; set; }
        public string CompetenciaHabilitar { get; set; }

        /// <summary>
        /// Technical competencies get their own pair, separate from the general competency pair
        /// above.
        /// </summary>
        public string CompetenciaTecnicaVer { get; set; }
        public string CompetenciaTecnicaHabilitar { get; set; }

        public string FuncionVer { get; set; }
        public string FuncionHabilitar { get; set; }

        public string MetaVer { get; set; }
        public string MetaHabilitar { get; set; }

        public string ObjetivoVer { get; set; }
        public string ObjetivoHabilitar { get; set; }

        public string DesempenoVer { get; set; }
        public string DesempenoHabilitar { get; set; }

        public string CapacitacionVer { get; set; }
        public string CapacitacionHabilitar { get; set; }

        public string AccionVer { get; set; }
        public string AccionHabilitar { get; set; }

        public string FaltaVer { get; set; }
        public string FaltaHabilitar { get; set; }

        public string RevisionVer { get; set; }
        public string RevisionHabilitar { get; set; }
    }
}
