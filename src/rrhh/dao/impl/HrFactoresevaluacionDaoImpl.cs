/*
 * Reads evaluation factor data for an HR performance review. Each public method binds named
 * parameters and runs one named query through listarPorQuery. It then copies each reader row into
 * DTOs by column ordinal and calls dispose once the rows are read. All methods share the inherited
 * _reader field, so a query must be read to the end before the next query replaces that field;
 * obtenerFactoresCompetenciaValor depends on this when it runs one nested query per outer row.
 * Some methods post-process their rows: dsMetas and dsObjetivos put column totals on the first
 * element, and the two obtenerNombreCalificacion methods rebuild score bands in memory and pick
 * the band that holds a score.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.dao.impl;
using Microsoft.EntityFrameworkCore;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;
using System.Transactions;
using Microsoft.AspNetCore.Http;

namespace net.ralbezo.spring.rrhh.dao.impl
{
    /// <summary>
    /// Extends the generic DAO for HrFactoresevaluacion. Database access goes through the inherited
    /// listarPorQuery, contar, obtenerPorId and dispose and the _reader field, and no method here
    /// opens a connection or transaction itself.
    /// </summary>
    public class HrFactoresevaluacionDaoImpl : GenericoDaoImpl<HrFactoresevaluacion>
    {
        private IServiceProvider servicioProveedor;

        /// <summary>
        /// The string given to the base constructor matches the prefix of every query key used in
        /// this class.
        /// </summary>
        public HrFactoresevaluacionDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "hrfactoresevaluacion")
        {
            this.servicioProveedor = _servicioProveedor;
        }
        /// <summary>
        /// Lists behaviour rows for one company, with only par_compania bound. Each row becomes one
        /// DtoFactoresEvaluacionConducta. A NULL column leaves the matching property at its default
        /// instead of throwing, which is what the IsDBNull guard before every getter is for.
        /// </summary>
        public List<DtoFactoresEvaluacionConducta> dw_conductacalificacion(string compania)
        {
            List<DtoFactoresEvaluacionConducta> rpta = new List<DtoFactoresEvaluacionConducta>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("par_compania", ConstanteUtil.TipoDato.STRING, compania));
            // listarPorQuery assigns the shared _reader field, so this reader must be read through
            // before any other query in the class replaces it.
            _reader = this.listarPorQuery("hrfactoresevaluacion.dw_conductacalificacion", listaParams);
            while (_reader.Read())
            {
                DtoFactoresEvaluacionConducta obj = new DtoFactoresEvaluacionConducta();
                if (!_reader.IsDBNull(0))
                {
                    obj.Companyowner = _reader.GetString(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    obj.Factor = _reader.GetInt32(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    obj.Conducta = _reader.GetInt32(2);
                }
                // Ordinal 3 is not read, and Descripcion comes from ordinal 4, so the query's
                // column order must keep that position in place for the later ordinals to line up.
                if (!_reader.IsDBNull(4))
                {
                    obj.Descripcion = _reader.GetString(4);
                }
                if (!_reader.IsDBNull(5))
                {
                    obj.Explicacion = _reader.GetString(5);
                }
                if (!_reader.IsDBNull(6))
                {
                    obj.Orden = _reader.GetInt32(6);
                }
                if (!_reader.IsDBNull(7))
                {
                    obj.UnidadNegocio = _reader.GetString(7);
                }
                if (!_reader.IsDBNull(8))
                {
                    obj.Calificacion = _reader.GetDecimal(8);
                }
                rpta.Add(obj);
            }
            // Runs after the loop has drained the reader. The DTOs already collected in rpta are
            // returned as they are.
            this.dispose();
            return rpta;
        }
        /// <summary>
        /// Loads the behaviour rows for one evaluation, keyed by company, sequence, employee,
        /// evaluator and factor. It then attaches to each row a list of rating ranges for that
        /// row's factor and behaviour. This costs one extra query per returned row.
        /// </summary>
        public List<DtoFactoresEvaluacionConducta> obtenerFactoresCompetenciaValor(int? factor, String compania, int? secuencia, int? empleado, int? evaluador)
        {
            List<DtoFactoresEvaluacionConducta> rpta = new List<DtoFactoresEvaluacionConducta>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("par_compania", ConstanteUtil.TipoDato.STRING, compania));
            listaParams.Add(new ParametroPersistenciaGenerico("par_secuencia", ConstanteUtil.TipoDato.INT, secuencia));
            listaParams.Add(new ParametroPersistenciaGenerico("par_empleado", ConstanteUtil.TipoDato.INT, empleado));
            listaParams.Add(new ParametroPersistenciaGenerico("par_evaluador", ConstanteUtil.TipoDato.INT, evaluador));
            // factor is bound under two names, par_factor and par_factor1, both with the same
            // value, so the query can use it in two places.
            listaParams.Add(new ParametroPersistenciaGenerico("par_factor", ConstanteUtil.TipoDato.INT, factor));
            listaParams.Add(new ParametroPersistenciaGenerico("par_factor1", ConstanteUtil.TipoDato.INT, factor));
            
            _reader = this.listarPorQuery("hrfactoresevaluacion.listarCompetenciasValor", listaParams);
            while (_reader.Read())
            {
                DtoFactoresEvaluacionConducta obj = new DtoFactoresEvaluacionConducta();
                if (!_reader.IsDBNull(0))
                {
                    obj.Companyowner = _reader.GetString(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    obj.Factor = _reader.GetInt32(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    obj.Conducta = _reader.GetInt32(2);
                }
                // Uses the same ordinal layout as dw_conductacalificacion, including the unread
                // ordinal 3.
                if (!_reader.IsDBNull(4))
                {
                    obj.Descripcion = _reader.GetString(4);
                }
                if (!_reader.IsDBNull(5))
                {
                    obj.Explicacion = _reader.GetString(5);
                }
                if (!_reader.IsDBNull(6))
                {
                    obj.Orden = _reader.GetInt32(6);
                }
                if (!_reader.IsDBNull(7))
                {
                    obj.UnidadNegocio = _reader.GetString(7);
                }
                if (!_reader.IsDBNull(8))
                {
                    obj.Calificacion =  _reader.GetDecimal(8);
                }
                rpta.Add(obj);
            }
            // The outer reader has to be finished here, because the loop below reassigns _reader
            // for every row and would otherwise replace it mid-read.
            this.dispose();

            List<DtoTabla> list = new List<DtoTabla>();

            // An indexed loop updates each rpta[i] in place with its own range list.
            for (int i = 0; i < rpta.Count; i++)
            {
                List<ParametroPersistenciaGenerico> listaParamsConducta = new List<ParametroPersistenciaGenerico>();
                listaParamsConducta.Add(new ParametroPersistenciaGenerico("p_factor", ConstanteUtil.TipoDato.INT, rpta[i].Factor));
                listaParamsConducta.Add(new ParametroPersistenciaGenerico("p_conducta", ConstanteUtil.TipoDato.INT, rpta[i].Conducta));

                // Runs one query per DTO, keyed by that row's Factor and Conducta. If those
                // columns were NULL in the outer row, the DTO's default values are sent instead.
                _reader = this.listarPorQuery("hrfactoresevaluacion.obtenerFactoresCompetenciaPorConducta", listaParamsConducta);
                rpta[i].listaRangoCalificacion = new List<DtoTabla>();
                // A placeholder entry with only a Label goes first, so every
                // listaRangoCalificacion has at least one item even when the query returns no
                // ranges. With three ranges the list holds four entries.
                DtoTabla seleccione = new DtoTabla();
                seleccione.Label = "--Seleccione--";
                rpta[i].listaRangoCalificacion.Add(seleccione);
                while (_reader.Read())
                {
                    DtoTabla rango = new DtoTabla();
                    if (!_reader.IsDBNull(0))
                    {
                        // The range key fills both Id and Value at once, so for range entries the
                        // two always carry the same number or both stay at their defaults.
                        rango.Id = _reader.GetInt32(0);
                        rango.Value = _reader.GetInt32(0);
                    }
                    if (!_reader.IsDBNull(1))
                    {
                        rango.Nombre = _reader.GetString(1);
                    }
                    if (!_reader.IsDBNull(2))
                    {
                        rango.Descripcion = _reader.GetString(2);
                    }
                    // Ordinals 3 and 4 are skipped here. obtenerFactoresCompetenciaPorConducta
                    // runs the same query and maps them to valorNumerico and valorReal.
                    if (!_reader.IsDBNull(5))
                    {
                        rango.Label = _reader.GetString(5);
                    }
                    rpta[i].listaRangoCalificacion.Add(rango);
                }
                // Called inside the loop, once per iteration, before the next row's query
                // reassigns _reader.
                this.dispose();
            }

            return rpta;
        }
        /// <summary>
        /// Reads the factors of one template (plantilla), one DtoFactoresPlantilla per row,
        /// carrying the required and minimum values and the CfMinimo and CfMaximo bounds.
        /// </summary>
        public List<DtoFactoresPlantilla> dsFactoresValores(String plantilla)
        {
            List<DtoFactoresPlantilla> rpta = new List<DtoFactoresPlantilla>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("par_plantilla", ConstanteUtil.TipoDato.STRING, plantilla));
            _reader = this.listarPorQuery("hrfactoresevaluacion.dsFactoresValores", listaParams);
            while (_reader.Read())
            {
                DtoFactoresPlantilla obj = new DtoFactoresPlantilla();
                if (!_reader.IsDBNull(0))
                {
                    obj.Plantilla = _reader.GetString(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    obj.Factor = _reader.GetInt32(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    obj.Descripcion = _reader.GetString(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    obj.OrdenPlantilla = _reader.GetInt32(3);
                }
                if (!_reader.IsDBNull(4))
                {
                    obj.ValorRequerido = _reader.GetDecimal(4);
                }
                if (!_reader.IsDBNull(5))
                {
                    // ValorMinimoEsperado is read with GetInt32 here but with GetFloat at ordinal
                    // 15 in dsFactores, so each query's column type has to suit the getter used
                    // for it.
                    obj.ValorMinimoEsperado = _reader.GetInt32(5);
                }
                if (!_reader.IsDBNull(6))
                {
                    obj.FlagCalificacion = _reader.GetString(6);
                }
                if (!_reader.IsDBNull(7))
                {
                    obj.CfMinimo =  _reader.GetDecimal(7);
                }
                if (!_reader.IsDBNull(8))
                {
                    obj.CfMaximo =  _reader.GetDecimal(8);
                }
                rpta.Add(obj);
            }
            this.dispose();
            return rpta;
        }
        /// <summary>
        /// Reads factors for a template in a different and wider layout than dsFactoresValores:
        /// nineteen columns, ordinals 0 to 18, covering flags, weights, area fields and
        /// descriptions.
        /// </summary>
        public List<DtoFactoresPlantilla> dsFactores(String plantilla)
        {
            List<DtoFactoresPlantilla> rpta = new List<DtoFactoresPlantilla>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("par_plantilla", ConstanteUtil.TipoDato.STRING, plantilla));
            _reader = this.listarPorQuery("hrfactoresevaluacion.dsFactores", listaParams);
            while (_reader.Read())
            {
                DtoFactoresPlantilla obj = new DtoFactoresPlantilla();
                if (!_reader.IsDBNull(0))
                {
                    obj.FlagConcepto = _reader.GetString(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    obj.FlagCalificacion = _reader.GetString(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    obj.Factor = _reader.GetInt32(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    obj.OrdenPlantilla = _reader.GetInt32(3);
                }
                if (!_reader.IsDBNull(4))
                {
                    // PonderacionFactor and FactorParticipacion are read as integers, while
                    // PonderacionArea at ordinal 8 is read as a decimal.
                    obj.PonderacionFactor = _reader.GetInt32(4);
                }
                if (!_reader.IsDBNull(5))
                {
                    obj.FactorParticipacion = _reader.GetInt32(5);
                }
                if (!_reader.IsDBNull(6))
                {
                    obj.Area = _reader.GetString(6);
                }
                if (!_reader.IsDBNull(7))
                {
                    obj.DescripcionArea = _reader.GetString(7);
                }
                if (!_reader.IsDBNull(8))
                {
                    obj.PonderacionArea = _reader.GetDecimal(8);
                }
                if (!_reader.IsDBNull(9))
                {
                    obj.FlagPotencial = _reader.GetString(9);
                }
                if (!_reader.IsDBNull(10))
                {
                    obj.DescripcionFactor = _reader.GetString(10);
                }
                if (!_reader.IsDBNull(11))
                {
                    obj.FlagCompetencia = _reader.GetString(11);
                }
                if (!_reader.IsDBNull(12))
                {
                    obj.FlagDesempenio = _reader.GetString(12);
                }
                if (!_reader.IsDBNull(13))
                {
                    obj.ExplicacionFactor = _reader.GetString(13);
                }
                if (!_reader.IsDBNull(14))
                {
                    obj.ValorRequerido = _reader.GetDecimal(14);
                }
                if (!_reader.IsDBNull(15))
                {
                    obj.ValorMinimoEsperado =  _reader.GetFloat(15);
                }

                if (!_reader.IsDBNull(16))
                {
                    obj.CfMinimo =  _reader.GetDecimal(16);
                }
                if (!_reader.IsDBNull(17))
                {
                    obj.CfMaximo =  _reader.GetDecimal(17);
                }
                if (!_reader.IsDBNull(18))
                {
                    obj.Tipo =  _reader.GetString(18);
                }
                
                rpta.Add(obj);
            }
            this.dispose();
            return rpta;
        }
        /// <summary>
        /// Returns the factor entity together with its rating ranges. The entity is looked up by
        /// primary key first. The range query runs only when that lookup finds the entity;
        /// otherwise listaRangoCalificacion is set to an empty list, so callers get a non-null list
        /// either way.
        /// </summary>
        public DtoFactorCompetencia obtenerFactoresCompetencia(int factor)
        {
            DtoFactorCompetencia obj = new DtoFactorCompetencia();
            // The key object is built with only Factor set and turned into the array form that
            // obtenerPorId takes.
            obj.hrFactoresevaluacion = obtenerPorId(new HrFactoresevaluacionPk() { Factor = factor }.obtenerArreglo());
            if (obj.hrFactoresevaluacion != null)
            {
                List<DtoTabla> list = new List<DtoTabla>();
                List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
                listaParams.Add(new ParametroPersistenciaGenerico("p_factor", ConstanteUtil.TipoDato.INT, factor));
                _reader = this.listarPorQuery("hrfactoresevaluacion.obtenerFactoresCompetencia", listaParams);
                while (_reader.Read())
                {
                    DtoTabla rango = new DtoTabla();
                    if (!_reader.IsDBNull(0))
                    {
                        rango.Id = _reader.GetInt32(0);

                    }
                    if (!_reader.IsDBNull(1))
                    {
                        rango.Nombre = _reader.GetString(1);
                    }
                    if (!_reader.IsDBNull(2))
                    {
                        rango.Descripcion = _reader.GetString(2);
                    }
                    if (!_reader.IsDBNull(3))
                    {
                        // valorNumerico and valorReal are kept as stored. Unlike the
                        // obtenerNombreCalificacion methods, nothing here recomputes them.
                        rango.valorNumerico = _reader.GetDecimal(3);
                    }
                    if (!_reader.IsDBNull(4))
                    {
                        rango.valorReal = _reader.GetDecimal(4);
                    }
                    
                    list.Add(rango);
                }
                this.dispose();
                // The list is attached only after dispose, so obj is complete only once the reader
                // has been read to the end.
                obj.listaRangoCalificacion = list;
            } else
            {
                obj.listaRangoCalificacion = new List<DtoTabla>();
            }

            return obj;
        }
        /// <summary>
        /// Runs the same query as obtenerFactoresCompetencia without first looking up the factor
        /// entity, and returns the ranges alone. A factor with no matching rows gives an empty
        /// list.
        /// </summary>
        public List<DtoTabla> dsFactoresVal(int factor)
        {
            List<DtoTabla> list = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("p_factor", ConstanteUtil.TipoDato.INT, factor));
            _reader = this.listarPorQuery("hrfactoresevaluacion.obtenerFactoresCompetencia", listaParams);
            while (_reader.Read())
            {
                DtoTabla rango = new DtoTabla();
                if (!_reader.IsDBNull(0))
                {
                    rango.Id = _reader.GetInt32(0);

                }
                if (!_reader.IsDBNull(1))
                {
                    rango.Nombre = _reader.GetString(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    rango.Descripcion = _reader.GetString(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    rango.valorNumerico = _reader.GetDecimal(3);
                }
                if (!_reader.IsDBNull(4))
                {
                    rango.valorReal = _reader.GetDecimal(4);
                }
                
                list.Add(rango);
            }
            this.dispose();
            return list;
        }

        /// <summary>
        /// Returns the template code for a position, company and sequence. Every row overwrites the
        /// same DTO, so with several rows the last non-NULL value read wins. With no rows, the
        /// DTO's initial Plantilla is returned.
        /// </summary>
        public string obtenerPlantillaComportamiento(int codigoPuesto, string compania, int secuencia)
        {
            List<DtoFactoresPlantilla> rpta = new List<DtoFactoresPlantilla>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("p_puesto", ConstanteUtil.TipoDato.INT, codigoPuesto));
            listaParams.Add(new ParametroPersistenciaGenerico("p_secuencia", ConstanteUtil.TipoDato.INT, secuencia));
            listaParams.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.STRING, compania));
            _reader = this.listarPorQuery("hrfactoresevaluacion.obtenerPlantillaComportamiento", listaParams);
            DtoFactoresPlantilla obj = new DtoFactoresPlantilla();
            while (_reader.Read())
            {
                
                if (!_reader.IsDBNull(0))
                {
                    obj.Plantilla = _reader.GetString(0);
                }

            }
            this.dispose();
            return obj.Plantilla;
        }

        /// <summary>
        /// Lists an employee's goals and puts the column totals on the first element only.
        /// TotalPeso sums FactorParticipacion and TotalResultado sums Resultado, and NULLs are
        /// skipped in both sums.
        /// </summary>
        public List<DtoEvaluacionMeta> dsMetas(int empleado, string compania)
        {
            List<DtoEvaluacionMeta> rpta = new List<DtoEvaluacionMeta>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("par_empleado", ConstanteUtil.TipoDato.INT, empleado));
            listaParams.Add(new ParametroPersistenciaGenerico("par_compania", ConstanteUtil.TipoDato.STRING, compania));
            _reader = this.listarPorQuery("hrfactoresevaluacion.dsMetas", listaParams);
            while (_reader.Read())
            {
                DtoEvaluacionMeta obj = new DtoEvaluacionMeta();
                if (!_reader.IsDBNull(0))
                {
                    obj.Secuencia = _reader.GetInt32(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    obj.Descripcion = _reader.GetString(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    obj.FactorParticipacion = _reader.GetDecimal(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    obj.Resultado = _reader.GetDecimal(3);
                }
                rpta.Add(obj);
            }
            this.dispose();

            // Example: rows (30, 80) and (70, NULL) give TotalPeso 100 and TotalResultado 80, both
            // set on rpta[0], while the other elements keep their default totals.
            decimal totalPeso = 0;
            decimal totalResultado = 0;
            // An empty result skips the totals, since there is no first element to hold them.
            if (rpta.Count>0)
            {
                foreach(DtoEvaluacionMeta _dto in rpta)
                {
                    if (_dto.FactorParticipacion.HasValue)
                    {
                        totalPeso = totalPeso + _dto.FactorParticipacion.Value;
                    }
                    if (_dto.Resultado.HasValue)
                    {
                        totalResultado = totalResultado + _dto.Resultado.Value;
                    }
                }
                rpta[0].TotalPeso = totalPeso;
                rpta[0].TotalResultado = totalResultado;
            }
            return rpta;
        }

        /// <summary>
        /// Lists an employee's objectives for one sequence and, as dsMetas does, writes the totals
        /// onto the first element.
        /// </summary>
        public List<DtoEvaluacionObjetivo> dsObjetivos(int empleado, string compania, int secuencia)
        {
            List<DtoEvaluacionObjetivo> rpta = new List<DtoEvaluacionObjetivo>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("par_empleado", ConstanteUtil.TipoDato.INT, empleado));
            listaParams.Add(new ParametroPersistenciaGenerico("par_compania", ConstanteUtil.TipoDato.STRING, compania));
            listaParams.Add(new ParametroPersistenciaGenerico("par_secuencia", ConstanteUtil.TipoDato.INT, secuencia));
            _reader = this.listarPorQuery("hrfactoresevaluacion.dsObjetivos", listaParams);
            while (_reader.Read())
            {
                DtoEvaluacionObjetivo obj = new DtoEvaluacionObjetivo();
                if (!_reader.IsDBNull(0))
                {
                    obj.Empleado = _reader.GetInt32(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    obj.CompanyOwner = _reader.GetString(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    obj.Secuencia = _reader.GetInt32(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    obj.Descripcion = _reader.GetString(3);
                }
                if (!_reader.IsDBNull(4))
                {
                    obj.Evaluacion = _reader.GetString(4);
                }
                if (!_reader.IsDBNull(5))
                {
                    obj.Peso = _reader.GetDecimal(5);
                }
                rpta.Add(obj);
            }
            this.dispose();

            // TotalPeso sums Peso over the rows where it has a value and skips NULLs. Weights 40,
            // 35 and 25 give 100 on rpta[0].
            decimal totalPeso = 0;
            decimal totalResultado = 0;
            if (rpta.Count > 0)
            {
                foreach (DtoEvaluacionObjetivo _dto in rpta)
                {
                    if (_dto.Peso.HasValue)
                    {
                        totalPeso = totalPeso + _dto.Peso.Value;
                    }
                    if (_dto.Resultado.HasValue)
                    {
                        totalResultado = totalResultado + _dto.Resultado.Value;
                    }
                }
                rpta[0].TotalPeso = totalPeso;
                rpta[0].TotalResultado = totalResultado;
            }

            return rpta;
        }

        /// <summary>
        /// Lists the improvement actions recorded for one employee by one evaluator in one
        /// sequence, one DtoEvaluacionAccion per row, with no further processing.
        /// </summary>
        public List<DtoEvaluacionAccion> dsAccionesPrevias(int empleado, string compania, int secuencia, int evaluador)
        {
            List<DtoEvaluacionAccion> rpta = new List<DtoEvaluacionAccion>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("par_empleado", ConstanteUtil.TipoDato.INT, empleado));
            listaParams.Add(new ParametroPersistenciaGenerico("par_compania", ConstanteUtil.TipoDato.STRING, compania));
            listaParams.Add(new ParametroPersistenciaGenerico("par_evaluador", ConstanteUtil.TipoDato.INT, evaluador));
            listaParams.Add(new ParametroPersistenciaGenerico("par_secuencia", ConstanteUtil.TipoDato.INT, secuencia));
            _reader = this.listarPorQuery("hrfactoresevaluacion.dsAccionesPrevias", listaParams);
            while (_reader.Read())
            {
                DtoEvaluacionAccion obj = new DtoEvaluacionAccion();
                if (!_reader.IsDBNull(0))
                {
                    obj.CompanyOwner = _reader.GetString(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    obj.SecuenciaEval = _reader.GetInt32(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    obj.Empleado = _reader.GetInt32(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    obj.EmpleadoEvaluador = _reader.GetInt32(3);
                }
                if (!_reader.IsDBNull(4))
                {
                    obj.Accionesamejorar = _reader.GetString(4);
                }
                if (!_reader.IsDBNull(5))
                {
                    obj.Propuesta = _reader.GetString(5);
                }
                if (!_reader.IsDBNull(6))
                {
                    obj.Plazo = _reader.GetString(6);
                }
                if (!_reader.IsDBNull(7))
                {
                    obj.Cumplio = _reader.GetString(7);
                }
                if (!_reader.IsDBNull(8))
                {
                    obj.Secuencia = _reader.GetInt32(8);
                }
                rpta.Add(obj);
            }
            this.dispose();
            return rpta;
        }

        /// <summary>
        /// Returns one header DTO for a factor. The same DtoTabla instance is filled on every row,
        /// so a later row overwrites earlier fields, but a NULL column in a later row leaves the
        /// earlier value in place. With no rows, a blank DTO is returned rather than null.
        /// </summary>
        public DtoTabla obtenerFactoresCompetenciaCabecera(int factor)
        {
            List<DtoTabla> list = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            // The parameter name here is par_Factor with a capital F, unlike the p_factor used by
            // the other factor queries, and it has to match this query's text.
            listaParams.Add(new ParametroPersistenciaGenerico("par_Factor", ConstanteUtil.TipoDato.INT, factor));
            _reader = this.listarPorQuery("hrfactoresevaluacion.obtenerFactoresCompetenciaCabecera", listaParams);
            DtoTabla cabecera = new DtoTabla();
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0))
                {
                    cabecera.Factor = _reader.GetInt32(0);

                }
                if (!_reader.IsDBNull(1))
                {
                    cabecera.Descripcion = _reader.GetString(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    cabecera.Explicacion = _reader.GetString(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    cabecera.Tipo = _reader.GetString(3);
                }
                if (!_reader.IsDBNull(4))
                {
                    cabecera.FlagCalificacion = _reader.GetString(4);
                }
                if (!_reader.IsDBNull(5))
                {
                    cabecera.Porcentaje = _reader.GetDecimal(5);
                }
                
                list.Add(cabecera);
            }
            this.dispose();
            return cabecera;
        }

        /// <summary>
        /// Returns the ranges for one factor and behaviour, mapping all six columns.
        /// obtenerFactoresCompetenciaValor runs the same query but maps only ordinals 0, 1, 2 and 5
        /// and adds a placeholder entry.
        /// </summary>
        public List<DtoTabla> obtenerFactoresCompetenciaPorConducta(int factor, int conducta)
        {
            List<DtoTabla> list = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("p_factor", ConstanteUtil.TipoDato.INT, factor));
            listaParams.Add(new ParametroPersistenciaGenerico("p_conducta", ConstanteUtil.TipoDato.INT, conducta));
            _reader = this.listarPorQuery("hrfactoresevaluacion.obtenerFactoresCompetenciaPorConducta", listaParams);
            while (_reader.Read())
            {
                DtoTabla rango = new DtoTabla();
                if (!_reader.IsDBNull(0))
                {
                    rango.Id = _reader.GetInt32(0);

                }
                if (!_reader.IsDBNull(1))
                {
                    rango.Nombre = _reader.GetString(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    rango.Descripcion = _reader.GetString(2);
                }
                if (!_reader.IsDBNull(3))
                {
                    rango.valorNumerico = _reader.GetDecimal(3);
                }
                if (!_reader.IsDBNull(4))
                {
                    rango.valorReal = _reader.GetDecimal(4);
                }
                if (!_reader.IsDBNull(5))
                {
                    rango.Label = _reader.GetString(5);
                }
                list.Add(rango);
            }
            this.dispose();
            return list;
        }

        /// <summary>
        /// Maps a score to a rating name for rating type tipo. Each row gives a name and an upper
        /// bound (valorNumerico); the lower bound read from ordinal 2 is later replaced by one
        /// rebuilt from the previous row's upper bound. The returned DTO carries only Nombre, which
        /// stays at its default when no band holds the score.
        /// </summary>
        public DtoTabla obtenerNombreCalificacion(int tipo, decimal valorAVerificar)
        {
            List<DtoTabla> list = new List<DtoTabla>();
            DtoTabla item = new DtoTabla();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("par_tipo", ConstanteUtil.TipoDato.INT, tipo));
            // Only par_tipo is bound. The score never reaches the database, because the band
            // search runs in memory after the rows are read.
            _reader = this.listarPorQuery("hrfactoresevaluacion.obtenerNombreCalificacion", listaParams);
            while (_reader.Read())
            {
                DtoTabla rango = new DtoTabla();

                if (!_reader.IsDBNull(0))
                {
                    rango.Nombre = _reader.GetString(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    rango.valorNumerico = _reader.GetDecimal(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    rango.valorReal = _reader.GetDecimal(2);
                }
                list.Add(rango);
            }
            this.dispose();

            // Example: upper bounds 20, 40 and 60 in query order give the bands 0.01 to 20, 20.01
            // to 40 and 40.01 to 60. anterior holds the current upper bound, and valor carries the
            // previous one into the next row. The chaining assumes rows arrive with ascending
            // upper bounds, and a row with a NULL upper bound makes .Value throw.
            double anterior = 0.0;
            double actual = 0.0;
            double valor = 0.0;
            var i = 0;
            for (i = 0; i < list.Count; i++)
            {
                anterior = System.Convert.ToDouble(list[i].valorNumerico.Value);
                if (i == 0)
                    actual = 0.01;
                else
                    actual = valor + 0.01;
                // valorReal becomes the computed lower bound, overwriting what ordinal 2 supplied.
                // The sum is done in double before being turned back into decimal.
                list[i].valorReal = System.Convert.ToDecimal(actual);
                valor = anterior;
            }

            // A score of 0 would fall below the first band's 0.01 lower bound, so it is treated as
            // 1 and lands in the first band whenever that band's upper bound is at least 1.
            if (valorAVerificar == 0)
                valorAVerificar = 1;

            // The test is lower <= score <= upper. With the bands above, 40 lands in the second
            // band, 40.01 in the third and 40.005 in none. The loop doesn't stop at a match, so when bands overlap the
            // last matching row wins.
            for (var j = 0; j < list.Count; j++)
            {
                if (valorAVerificar >= list[j].valorReal && valorAVerificar <= list[j].valorNumerico)
                {
                    item.Nombre = list[j].Nombre;
                }
            }

            return item;
        }
        /// <summary>
        /// Binds company, behaviour and factor, and returns what contar yields for that query
        /// unchanged. dispose is still called afterwards.
        /// </summary>
        public int? obtenerFactoresPorId(int? factor, string compania, int? conducta)
        {
            List<DtoFactoresEvaluacionConducta> rpta = new List<DtoFactoresEvaluacionConducta>();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("par_compania", ConstanteUtil.TipoDato.STRING, compania));
            listaParams.Add(new ParametroPersistenciaGenerico("par_conducta", ConstanteUtil.TipoDato.INT, conducta));
            listaParams.Add(new ParametroPersistenciaGenerico("par_factor", ConstanteUtil.TipoDato.INT, factor));

            int? rptado = contar("hrfactoresevaluacion.obtenerFactoresPorId", listaParams);
            this.dispose();
            return rptado;
        }

        /// <summary>
        /// Applies the same band rebuild and lookup as obtenerNombreCalificacion, reading its bands
        /// from a separate query. The two methods have to change together for scores to be rated
        /// alike.
        /// </summary>
        public DtoTabla obtenerNombreCalificacionCompetencia(int tipo, decimal valorAVerificar)
        {
            List<DtoTabla> list = new List<DtoTabla>();
            DtoTabla item = new DtoTabla();
            List<ParametroPersistenciaGenerico> listaParams = new List<ParametroPersistenciaGenerico>();
            listaParams.Add(new ParametroPersistenciaGenerico("par_tipo", ConstanteUtil.TipoDato.INT, tipo));
            _reader = this.listarPorQuery("hrfactoresevaluacion.obtenerNombreCalificacionCompetencia", listaParams);
            while (_reader.Read())
            {
                DtoTabla rango = new DtoTabla();

                if (!_reader.IsDBNull(0))
                {
                    rango.Nombre = _reader.GetString(0);
                }
                if (!_reader.IsDBNull(1))
                {
                    rango.valorNumerico = _reader.GetDecimal(1);
                }
                if (!_reader.IsDBNull(2))
                {
                    rango.valorReal = _reader.GetDecimal(2);
                }
                list.Add(rango);
            }
            this.dispose();

            // Lower bounds are again rebuilt as the previous upper bound plus 0.01, starting at
            // 0.01, so any lower bound stored in the table has no effect on the result.
            double anterior = 0.0;
            double actual = 0.0;
            double valor = 0.0;
            var i = 0;
            for (i = 0; i < list.Count; i++)
            {
                anterior = System.Convert.ToDouble(list[i].valorNumerico.Value);
                if (i == 0)
                    actual = 0.01;
                else
                    actual = valor + 0.01;
                list[i].valorReal = System.Convert.ToDecimal(actual);
                valor = anterior;
            }

            // As in obtenerNombreCalificacion, a zero score is rated as 1.
            if (valorAVerificar == 0)
                valorAVerificar = 1;

            // The test is inclusive at both ends and the loop has no break, so when bands overlap
            // the last matching band sets Nombre.
            for (var j = 0; j < list.Count; j++)
            {
                if (valorAVerificar >= list[j].valorReal && valorAVerificar <= list[j].valorNumerico)
                {
                    item.Nombre = list[j].Nombre;
                }
            }

            return item;
        }
    }
}
