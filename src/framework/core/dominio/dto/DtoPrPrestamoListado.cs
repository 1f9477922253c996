/*
 * Plain row of a loan listing: loan number, type and state each with its display name, request and
 * approval dates, currency and amounts. saldoDeuda is its own field; the class does not derive it
 * from montoPrestamo and montoPagado.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    /// <summary>
    /// Loan list row.
    /// </summary>
    public class DtoPrPrestamoListado
    {
        public string companiasocio { get; set; }
        public int? nroprestamo { get; set; }
        public string tipoprestamo { get; set; }
        public string tipoprestamoNombre { get; set; }
        public DateTime? fechaSolicitud { get; set; }
        public DateTime? fechaAprobacion { get; set; }
        public string monedaPago { get; set; }
        public string monedaSigla { get; set; }
        public decimal? montoPrestamo { get; set; }
        public decimal? montoPagado { get; set; }
        public decimal? saldoDeuda { get; set; }
        public string estado { get; set; }
        public string estadoNombre { get; set; }
        public int? solicitanteId { get; set; }
        public string solicitanteNombre { get; set; }
    }
}
