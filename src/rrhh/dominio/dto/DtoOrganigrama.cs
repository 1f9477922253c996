/*
 * Carries org chart data as a flat set of properties with no behavior. Nothing is computed here,
 * so counts such as Vacantes and VacantesOcupados arrive exactly as the code that fills the object
 * sets them.
 */
using System;

namespace net.ralbezo.spring.rrhh.dominio.dto
{
    /// <summary>
    /// Org chart unit or position row.
    /// </summary>
    public class DtoOrganigrama
    {
        public int? CantidadUbicacion { get; set; }
        public string CategoriaFuncional { get; set; }
        public int? Codigo { get; set; }
        public string CodigoCap { get; set; }
        public string CodigoOrganigrama { get; set; }
        /// <summary>
        /// Has the same int? type as Codigo and stays null when nothing sets it.
        /// </summary>
        public int? CodigoPadre { get; set; }
        public string CompaniaSocio { get; set; }
        public string Descripcion { get; set; }
        public string Estado { get; set; }
        public string GradoSalarial { get; set; }
        public string Orden { get; set; }
        public int? Peso { get; set; }
        public int? TiempoReclutar { get; set; }
        public int? UnidadOrganigrama { get; set; }
        public string UnidadOrganigramaDescripcion { get; set; }
        public string UsaCodigoCap { get; set; }
        public int? Vacantes { get; set; }
        public int? VacantesOcupados { get; set; }
    }
}
