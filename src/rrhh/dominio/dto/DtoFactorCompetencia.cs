/*
 * Pairs an evaluation factor with its list of rating ranges held as DtoTabla rows; the list starts
 * as null.
 */
using net.ralbezo.spring.core.dominio.dto;
using System.Collections.Generic;

namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoFactorCompetencia
    {
        public HrFactoresevaluacion hrFactoresevaluacion { get; set; }
        public List<DtoTabla> listaRangoCalificacion { get; set; }
    }


}
