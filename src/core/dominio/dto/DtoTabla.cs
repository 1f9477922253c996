/*
 * General code/name row that lists of different shapes can fill: a text Codigo beside a nullable
 * integer Id, Label beside Value, and nullable numbers for factor, percentage and values. Every
 * field is settable and nothing is derived.
 */
using System;

namespace net.ralbezo.spring.core.dominio.dto
{
    /// <summary>
    /// Generic code/name row.
    /// </summary>
    public class DtoTabla
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public string Explicacion { get; set; }
        public int? Factor { get; set; }
        public string FlagCalificacion { get; set; }
        public int? Id { get; set; }
        public string Label { get; set; }
        public string Nombre { get; set; }
        public decimal? Porcentaje { get; set; }
        public string Tipo { get; set; }
        public int? Value { get; set; }
        public decimal? valorNumerico { get; set; }
        public decimal? valorReal { get; set; }
    }
}
