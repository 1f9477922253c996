/*
 * Flattens many kinds of job-position data into one class. It covers identity and organisation
 * names, academic and profession requirements, languages, computing skills, experience, working
 * conditions and risks, and subordinate positions. It also covers courses, the positions before
 * and after this one, contacts, and salary classification. No field is required and nothing links
 * the groups, so the fields of any group that is not set stay null.
 */
using System;

namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoPuestoEmpresa
    {
        public string Descripcion { get; set; }
        public string DivisionNombre { get; set; }
        public string DepartamentoOperacionalNombre { get; set; }
        public string OficinaNombre { get; set; }
        /// <summary>
        /// Position keys are int?, so a missing code is null, unlike anios below.
        /// </summary>
        public int? codigoPuesto { get; set; }
        public int? secuencia { get; set; }

        public string estado { get; set; }

        public string nivelAcademico { get; set; }
        public string area { get; set; }

        public string areaDescripcion { get; set; }

        public string profesion { get; set; }

        public string gradoDescripcion { get; set; }

        public string profesionDescripcion { get; set; }

        /// <summary>
        /// Each language level code comes with a matching description field, for reading, speaking,
        /// writing and overall level.
        /// </summary>
        public string idioma { get; set; }

        public string nivelLectura { get; set; }

        public string nivelOral { get; set; }

        public string nivelEscritura { get; set; }

        public string nivelGeneral { get; set; }

        public string idiomaDescripcion { get; set; }

        public string lecturaDescripcion { get; set; }

        public string oralDescripcion { get; set; }

        public string escrituraDescripcion { get; set; }

        public string generalDescripcion { get; set; }

        public string informatica { get; set; }

        public string requisito { get; set; }

        public string nivelInformatica { get; set; }

        public string nivelDescripcion { get; set; }

        public string informaticaDescripcion { get; set; }

        public string tipoExperiencia { get; set; }

        public string areaExperiencia { get; set; }

        public string flagNecesario { get; set; }

        /// <summary>
        /// Experience length is held in months as int?, next to a string flag for whether it is
        /// needed and another for staff management.
        /// </summary>
        public int? meses { get; set; }

        public string flagManejoDePersonal { get; set; }

        public string experienciaDescripcion { get; set; }

        public int? porcentaje { get; set; }

        public string tipoCondicion { get; set; }

        public string condicionDescripcion { get; set; }

        public string tipoRiesgo { get; set; }

        public string riesgo { get; set; }

        public string riesgoDescripcion { get; set; }

        public int? puestoSubordinado { get; set; }


        public int? cantidad { get; set; }

        public string puestoNombre { get; set; }

        /// <summary>
        /// Course data includes dates, days, totalHoras as a decimal? and vigencia as a decimal?;
        /// nothing here checks that fechaFin follows fechaInicio.
        /// </summary>
        public int? curso { get; set; }

        public string tipoCurso { get; set; }


        public string centroEstudios { get; set; }

        public DateTime? fechaInicio { get; set; }

        public DateTime? fechaFin { get; set; }

        public string auspicio { get; set; }

        public int? dias { get; set; }

        public string observaciones { get; set; }

        public decimal? totalHoras { get; set; }

        public string cursoPuestoDescripcion { get; set; }

        public decimal? vigencia { get; set; }

        public string cursoDescripcion { get; set; }

        public int? tiempoMinimo { get; set; }

        public string puestoDescripcion { get; set; }

        public int? codigoPuestoLinea { get; set; }

        public string puestoEmpresaDescripcion { get; set; }

        /// <summary>
        /// Codes of the preceding and following positions, each with its own description field
        /// under the names given.
        /// </summary>
        public int? precedente { get; set; }

        public int? subsecuente { get; set; }

        public string precedentreDescripcion { get; set; }

        public string subsecuenteDescripcion { get; set; }

        public int? puestoReporta { get; set; }

        public string tipoRelacion { get; set; }

        public string enteRelacionado { get; set; }
 
        public string motivoContacto { get; set; }

        /// <summary>
        /// anios is the only non-nullable value-type field in the class, so it reads 0 when unset
        /// rather than null.
        /// </summary>
        public int anios { get; set; }

        /// <summary>
        /// Functional category, salary grade and company are held as plain strings.
        /// </summary>
        public string CategoriaFuncional { get; set; }
        public string GradoSalarial { get; set; }
        public string Compania { get; set; }

        public string Tipo { get; set; }

        public int? CantidadPuestos { get; set; }
    }

}
