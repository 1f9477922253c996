/*
 * Plain data holder for an employee's basic record, with no logic or validation. For each coded
 * attribute (position, cost center, company, department, branch, payroll type, business unit) it
 * keeps the code and its name side by side.
 */
using System;

namespace net.ralbezo.spring.core.dominio.dto
{
    /// <summary>
    /// Basic employee data.
    /// </summary>
    public class DtoEmpleadoBasico
    {
        public string CargoId { get; set; }
        public string CargoNombre { get; set; }
        public string CentroCostosId { get; set; }
        public string CentroCostosNombre { get; set; }
        public string CodigoUsuario { get; set; }
        public string CompaniaId { get; set; }
        public string CompaniaNombre { get; set; }
        public string DeptoOrganizacionId { get; set; }
        public string DeptoOrganizacionNombre { get; set; }
        public string Documento { get; set; }
        public string EstadoEmpleado { get; set; }
        public string EstadoEmpleadoNombre { get; set; }
        /// <summary>
        /// The four dates are nullable; passed to UFechaHora.convertirFechaCadena, a null one gives
        /// null rather than a formatted string.
        /// </summary>
        public DateTime? FechaFinContrato { get; set; }
        public DateTime? FechaIngreso { get; set; }
        public DateTime? FechaInicioContrato { get; set; }
        public DateTime? FechaNacimiento { get; set; }
        public int? PersonaId { get; set; }
        public string PersonaNombre { get; set; }
        public string Personaant { get; set; }
        public int? PuestoEmpresaCodigo { get; set; }
        public string PuestoEmpresaNombre { get; set; }
        public string Sexo { get; set; }
        public string SucursalId { get; set; }
        public string SucursalNombre { get; set; }
        public string TipoContratoNombre { get; set; }
        public int? TipoHorario { get; set; }
        public string TipoPlanillaId { get; set; }
        public string TipoPlanillaNombre { get; set; }
        public string UnidadNegocioAsignadaId { get; set; }
        public string UnidadNegocioAsignadaNombre { get; set; }
        public string UnidadOperativaNombre { get; set; }
        /// <summary>
        /// Held as text, not as a bool; UBoolean.validarFlag would take only a trimmed "S", in any
        /// case, as true.
        /// </summary>
        public string esAdministradorWeb { get; set; }
        public string nombreJefeDirecto { get; set; }
        public int? organigramaCodigo { get; set; }
        public string organigramaDescripcion { get; set; }
        /// <summary>
        /// Nullable, so an unknown salary stays null; UDecimal.obtenerMonto2Decimales turns null
        /// into an empty string, and obtenerMonto2DecimalesDef0 turns it into "0.00".
        /// </summary>
        public decimal? sueldoActual { get; set; }
    }
}
