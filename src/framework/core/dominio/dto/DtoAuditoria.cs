/*
 * Plain data row with no logic: names of company, process, function, payroll and employee, and the
 * period as text. Nullable dates cover the event and a vacation range, and can stay null on rows
 * without one.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    /// <summary>
    /// Audit or vacation audit list row.
    /// </summary>
    public class DtoAuditoria
    {
        public string CompaniaSocioNombre { get; set; }
        public string ProcesoNombre { get; set; }
        public string FuncionalidadNombre { get; set; }
        public string Periodo { get; set; }
        public string planillaNombre { get; set; }
        public string EmpleadoNombre { get; set; }
        public DateTime? fecha { get; set; }
        public DateTime? FechaVacInicio { get; set; }
        public DateTime? FechaVacFin { get; set; }
        public string Adelvacaciones { get; set; }
    }
}
