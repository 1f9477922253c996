/*
 * Describes one behaviour item under an evaluation factor: grouping, text, order, state and a
 * decimal rating. It has its own list of DtoTabla rating ranges, which stays null until assigned.
 */
using System.Collections.Generic;
using net.ralbezo.spring.core.dominio.dto;

namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoFactoresEvaluacionConducta
    {

        public string Companyowner { get; set; }
        public int? Factor { get; set; }
        public int? Conducta { get; set; }
        public string GrupoConducta { get; set; }
        public string Descripcion { get; set; }
        public string Explicacion { get; set; }
        public int? Orden { get; set; }
        public string UnidadNegocio { get; set; }
        public string Estado { get; set; }
        public decimal? Calificacion { get; set; }
        public List<DtoTabla> listaRangoCalificacion { get; set; }
    }

}
