/*
 * Flat data row for building a pay slip: the employee, contract, pension fund and payment header
 * sits beside one line from each of four concept columns, ingr, desc, patr and rete. Each column
 * line repeats the shape of DtoPlanillaEmpleadoConcepto under a prefix, and amounts come in local
 * and Extranjera pairs, the same split as the totals. Nothing is computed here; every field is set
 * from outside.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    /// <summary>
    /// Pay slip header and one row of its income, deduction, employer and retention columns.
    /// </summary>
    public class DtoBoletaEmpleado
    {
        /// <summary>
        /// Not nullable: the parameterless constructor leaves it at 0, while the other constructor
        /// sets it.
        /// </summary>
        public int Fila { get; set; }
        /// <summary>
        /// Nullable decimal, unlike diasTrabajados and diasSubsidiados, which are whole numbers.
        /// </summary>
        public decimal? DiasNoTrabNoSub { get; set; }
        public string TipoPlanilla { get; set; }
        /// <summary>
        /// Totals in the foreign currency; the local totals are totalIngresos, totalEgresos,
        /// totalPatronales and totalNeto further down.
        /// </summary>
        public decimal? TotalEgresosExtranjera { get; set; }
        public decimal? TotalIngresosExtranjera { get; set; }
        public decimal? TotalNetoExtranjera { get; set; }
        public decimal? TotalPatronalesExtranjera { get; set; }
        public string afe { get; set; }
        public string apellidoMaterno { get; set; }
        public string apellidoPaterno { get; set; }
        public string banco { get; set; }
        public string centroCosto { get; set; }
        public string centroCostodescripcion { get; set; }
        public string codigoAfp { get; set; }
        public int? codigoCargo { get; set; }
        public string comentario { get; set; }
        public string compania { get; set; }
        public string cuenta { get; set; }
        public string departamento { get; set; }
        public string departamentoOperacional { get; set; }
        public string desbanco { get; set; }
        /// <summary>
        /// Deduction column line: cantidad, monto and saldo, each with its Extranjera pair, plus
        /// the concept id, its type and name. Only this column carries a concept type.
        /// </summary>
        public decimal? descCantidad { get; set; }
        public decimal? descCantidadExtranjera { get; set; }
        public string descConceptoId { get; set; }
        public string descConceptoIdTipo { get; set; }
        public string descConceptoNombre { get; set; }
        public decimal? descMonto { get; set; }
        public decimal? descMontoExtranjera { get; set; }
        public decimal? descSaldo { get; set; }
        public decimal? descSaldoExtranjera { get; set; }
        public int? diasSubsidiados { get; set; }
        public int? diasTrabajados { get; set; }
        public string direccion { get; set; }
        public string direccionadicional { get; set; }
        public string direccioncomun { get; set; }
        public string distrito { get; set; }
        public string documento { get; set; }
        public string documentoIdentidad { get; set; }
        public string documentofiscal { get; set; }
        public string dptoOrganizacion { get; set; }
        public int? empleado { get; set; }
        public decimal? epsempresa { get; set; }
        public decimal? essalud { get; set; }
        public string estadoEmpleado { get; set; }
        public DateTime? fechaCeseBoleta { get; set; }
        public DateTime? fechaIngresoBoleta { get; set; }
        public string flagConfianza { get; set; }
        public string gradoSalario { get; set; }
        public int? horasTrabajadas { get; set; }
        /// <summary>
        /// Income column line, with the same shape as the deduction one but without a concept type.
        /// </summary>
        public decimal? ingrCantidad { get; set; }
        public decimal? ingrCantidadExtranjera { get; set; }
        public string ingrConceptoId { get; set; }
        public string ingrConceptoNombre { get; set; }
        public decimal? ingrMonto { get; set; }
        public decimal? ingrMontoExtranjera { get; set; }
        public decimal? ingrSaldo { get; set; }
        public decimal? ingrSaldoExtranjera { get; set; }
        public string locaciondePago { get; set; }
        public string monedaNombre { get; set; }
        public string monedaPago { get; set; }
        public string nacionalidad { get; set; }
        public string nombreAfp { get; set; }
        public string nombreCompleto { get; set; }
        public string nombres { get; set; }
        public string numeroAfp { get; set; }
        /// <summary>
        /// Employer column line, with the same shape as the income one.
        /// </summary>
        public decimal? patrCantidad { get; set; }
        public decimal? patrCantidadExtranjera { get; set; }
        public string patrConceptoId { get; set; }
        public string patrConceptoNombre { get; set; }
        public decimal? patrMonto { get; set; }
        public decimal? patrMontoExtranjera { get; set; }
        public decimal? patrSaldo { get; set; }
        public decimal? patrSaldoExtranjera { get; set; }
        /// <summary>
        /// The period bounds are text, not dates, unlike fechaIngresoBoleta and fechaCeseBoleta.
        /// </summary>
        public string periodofin { get; set; }
        public string periodoinicio { get; set; }
        public string provincia { get; set; }
        public string puestoDescripcion { get; set; }
        public string registroPatronalPlanilla { get; set; }
        public string responsableFirma { get; set; }
        /// <summary>
        /// Retention column line, with the same shape as the income one.
        /// </summary>
        public decimal? reteCantidad { get; set; }
        public decimal? reteCantidadExtranjera { get; set; }
        public string reteConceptoId { get; set; }
        public string reteConceptoNombre { get; set; }
        public decimal? reteMonto { get; set; }
        public decimal? reteMontoExtranjera { get; set; }
        public decimal? reteSaldo { get; set; }
        public decimal? reteSaldoExtranjera { get; set; }
        public string sucursal { get; set; }
        /// <summary>
        /// Basic salary is kept in both dollars and local currency. tipoCambio below is a separate
        /// field, and no conversion happens here.
        /// </summary>
        public decimal? sueldoBasicoDolar { get; set; }
        public decimal? sueldoBasicoLocal { get; set; }
        public string tipoActividad { get; set; }
        public decimal? tipoCambio { get; set; }
        public string tipoContrato { get; set; }
        public string tipoContratoNombre { get; set; }
        public string tipoPlanillaNombre { get; set; }
        public string tipoTrabajador { get; set; }
        /// <summary>
        /// Local-currency totals, kept apart from the Extranjera totals above; the class does not
        /// add the column lines into them.
        /// </summary>
        public decimal? totalEgresos { get; set; }
        public decimal? totalIngresos { get; set; }
        public decimal? totalNeto { get; set; }
        public decimal? totalPatronales { get; set; }
        /// <summary>
        /// Nullable, so a slip without vacation leaves both ends unset.
        /// </summary>
        public DateTime? vacacionDesde { get; set; }
        public DateTime? vacacionHasta { get; set; }

        public DtoBoletaEmpleado()
        {
        }

        /// <summary>
        /// Sets only the row number; every other field keeps its default, which is null for
        /// references and nullables.
        /// </summary>
        public DtoBoletaEmpleado(int fila)
        {
            Fila = fila;
        }
    }
}
