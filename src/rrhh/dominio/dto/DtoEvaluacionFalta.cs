/*
 * Describes one incident entry of an evaluation: its type, date, document, description, weight,
 * and a date range with suspension days, on top of the inherited flags.
 */
using System;

namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionFalta : DtoEvaluacionComun
    {
        public string Tipo { get; set; }
        public DateTime? Fecha { get; set; }
        public string Documento { get; set; }
        public string Descripcion { get; set; }
        public string TipoIncidenteId { get; set; }
        public string TipoIncidenteNombre { get; set; }
        public decimal? Peso { get; set; }
        public DateTime? FechaInicio { get; set; }
        public DateTime? FechaFin { get; set; }

        public decimal? Diassuspencion { get; set; }
    }
}
