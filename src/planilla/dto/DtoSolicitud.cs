/*
 * Holds data only. accion is a plain string, so nothing here limits it to the one-letter codes of
 * ConstanteAprobacion, and every numeric field is nullable, so a missing value comes through as
 * null.
 */
using System;

namespace net.ralbezo.spring.planilla.dto
{
    /// <summary>
    /// Approval request action or pay-slip observation.
    /// </summary>
    public class DtoSolicitud
    {
        public string Concepto { get; set; }
        public string EstadoNombre { get; set; }
        public int? NivelAprobar { get; set; }
        public string ObservacionAccion { get; set; }
        public string Observaciones { get; set; }
        public int? ProcesoNro { get; set; }
        public int? SolicitanteId { get; set; }
        public string SolicitanteNombre { get; set; }
        public string accion { get; set; }
    }
}
