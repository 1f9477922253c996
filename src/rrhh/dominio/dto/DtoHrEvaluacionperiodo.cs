/*
 * Carries one evaluation period row as plain data. It holds identity by company and sequence,
 * descriptive text, and several paired date ranges: overall, planned, real and evaluation. It also
 * holds state, many string flags that select which evaluation parts apply, audit fields and
 * calibration settings. It has no logic, so nothing here checks that an end date follows its start
 * or that a flag holds a particular value. Most names are lowercase, and one sequence appears
 * twice under names that differ only in case.
 */
using System;

namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoHrEvaluacionperiodo
    {

        public string Comentarios {get;set;}
        public string companyowner {get;set;}
        /// <summary>
        /// secuenciaeval is a decimal?, not an int as SecuenciaEval is in DtoEvaluacionEmpleado.
        /// Copying between the two needs an explicit cast, and a null must be handled before it.
        /// </summary>
        public decimal? secuenciaeval {get;set;}
        public decimal? Valorinicial {get;set;}        
        public decimal? Valor {get;set;}      
        public int? color {get;set;}             
        public int? CodigoPuesto {get;set;}
        public int? Tipo {get;set;}
        public int? SecuenciaTipo {get;set;}
        public string periodo {get;set;}     
        public string descripcion {get;set;}    
        public DateTime? fechainicio {get;set;}        
        public DateTime? fechafin {get;set;}     
        public string estado {get;set;}           
        public string flagevaluacionintegral {get;set;}        
        public string flagdesempeno {get;set;}        
        public string flagmetas {get;set;}        
        public string flagnecesidadcapacita {get;set;}        
        public string flagrevisionmetas {get;set;}        
        public string flagpotencial {get;set;}        
        public string flagrevisionpotencial {get;set;}        
        /// <summary>
        /// The JsonIgnore attribute keeps this int? out of System.Text.Json output and input, so
        /// over JSON only the decimal? SecuenciaEvalant carries that value.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public int? secuenciaevalant {get;set;}        
        public string flagconceptual {get;set;}        
        public string flagincidentescriticos {get;set;}        
        public string flagdesempenio {get;set;}        
        public string flagfunciones {get;set;}        
        public string tipoevaluacion {get;set;}        
        public string  flagdesempeno2 {get;set;}        
        public string claseperiodo {get;set;}        
        public string tipoeval {get;set;}        
        public string plantillaeval {get;set;}        
        public string flagdespersonal {get;set;}        
        public string flagmedicion {get;set;}        
        public string flagnecesidadcapacita2 {get;set;}        
        public string estadoproceso {get;set;}        
        public DateTime? fechaplaninicio {get;set;}        
        public DateTime? fechaplanfin {get;set;}        
        public DateTime? fecharealinicio {get;set;}        
        public DateTime? fecharealfin {get;set;}        
        public string tipocodigo {get;set;}        
        public string plantillaevaluacion {get;set;}        
        public string flagdecampo {get;set;}        
        public string flagrevision {get;set;}        
        public DateTime? fechaevalinicio {get;set;}        
        public DateTime? fechaevalfin {get;set;}        
        public string estadonombre {get;set;}        
        public string companyNombre {get;set;}
        /// <summary>
        /// Audit pair of a user name and a timestamp; this class sets neither of them
        /// automatically.
        /// </summary>
        public string ultimousuario { get; set; }

        public DateTime? ultimafechamodif { get; set; }

        public decimal? SecuenciaEvalant { get; set; }
        public string Seleccionado { get; set; }

        /// <summary>
        /// DiasCalibracion and FechaFinCalibracion are independent fields; nothing here derives one
        /// from the other.
        /// </summary>
        public int? DiasCalibracion { get; set; }

        public DateTime? FechaFinCalibracion { get; set; }


    }


}
