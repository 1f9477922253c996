/*
 * Maps one row of HR_PUESTOEMPRESA, adding descriptive, template, organizational and audit columns
 * to the single Codigopuesto key inherited from HrPuestoempresaPk. No property declared here is
 * [Required], so validation of an instance can only fail on a string longer than its [MaxLength]
 * or on the inherited key. The class has no behavior of its own, and values pass in and out only
 * through the property getters and setters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    [Table("HR_PUESTOEMPRESA")]
    public class HrPuestoempresa : HrPuestoempresaPk
    {
        


        /// <summary>
        /// Each [MaxLength] sets both the validation limit and the declared column width. For
        /// example, a four-character Gradosalario fails validation because the limit is 3.
        /// </summary>
        [Display(Name = "GradoSalario")]
        [MaxLength(3)]
        [Column("GRADOSALARIO")]
        public string Gradosalario { get; set; }
        /// <summary>
        /// This property is named plantillaTecnico in lower camel case, unlike the properties
        /// around it. [Column] still maps it to PLANTILLATECNICO, but code must refer to it by this
        /// exact name.
        /// </summary>
        [Display(Name = "plantillaTecnico")]
        [MaxLength(5)]
        [Column("PLANTILLATECNICO")]
        public string plantillaTecnico { get; set; }
        /// <summary>
        /// Descripcion allows 500 characters while Descripcioningles allows only 60, so text copied
        /// from one to the other can exceed the second limit.
        /// </summary>
        [Display(Name = "Descripcion")]
        [MaxLength(500)]
        [Column("DESCRIPCION")]
        public string Descripcion { get; set; }
        [Display(Name = "DescripcionIngles")]
        [MaxLength(60)]
        [Column("DESCRIPCIONINGLES")]
        public string Descripcioningles { get; set; }
        /// <summary>
        /// Comentarios is the widest string in the class, at 1000 characters.
        /// </summary>
        [Display(Name = "Comentarios")]
        [MaxLength(1000)]
        [Column("COMENTARIOS")]
        public string Comentarios { get; set; }
        [Display(Name = "UnidadNegocio")]
        [MaxLength(4)]
        [Column("UNIDADNEGOCIO")]
        public string Unidadnegocio { get; set; }
        [Display(Name = "UnidadReplicacion")]
        [MaxLength(4)]
        [Column("UNIDADREPLICACION")]
        public string Unidadreplicacion { get; set; }
        [Display(Name = "TipoPuesto")]
        [Column("TIPOPUESTO")]
        public int? Tipopuesto { get; set; }
        [Display(Name = "CategoriaFuncional")]
        [MaxLength(4)]
        [Column("CATEGORIAFUNCIONAL")]
        public string Categoriafuncional { get; set; }
        /// <summary>
        /// Puestosuperior, Gerenciasuperior and Cargoreemplazo are plain int? values, the same type
        /// as Codigopuesto. The class gives them no navigation property and no foreign-key
        /// attribute.
        /// </summary>
        [Display(Name = "PuestoSuperior")]
        [Column("PUESTOSUPERIOR")]
        public int? Puestosuperior { get; set; }
        [Display(Name = "PlantillaEvaluacion")]
        [MaxLength(5)]
        [Column("PLANTILLAEVALUACION")]
        public string Plantillaevaluacion { get; set; }
        [Display(Name = "PlantillaDocumento")]
        [Column("PLANTILLADOCUMENTO")]
        public int? Plantilladocumento { get; set; }
        [Display(Name = "CodAnterior")]
        [MaxLength(10)]
        [Column("CODANTERIOR")]
        public string Codanterior { get; set; }
        [Display(Name = "CodigoCAP")]
        [MaxLength(100)]
        [Column("CODIGOCAP")]
        public string Codigocap { get; set; }
        [Display(Name = "descripcioncap")]
        [MaxLength(60)]
        [Column("DESCRIPCIONCAP")]
        public string Descripcioncap { get; set; }
        /// <summary>
        /// Grupoocupacional is the only decimal? in the class; every other numeric column here is
        /// int?.
        /// </summary>
        [Display(Name = "GrupoOcupacional")]
        [Column("GRUPOOCUPACIONAL")]
        public decimal? Grupoocupacional { get; set; }
        [Display(Name = "PlantillaPotencial")]
        [MaxLength(5)]
        [Column("PLANTILLAPOTENCIAL")]
        public string Plantillapotencial { get; set; }
        [Display(Name = "codigoRTPS")]
        [MaxLength(6)]
        [Column("CODIGORTPS")]
        public string Codigortps { get; set; }
        [Display(Name = "PlantillaEntregas")]
        [MaxLength(3)]
        [Column("PLANTILLAENTREGAS")]
        public string Plantillaentregas { get; set; }
        [Display(Name = "LineaCarrera")]
        [MaxLength(10)]
        [Column("LINEACARRERA")]
        public string Lineacarrera { get; set; }
        [Display(Name = "PlantillaCompetencias")]
        [MaxLength(5)]
        [Column("PLANTILLACOMPETENCIAS")]
        public string Plantillacompetencias { get; set; }
        /// <summary>
        /// Edaddesde and Edadhasta are separate nullable values and no range check links them. A
        /// lower bound above the upper bound, such as 50 and 30, still passes validation.
        /// </summary>
        [Display(Name = "EdadDesde")]
        [Column("EDADDESDE")]
        public int? Edaddesde { get; set; }
        [Display(Name = "EdadHasta")]
        [Column("EDADHASTA")]
        public int? Edadhasta { get; set; }
        [Display(Name = "Sexo")]
        [MaxLength(1)]
        [Column("SEXO")]
        public string Sexo { get; set; }
        [Display(Name = "OtrosDatos")]
        [MaxLength(500)]
        [Column("OTROSDATOS")]
        public string Otrosdatos { get; set; }
        [Display(Name = "Observaciones")]
        [MaxLength(500)]
        [Column("OBSERVACIONES")]
        public string Observaciones { get; set; }
        [Display(Name = "GerenciaSuperior")]
        [Column("GERENCIASUPERIOR")]
        public int? Gerenciasuperior { get; set; }
        [Display(Name = "Estado")]
        [MaxLength(1)]
        [Column("ESTADO")]
        public string Estado { get; set; }
        /// <summary>
        /// Display names such as "oficina" keep the casing given here, and that exact text appears
        /// in labels and in the default [MaxLength] validation message.
        /// </summary>
        [Display(Name = "oficina")]
        [MaxLength(4)]
        [Column("OFICINA")]
        public string Oficina { get; set; }
        [Display(Name = "Division")]
        [MaxLength(4)]
        [Column("DIVISION")]
        public string Division { get; set; }
        [Display(Name = "DepartamentoOperacional")]
        [MaxLength(10)]
        [Column("DEPARTAMENTOOPERACIONAL")]
        public string Departamentooperacional { get; set; }
        [Display(Name = "CargoReemplazo")]
        [Column("CARGOREEMPLAZO")]
        public int? Cargoreemplazo { get; set; }
        [Display(Name = "TiempoReclutar")]
        [Column("TIEMPORECLUTAR")]
        public int? Tiemporeclutar { get; set; }
        [Display(Name = "Peso")]
        [Column("PESO")]
        public int? Peso { get; set; }
        [Display(Name = "PuestoAPublicar")]
        [MaxLength(100)]
        [Column("PUESTOAPUBLICAR")]
        public string Puestoapublicar { get; set; }

        [Display(Name = "FlagDiscapacidad")]
        [MaxLength(1)]
        [Column("FLAGDISCAPACIDAD")]
        public string Flagdiscapacidad { get; set; }

        /// <summary>
        /// Ultimousuario and Ultimafechamodif are only settable columns; nothing in this class
        /// fills them.
        /// </summary>
        [Display(Name = "ULTIMOUSUARIO")]
        [MaxLength(20)]
        [Column("ULTIMOUSUARIO")]
        public string Ultimousuario { get; set; }
        [Display(Name = "ULTIMAFECHAMODIF")]
        [Column("ULTIMAFECHAMODIF")]
        public DateTime? Ultimafechamodif { get; set; }

        // Constructor 

        public HrPuestoempresa()
        {
        }




    }
}
