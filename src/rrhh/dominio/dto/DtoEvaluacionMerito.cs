/*
 * Describes one merit or incident entry of an evaluation. It holds the type, document, weight,
 * dates, suspension period and days, and the owner, employee, evaluator and responsible person,
 * plus the inherited flags.
 */
using System;

namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionMerito : DtoEvaluacionComun
    {
        public string Tipo { get; set; }
        public string TipoIncidenteNombre { get; set; }       
        public DateTime? FechaDocumento { get; set; }
        public string Documento { get; set; }
        public string PeriodoSuspension { get; set; }
        public decimal? Peso { get; set; }
        public string Descripcion { get; set; }
        public string DescripcionFaltaMerito { get; set; }
        public DateTime? FechaInicio { get; set; }
        public DateTime? Fecha { get; set; }
        public DateTime? FechaFin { get; set; }
        /// <summary>
        /// DiasSuspension is a decimal? while PeriodoSuspension is a string; they are separate
        /// fields, and nothing here keeps them in step.
        /// </summary>
        public decimal? DiasSuspension { get; set; }
        public string CompanyOwner { get; set; }
        public int Secuencia { get; set; }
        public int Empleado { get; set; }
        public int EmpleadoEvaluador { get; set; }
        public int Responsable { get; set; }
        public string FlagSoloEnEvaluacion { get; set; }
        public string Clasificacion { get; set; }
        public decimal? SumaPeso { get; set; }
    }

}
