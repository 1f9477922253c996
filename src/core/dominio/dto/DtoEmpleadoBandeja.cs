/*
 * Plain data row for the birthday and anniversary lists, with no logic. Each date comes both as a
 * nullable DateTime and as text fields ready for display, and Dia and PersonaId are nullable so a
 * row can leave them unset.
 */
using System;

namespace net.ralbezo.spring.core.dominio.dto
{
    /// <summary>
    /// Birthday/anniversary list row.
    /// </summary>
    public class DtoEmpleadoBandeja
    {
        public string Anexo { get; set; }
        public string CentroCostosId { get; set; }
        public string CentroCostosNombre { get; set; }
        public string CorreoInterno { get; set; }
        public int? Dia { get; set; }
        public DateTime? FechaIngreso { get; set; }
        public string FechaIngresoDescripcion { get; set; }
        public DateTime? FechaNacimiento { get; set; }
        public string FechaNacimientoDescripcion { get; set; }
        public string FechaNacimientoDiaMes { get; set; }
        public string Mes { get; set; }
        public int? PersonaId { get; set; }
        public string PersonaNombre { get; set; }
        public string PersonaNroDocumento { get; set; }
    }
}
