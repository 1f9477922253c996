/*
 * Carries one competency rating row of an evaluation. It adds factor, score-range and total fields
 * to the three flags inherited from DtoEvaluacionComun. Each row can hold a list of
 * DtoFactoresEvaluacionConducta, and each of those holds its own DtoTabla ranges, which gives a
 * three-level tree of plain data with no behaviour.
 */
using System.Collections.Generic;

namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoEvaluacionCompetencia : DtoEvaluacionComun
    {
        public string Comentario { get; set; }
        public string FlagCalificacion { get; set; }
        public string FlagEvaluacion { get; set; }
        public string TipoFactor { get; set; }
        public string ExplicacionFactor { get; set; }
        public string FactorDes { get; set; }
        /// <summary>
        /// Non-nullable ints such as Empleado, Secuencia and Secuenciaeval read 0 when never set,
        /// so 0 cannot be told apart from a missing value.
        /// </summary>
        public int Empleado { get; set; }
        public int Secuencia { get; set; }
        public string FactorDescripcion { get; set; }
        public string Companyowner { get; set; }
        public int Secuenciaeval { get; set; }
        public string FactorExplicacion { get; set; }
        /// <summary>
        /// Scores mix float?, decimal? and double? types, and C# has no implicit conversion between
        /// float and decimal, so combining Calificacion with ValorRequerido, for example, needs an
        /// explicit cast.
        /// </summary>
        public float? Calificacion { get; set; }
        public float? Factor { get; set; }
        public decimal? ValorRequerido { get; set; }
        public float? ValorMinimo { get; set; }
        public float? ValorMaximo { get; set; }
        public string DescripcionMinimo { get; set; }
        public string DescripcionMaximo { get; set; }
        public double? CfSuma { get; set; }
        public int? CfCuenta { get; set; }
        public string Tipo { get; set; }
        public string Plantilla { get; set; }
        public string FactorPonderacion { get; set; }
        public int EmpleadoEvaluador { get; set; }
        public float? FactorCompetencia { get; set; }
        public float? SecuenciaCompetencia { get; set; }
        public decimal? ValorCompentencia { get; set; }
        public decimal? ValorHastaCompentencia { get; set; }
        public int Ordenfactor { get; set; }
        public int OrdenPlantilla { get; set; }
        public int? TotalValores { get; set; }
        public float? TotalComportamiento { get; set; }

        /// <summary>
        /// This list is not initialised, so it is null until assigned and must be checked before
        /// iterating.
        /// </summary>
        public List<DtoFactoresEvaluacionConducta> listaValores { get; set; }

    }


}
