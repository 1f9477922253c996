/*
 * One concept line of a pay slip: quantity, amount and balance, each in local form and as an
 * Extranjera twin, with the concept id, type and name. DtoBoletaEmpleado repeats this shape under
 * prefixes.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    /// <summary>
    /// One payroll concept line of a pay slip.
    /// </summary>
    public class DtoPlanillaEmpleadoConcepto
    {
        public decimal? cantidad { get; set; }
        public decimal? cantidadExtranjera { get; set; }
        public string conceptoId { get; set; }
        public string conceptoIdTipo { get; set; }
        public string conceptoNombre { get; set; }
        public decimal? monto { get; set; }
        public decimal? montoExtranjera { get; set; }
        public decimal? saldo { get; set; }
        public decimal? saldoExtranjera { get; set; }
    }
}
