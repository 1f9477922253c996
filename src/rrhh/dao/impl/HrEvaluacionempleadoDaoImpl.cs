/*
 * Data access for employee evaluation records: a composite-key create/read/update/delete layer
 * over the `hrevaluacionempleado` table, plus read methods that run named queries and map their
 * rows into DTOs for each section of an evaluation. Every query method follows the same path. It
 * builds a list of `ParametroPersistenciaGenerico`, calls `listarPorQuery` with a key prefixed
 * `hrevaluacionempleado.`, stores the reader in the inherited `_reader` field, maps columns by
 * position while skipping database nulls, then calls `dispose` and returns the result. Because all
 * of them share `_reader`, each call must finish before another query call starts on the same
 * instance. Some list methods compute totals after reading; `listarFunciones` copies its total
 * onto every row, while `listarMetas`, `listarObjetivos` and `listarMeritos` place theirs on the
 * first row only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.rrhh.dominio.dto;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.core.dominio.filtro;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;
namespace net.ralbezo.spring.rrhh.dao.impl
{
    /// <summary>
    /// Entity DAO keyed by company, evaluation sequence, evaluated employee and evaluating
    /// employee. The key is taken either as four separate values or as an `HrEvaluacionempleadoPk`,
    /// and is turned into an array before it reaches the inherited lookup. The create, update and
    /// delete methods work on `HrEvaluacionempleado` entities. The list and get methods return DTOs
    /// shaped by named queries, whose column order the mapping code depends on.
    /// </summary>
    public class HrEvaluacionempleadoDaoImpl : GenericoDaoImpl<HrEvaluacionempleado>
    {

        private IServiceProvider servicioProveedor;

        /// <summary>
        /// The string passed to the base constructor is the same text that prefixes every named
        /// query key this class uses, such as `hrevaluacionempleado.listarMetas`.
        /// </summary>
        public HrEvaluacionempleadoDaoImpl(GenericoDbContext context,  IServiceProvider _servicioProveedor) : base(context, "hrevaluacionempleado")
        {
            servicioProveedor = _servicioProveedor;      
        }

        /// <summary>
        /// Packs the four key parts, in the order company, sequence, evaluated employee, evaluating
        /// employee, into a key object and reuses the key-object overload. That way both entry
        /// points resolve a row the same way.
        /// </summary>
        public HrEvaluacionempleado obtenerPorId(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador)
        {
            return this.obtenerPorId(new HrEvaluacionempleadoPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador));
        }

        /// <summary>
        /// Converts the key to the array form expected by the inherited `obtenerPorId` overload. A
        /// null `id` throws a `NullReferenceException` at `obtenerArreglo` before any lookup
        /// happens.
        /// </summary>
        public HrEvaluacionempleado obtenerPorId(HrEvaluacionempleadoPk id)
        {
            return this.obtenerPorId(id.obtenerArreglo());
        }

        /// <summary>
        /// Stamps the audit fields before saving, then returns the same instance it was given.
        /// `usuarioActual` must actually be a `UsuarioSeguridad`: any other subtype makes the cast
        /// throw `InvalidCastException`, and a null user makes `UsuarioLogin` throw
        /// `NullReferenceException`. In both cases `registrar` is never reached.
        /// </summary>
        public HrEvaluacionempleado coreInsertar(UsuarioActual usuarioActual, HrEvaluacionempleado bean)
        {
            bean.Ultimafechamodif = DateTime.Now;
            bean.Ultimousuario    = ((UsuarioSeguridad)usuarioActual).UsuarioLogin;
            this.registrar(bean);
            return bean;
        }

        /// <summary>
        /// Same audit stamping as `coreInsertar`, with the same requirement that the user be a
        /// non-null `UsuarioSeguridad`, but followed by `actualizar` instead of `registrar`. The
        /// time comes from the local clock via `DateTime.Now`.
        /// </summary>
        public HrEvaluacionempleado coreActualizar(UsuarioActual usuarioActual, HrEvaluacionempleado bean)
        {
            bean.Ultimafechamodif = DateTime.Now;
            bean.Ultimousuario    = ((UsuarioSeguridad)usuarioActual).UsuarioLogin;
            this.actualizar(bean);
            return bean;
        }

        /// <summary>
        /// Builds the composite key from four parts and hands off to the key-object overload, so
        /// both paths share the "load first, then delete" behaviour.
        /// </summary>
        public void coreEliminar(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador)
        {
            this.coreEliminar(new HrEvaluacionempleadoPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador));
        }

        /// <summary>
        /// Deletes by loading the entity first. When no row matches the key, the method returns
        /// quietly without calling `eliminar`, so deleting a missing evaluation is not an error
        /// here.
        /// </summary>
        public void coreEliminar(HrEvaluacionempleadoPk id)
        {
            HrEvaluacionempleado bean = obtenerPorId(id);
            if (bean != null)
            {
                this.eliminar(bean);
            }
        }
        
        
       /// <summary>
       /// Lists the evaluations assigned to one evaluator through a single `INT` parameter.
       /// Ordinals 0, 1, 2, 3, 5 and 6 are mapped; ordinal 4 of the query result is not read. An
       /// evaluator with no rows yields an empty list, not null.
       /// </summary>
       public List<DtoEvaluacionEmpleado> listarEnEvaluacion(int idEvaluador)
        {
            List<DtoEvaluacionEmpleado> lista = new List<DtoEvaluacionEmpleado>();
            List<ParametroPersistenciaGenerico> listaParam = new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_id_evaluador", ConstanteUtil.TipoDato.INT, idEvaluador));
            // The reader is kept in the shared inherited field, so it must be fully read and
            // disposed before any other query method on this instance runs.
            this._reader = listarPorQuery("hrevaluacionempleado.listarEnEvaluacion", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionEmpleado();

                // Each column is copied only when it is not a database null. A null column leaves
                // the DTO property at its default instead of throwing from the typed getter.
                if (!_reader.IsDBNull(0))
                    dto.EvaluacionCompania= _reader.GetString(0);
                if (!_reader.IsDBNull(1))
                    dto.EvaluadoId= _reader.GetInt32(1);
                if (!_reader.IsDBNull(2))
                    dto.EstadoId= _reader.GetString(2);
                if (!_reader.IsDBNull(3))
                    dto.EvaluadoNombre= _reader.GetString(3);
                if (!_reader.IsDBNull(5))
                    dto.EvaluadoPuestoNombre= _reader.GetString(5);
                if (!_reader.IsDBNull(6))
                    dto.SecuenciaEval= _reader.GetInt32(6);

                lista.Add(dto);
            }
            // `dispose` runs after the loop has collected every row, so the returned list no
            // longer depends on the reader.
            this.dispose();
            return lista;
        }
       
        
        /// <summary>
        /// Fetches the header of one evaluation for the evaluated employee, sequence and evaluator,
        /// using `par_`-prefixed parameter names. Only the first row is read. When the query
        /// returns nothing the method returns null, so callers must check for null before using the
        /// result.
        /// </summary>
        public DtoEvaluacionEmpleado obtenerEvaluacionCabecera(int evaluador, int evaluadoId, int secuencia)
        {
            DtoEvaluacionEmpleado dto = null;            
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("par_empleado"    , ConstanteUtil.TipoDato.INT   , evaluadoId));
            listaParam.Add(new ParametroPersistenciaGenerico("par_secuencia"   , ConstanteUtil.TipoDato.INT   , secuencia));
            listaParam.Add(new ParametroPersistenciaGenerico("par_EmpleadoEvaluador", ConstanteUtil.TipoDato.INT   , evaluador));            
            this._reader            = listarPorQuery("hrevaluacionempleado.obtenerEvaluacionCabecera", listaParam);            
            if (this._reader.Read())
            {
                dto= new DtoEvaluacionEmpleado();
                
                if (!this._reader.IsDBNull(0))
                    dto.EvaluadoNombre= this._reader.GetString(0);
                if (!this._reader.IsDBNull(1))
                    dto.EvaluacionNombre= this._reader.GetString(1);
                if (!this._reader.IsDBNull(2))
                    dto.TipoEvaluador= this._reader.GetString(2);              
                if (!this._reader.IsDBNull(3))
                    dto.EvaluacionCompania= this._reader.GetString(3);
                if (!this._reader.IsDBNull(4))
                    dto.EvaluadoId= this._reader.GetInt32(4);
                // Each score column is read with a typed getter that must match what the query
                // returns. Here the total points at ordinal 6 are read as a double, while the
                // section totals around it are read as decimals.
                if (!this._reader.IsDBNull(5))
                    dto.TotalPuntosIncidente= this._reader.GetDecimal(5);
                if (!this._reader.IsDBNull(6))
                    dto.TotalPuntos= this._reader.GetDouble(6); 
                if (!this._reader.IsDBNull(7))
                    dto.TotalPuntosFuncion= this._reader.GetDecimal(7);
                if (!this._reader.IsDBNull(8))
                    dto.TotalPuntosMetas= this._reader.GetDecimal(8);
                if (!this._reader.IsDBNull(9))
                    dto.TotalPuntosObjEmpleado= this._reader.GetDecimal(9);
                if (!this._reader.IsDBNull(10))
                    dto.evaluadorNombre= this._reader.GetString(10);
                if (!this._reader.IsDBNull(11))
                    dto.EvaluadoPuestoNombre= this._reader.GetString(11);
                if (!this._reader.IsDBNull(12))
                    dto.evaluadorPuestoNombre= this._reader.GetString(12);
                if (!this._reader.IsDBNull(13))
                    dto.EvaluadoComentario= this._reader.GetString(13);
                if (!this._reader.IsDBNull(14))
                    dto.evaluadorComentario= this._reader.GetString(14);  
                                 
                // The period is taken from ordinal 27. Ordinals 15 to 26 of this query are not
                // mapped onto the header.
                if (!this._reader.IsDBNull(27))
                    dto.Periodo= this._reader.GetString(27); 
            }                                   
            this.dispose();
            return dto;
        }
        
        /// <summary>
        /// Lists the competency lines of one evaluation, filtered by company, evaluated employee,
        /// sequence and evaluator. Ordinals 0 to 28 are mapped in order onto
        /// `DtoEvaluacionCompetencia`, so the query's column order must match these positions
        /// exactly.
        /// </summary>
        public List<DtoEvaluacionCompetencia> listarCompetencias(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador)
        {
            List<DtoEvaluacionCompetencia> lista            = new List<DtoEvaluacionCompetencia>();
            List<ParametroPersistenciaGenerico> listaParam  = new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania"   , ConstanteUtil.TipoDato.STRING, evaluadoCompania));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoId"         , ConstanteUtil.TipoDato.INT   , evaluadoId));            
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval"      , ConstanteUtil.TipoDato.INT   , secuenciaEval));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluador"          , ConstanteUtil.TipoDato.INT   , evaluador));            
            this._reader            = listarPorQuery("hrevaluacionempleado.listarCompetencias", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionCompetencia();

                if (!_reader.IsDBNull(0))
                    dto.Companyowner            = _reader.GetString(0); 
                if (!_reader.IsDBNull(1))
                    dto.Secuenciaeval           = _reader.GetInt32(1);  
                if (!_reader.IsDBNull(2))
                    dto.Empleado                = _reader.GetInt32(2);
                if (!_reader.IsDBNull(3))
                    dto.Secuencia               = _reader.GetInt32(3);                
                // The factor column must come back as an integer; GetInt32 on a non-integer column
                // throws before the conversion to float.
                if (!_reader.IsDBNull(4))
                    dto.Factor                  = _reader.GetInt32(4);
                if (!_reader.IsDBNull(5))
                    dto.Comentario              = _reader.GetString(5);
                // The grade at ordinal 6 is read as a float, while the reference values at
                // ordinals 19, 20 and 23 are read as decimals. Each getter has to match the column
                // type the query produces.
                if (!_reader.IsDBNull(6))
                    dto.Calificacion            = _reader.GetFloat(6);
                if (!_reader.IsDBNull(7))
                    dto.FlagCalificacion        = _reader.GetString(7);
                
                if (!_reader.IsDBNull(8))
                    dto.TipoFactor              = _reader.GetString(8);
                if (!_reader.IsDBNull(9))
                    dto.ExplicacionFactor       = _reader.GetString(9);
                if (!_reader.IsDBNull(10))
                    dto.FactorDes               = _reader.GetString(10);
                if (!_reader.IsDBNull(11))
                    dto.CfSuma                  = _reader.GetDouble(11);
                if (!_reader.IsDBNull(12))
                    dto.CfCuenta                = _reader.GetInt32(12);                
                if (!_reader.IsDBNull(13))
                    dto.Tipo                    = _reader.GetString(13);
                if (!_reader.IsDBNull(14))
                    dto.Plantilla               = _reader.GetString(14);
                if (!_reader.IsDBNull(15))
                    dto.FactorPonderacion       = _reader.GetString(15);
                if (!_reader.IsDBNull(16))
                    dto.EmpleadoEvaluador        = _reader.GetInt32(16);
                if (!_reader.IsDBNull(17))
                    dto.FactorCompetencia        = _reader.GetFloat(17); 
                if (!_reader.IsDBNull(18))
                    dto.SecuenciaCompetencia     = _reader.GetFloat(18);  
                if (!_reader.IsDBNull(19))
                    dto.ValorCompentencia        = _reader.GetDecimal(19);
                if (!_reader.IsDBNull(20))
                    dto.ValorHastaCompentencia   = _reader.GetDecimal(20);
                if (!_reader.IsDBNull(21))
                    dto.Ordenfactor              = _reader.GetInt32(21);                
                if (!_reader.IsDBNull(22))
                    dto.OrdenPlantilla           = _reader.GetInt32(22);
                if (!_reader.IsDBNull(23))
                    dto.ValorRequerido           = _reader.GetDecimal(23);
                if (!_reader.IsDBNull(24))
                    dto.ValorMinimo              = _reader.GetFloat(24);
                if (!_reader.IsDBNull(25))
                    dto.ValorMaximo              = _reader.GetFloat(25);
                if (!_reader.IsDBNull(26))
                    dto.DescripcionMinimo        = _reader.GetString(26);
                if (!_reader.IsDBNull(27))
                    dto.DescripcionMaximo        = _reader.GetString(27);
                // Ordinal 28 is the last column mapped. Any extra columns returned by the query
                // are ignored.
                if (!_reader.IsDBNull(28))
                    dto.TotalValores             = _reader.GetInt32(28); 
                
               // Every row loaded here is marked `"N"`, whatever the query returns, so rows from
               // the database can be told apart from rows with another flag value.
               dto.FlagNuevo = "N";

                lista.Add(dto);
            }
            this.dispose();
            return lista;        
        }
        
        /// <summary>
        /// Lists the function lines of one evaluation and then attaches the combined participation
        /// weight. Ordinals 0 to 5 map function, participation factor, achieved value, grade,
        /// comments and sequence.
        /// </summary>
        public List<DtoEvaluacionFuncion> listarFunciones(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador)
        {
            List<DtoEvaluacionFuncion> lista        = new List<DtoEvaluacionFuncion>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania" , ConstanteUtil.TipoDato.STRING, evaluadoCompania    ));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoId"       , ConstanteUtil.TipoDato.INT   , evaluadoId         ));            
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval"    , ConstanteUtil.TipoDato.INT   , secuenciaEval      ));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluador"        , ConstanteUtil.TipoDato.INT   , evaluador      ));            
            this._reader            = listarPorQuery("hrevaluacionempleado.listarFunciones", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionFuncion();

                if (!_reader.IsDBNull(0))
                    dto.Funcion                = _reader.GetString(0);
                if (!_reader.IsDBNull(1))
                    dto.Factorparticipacion    = _reader.GetDecimal(1);
                if (!_reader.IsDBNull(2))
                    dto.Alcanzado              = _reader.GetDecimal(2);
                if (!_reader.IsDBNull(3))
                    dto.Calificacion           = _reader.GetDecimal(3);
                if (!_reader.IsDBNull(4))
                    dto.Comentarios            = _reader.GetString(4);
                if (!_reader.IsDBNull(5))
                    dto.Secuencia              = _reader.GetInt32(5);

                lista.Add(dto);
            }
            // The reader is disposed before the totals are computed, because the totals use only
            // the in-memory list.
            this.dispose();
            // An empty result skips the totals and returns the empty list unchanged.
            if (lista.Count > 0)
            {
                // Sums every function's participation factor; a function with none adds 0.
                decimal totalFactor = 0;
                for (int i=  0;i < lista.Count; i++)
                {
                    // Null factors count as 0. For example, factors 40, 35 and null give
                    // `totalFactor` = 75.
                    totalFactor = totalFactor + (lista[i].Factorparticipacion ?? 0);
                }   
                
                // Unlike the other list methods, the total is copied onto every row: with the
                // example above, all three rows get `TotalPesoFuncion` = 75.
                lista.ForEach(x => x.TotalPesoFuncion = totalFactor);
            }
            return lista;        
        }

        /// <summary>
        /// Lists the goals of one evaluation and computes weighted totals. Ordinals 0 to 13 are
        /// mapped. `Resultado` is not set from any column in this method, so the weighting below
        /// uses whatever value `DtoEvaluacionMeta` itself exposes for it.
        /// </summary>
        public List<DtoEvaluacionMeta> listarMetas(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador)
        {
            List<DtoEvaluacionMeta> lista         = new List<DtoEvaluacionMeta>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania", ConstanteUtil.TipoDato.STRING , evaluadoCompania));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoId"      , ConstanteUtil.TipoDato.INT   , evaluadoId));            
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval"   , ConstanteUtil.TipoDato.INT   , secuenciaEval));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluador"       , ConstanteUtil.TipoDato.INT   , evaluador));            
            this._reader            = listarPorQuery("hrevaluacionempleado.listarMetas", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionMeta();

                if (!_reader.IsDBNull(0))
                    dto.CompanyOwner           = _reader.GetString(0);
                if (!_reader.IsDBNull(1))
                    dto.SecuenciaEval          = _reader.GetInt32(1);
                if (!_reader.IsDBNull(2))
                    dto.Empleado               = _reader.GetInt32(2);
                if (!_reader.IsDBNull(3))
                    dto.EmpleadoEvaluador      = _reader.GetInt32(3);
                if (!_reader.IsDBNull(4))
                    dto.Secuencia              = _reader.GetInt32(4);                
                if (!_reader.IsDBNull(5))
                    dto.Periodo                = _reader.GetString(5);
                if (!_reader.IsDBNull(6))
                    dto.Descripcion            = _reader.GetString(6);
                if (!_reader.IsDBNull(7))
                    dto.SecuenciaEvalPos       = _reader.GetInt32(7);                                                      
                if (!_reader.IsDBNull(8))
                    dto.Alcanzado              = _reader.GetDecimal(8);
                if (!_reader.IsDBNull(9))
                    dto.Comentarios            = _reader.GetString(9);
                if (!_reader.IsDBNull(10))
                    dto.FactorSecuencia        = _reader.GetInt32(10);
                if (!_reader.IsDBNull(11))
                    dto.Calificacion           = _reader.GetDecimal(11);
                if (!_reader.IsDBNull(12))
                    dto.FactorParticipacion    = _reader.GetDecimal(12);
                if (!_reader.IsDBNull(13))
                    dto.Plazo                  = _reader.GetString(13);

                lista.Add(dto);
            }
            this.dispose();

            // Running totals start at 0 rather than null, so adding a non-null factor always
            // produces a number.
            decimal? pesoTotal      = 0;
            decimal? resultadoTotal = 0;
            decimal? calificTotal   = 0;
            if (lista.Count > 0)
            {                
                foreach (var item in lista)
                {
                    // Resetting the product on every pass means a goal without a factor or without
                    // a result adds 0, instead of repeating the previous goal's product.
                    calificTotal = 0;
                    if (item.FactorParticipacion != null) {
                        // The weight total includes every goal that has a participation factor,
                        // whether or not it has a result.
                        pesoTotal   = pesoTotal + item.FactorParticipacion;
                         if (item.FactorParticipacion != null) {
                            if (item.Resultado != null) {
                                // Each goal adds result times factor. For example, a goal with
                                // factor 60 and result 80 adds 4800, and one with factor 40 and
                                // result 50 adds 2000.
                                calificTotal = item.Resultado * item.FactorParticipacion;
                            }
                        }
                    }
                    resultadoTotal = resultadoTotal + calificTotal;                     
                }        
                // Totals are stored only on the first row; the other rows keep their defaults.
                // With the example above, `TotalPeso` = 100 and `TotalResultado` = 6800 / 100 =
                // 68.
                lista[0].TotalPeso      = pesoTotal;         
                lista[0].TotalResultado = resultadoTotal / 100;                          
            }
            return lista;        
        }

        /// <summary>
        /// Lists the objectives of one evaluation with plain, unweighted totals. Ordinals 0 to 8
        /// are mapped. As in `listarMetas`, `Resultado` is not read from a column here.
        /// </summary>
        public List<DtoEvaluacionObjetivo> listarObjetivos(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador)
        {
            List<DtoEvaluacionObjetivo> lista         = new List<DtoEvaluacionObjetivo>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania" , ConstanteUtil.TipoDato.STRING, evaluadoCompania    ));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoId"       , ConstanteUtil.TipoDato.INT   , evaluadoId         ));            
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval"    , ConstanteUtil.TipoDato.INT   , secuenciaEval      ));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluador"        , ConstanteUtil.TipoDato.INT   , evaluador          ));            
            this._reader            = listarPorQuery("hrevaluacionempleado.listarObjetivos", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionObjetivo();

                if (!_reader.IsDBNull(0))
                    dto.Empleado               = _reader.GetInt32(0);
                if (!_reader.IsDBNull(1))
                    dto.CompanyOwner           = _reader.GetString(1);
                if (!_reader.IsDBNull(2))
                    dto.Objetivo               = _reader.GetInt32(2);
                if (!_reader.IsDBNull(3))
                    dto.SecuenciaEval          = _reader.GetInt32(3);
                if (!_reader.IsDBNull(4))
                    dto.EmpleadoEvaluador      = _reader.GetInt32(4);
                if (!_reader.IsDBNull(5))
                    dto.Descripcion            = _reader.GetString(5);
                if (!_reader.IsDBNull(6))
                    dto.Peso                   = _reader.GetDecimal(6);
                if (!_reader.IsDBNull(7))
                    dto.Calificacion           = _reader.GetDecimal(7);
                if (!_reader.IsDBNull(8))
                    dto.Comentarios            = _reader.GetString(8);

                lista.Add(dto);
            }
            this.dispose();

            decimal? peso       = 0;
            decimal? resultados = 0;
            if (lista.Count > 0)
            {                
                foreach (var item in lista)
                {
                    // Weights and results are summed independently, each skipping nulls. For
                    // example, weights 50 and 50 with results 30 and 40 give 100 and 70.
                    if(item.Peso != null)
                        peso            = peso + item.Peso;
                    if (item.Resultado != null)
                        resultados      = resultados + item.Resultado;
                }
                // As with goals, only the first row carries the totals, and the result total is
                // not divided or weighted.
                lista[0].TotalPeso      = peso;
                lista[0].TotalResultado = resultados;
            }
            return lista;        
        }

        /// <summary>
        /// Lists the performance comments of one evaluation: type id, type name, description and
        /// sequence from ordinals 0 to 3. No totals are computed.
        /// </summary>
        public List<DtoEvaluacionDesempeno> listarDesempeno(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador)
        {
            List<DtoEvaluacionDesempeno> lista      = new List<DtoEvaluacionDesempeno>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania" , ConstanteUtil.TipoDato.STRING, evaluadoCompania    ));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoId"       , ConstanteUtil.TipoDato.INT   , evaluadoId         ));            
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval"    , ConstanteUtil.TipoDato.INT   , secuenciaEval      ));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluador"        , ConstanteUtil.TipoDato.INT   , evaluador      ));            
            this._reader            = listarPorQuery("hrevaluacionempleado.listarDesempeno", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionDesempeno();
                
                if (!_reader.IsDBNull(0))
                    dto.TipoId                 = _reader.GetString(0);
                if (!_reader.IsDBNull(1))
                    dto.TipoNombre             = _reader.GetString(1);
                if (!_reader.IsDBNull(2))
                    dto.Descripcion            = _reader.GetString(2);
                if (!_reader.IsDBNull(3))
                    dto.Secuencia              = _reader.GetInt32(3);
                
                lista.Add(dto);
            }
            this.dispose();
            return lista;        
        }
       
        /// <summary>
        /// Lists the improvement actions of one evaluation from ordinals 0 to 3, with the deadline
        /// kept as a string. No totals are computed.
        /// </summary>
        public List<DtoEvaluacionAccion> listarAcciones(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador)
        {
            List<DtoEvaluacionAccion> lista         = new List<DtoEvaluacionAccion>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania" , ConstanteUtil.TipoDato.STRING, evaluadoCompania));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoId"       , ConstanteUtil.TipoDato.INT   , evaluadoId       ));            
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval"    , ConstanteUtil.TipoDato.INT   , secuenciaEval    ));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluador"        , ConstanteUtil.TipoDato.INT   , evaluador        ));            
            this._reader            = listarPorQuery("hrevaluacionempleado.listarAcciones", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionAccion();

                if (!_reader.IsDBNull(0))
                    dto.Accionesamejorar               = _reader.GetString(0);
                if (!_reader.IsDBNull(1))
                    dto.Propuesta                      = _reader.GetString(1);
                if (!_reader.IsDBNull(2))
                    dto.Plazo                          = _reader.GetString(2);
                if (!_reader.IsDBNull(3))
                    dto.Secuencia                      = _reader.GetInt32(3);

                lista.Add(dto);
            }
            this.dispose();
            return lista;        
        }

        /// <summary>
        /// Lists the review entries of one evaluation and turns the fulfilment flag into text that
        /// reads as a boolean.
        /// </summary>
        public List<DtoEvaluacionRevision> listarRevisiones(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador)
        {
            List<DtoEvaluacionRevision> lista       = new List<DtoEvaluacionRevision>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania" , ConstanteUtil.TipoDato.STRING, evaluadoCompania    ));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoId"       , ConstanteUtil.TipoDato.INT   , evaluadoId         ));            
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval"    , ConstanteUtil.TipoDato.INT   , secuenciaEval      ));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluador"        , ConstanteUtil.TipoDato.INT   , evaluador          ));            
            this._reader            = listarPorQuery("hrevaluacionempleado.listarRevisiones", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionRevision();

                if (!_reader.IsDBNull(0))
                    dto.Cumplio         = _reader.GetString(0);
                if (!_reader.IsDBNull(1))
                    dto.Descripcion     = _reader.GetString(1);
                if (!_reader.IsDBNull(2))
                    dto.Periodo         = _reader.GetString(2);
                if (!_reader.IsDBNull(3))
                    dto.Observacion     = _reader.GetString(3);
                if (!_reader.IsDBNull(4))
                    dto.Secuencia       = _reader.GetInt32(4);
                // Only the exact, case-sensitive value `"S"` becomes `"true"`; `"N"`, `"s"`, empty
                // and null all become `"false"`. A null column always ends as `"false"`, because
                // null never equals `"S"`.
                dto.Cumplio = UString.estaVacio(dto.Cumplio) ? "false" : dto.Cumplio == "S" ? "true" : "false";

                lista.Add(dto);
            }
            this.dispose();
            return lista;        
        }
        
        /// <summary>
        /// Lists the training needs of one evaluation. The query is filtered by company, evaluated
        /// employee and evaluation sequence only, with three parameters. Ordinals 0 to 6 are
        /// mapped, including the priority and course numbers as integers.
        /// </summary>
        public List<DtoEvaluacionCapacitacion> listarCapacitaciones(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador)
        {
            List<DtoEvaluacionCapacitacion> lista   = new List<DtoEvaluacionCapacitacion>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania" , ConstanteUtil.TipoDato.STRING, evaluadoCompania    ));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoId"       , ConstanteUtil.TipoDato.INT   , evaluadoId         ));            
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval"    , ConstanteUtil.TipoDato.INT   , secuenciaEval      ));
            this._reader            = listarPorQuery("hrevaluacionempleado.listarCapacitaciones", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionCapacitacion();

                if (!_reader.IsDBNull(0))
                    dto.Necesidad               = _reader.GetString(0);
                if (!_reader.IsDBNull(1))
                    dto.Capacitacion            = _reader.GetString(1);
                if (!_reader.IsDBNull(2))
                    dto.Prioridad               = _reader.GetInt32(2);
                if (!_reader.IsDBNull(3))
                    dto.CursoDescripcion        = _reader.GetString(3);
                if (!_reader.IsDBNull(4))
                    dto.Objetivo                = _reader.GetString(4);
                if (!_reader.IsDBNull(5))
                    dto.Secuencia               = _reader.GetInt32(5);
                if (!_reader.IsDBNull(6))
                    dto.Curso                   = _reader.GetInt32(6);

                lista.Add(dto);
            }
            this.dispose();
            return lista;        
        }
       
        /// <summary>
        /// Reads the visibility and edit flags for each evaluation section for one evaluator type.
        /// The query is filtered by evaluator type, company and evaluation sequence. Only the first
        /// row is used, and the method returns null when no row exists, so callers must handle a
        /// missing configuration.
        /// </summary>
        public DtoEvaluacionSeguridad  obtenerSeguridad(string evaluadoCompania, int evaluadoId, int secuenciaEval,string tipoEvaluador)
        {
            DtoEvaluacionSeguridad seguridad            = null;
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_tipo_evaluador"    , ConstanteUtil.TipoDato.STRING, tipoEvaluador));
            listaParam.Add(new ParametroPersistenciaGenerico("p_compania"       , ConstanteUtil.TipoDato.STRING   , evaluadoCompania));
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuencia"   , ConstanteUtil.TipoDato.INT   , secuenciaEval));
            this._reader            = listarPorQuery("hrevaluacionempleado.obtenerSeguridad", listaParam);            
            
            if (_reader.Read())
            {
                seguridad = new DtoEvaluacionSeguridad();
                 // Ordinals 0 to 7 hold the "view" flags and ordinals 8 to 17 the "enable" flags.
                 // The two groups are not in the same section order, so each ordinal has to be
                 // matched against the query individually.
                 if (!_reader.IsDBNull(0))
                    seguridad.AccionVer = _reader.GetString(0);
                if (!_reader.IsDBNull(1))
                    seguridad.CapacitacionVer = _reader.GetString(1);
                if (!_reader.IsDBNull(2))
                    seguridad.DesempenoVer = _reader.GetString(2);
                if (!_reader.IsDBNull(3))
                    seguridad.FaltaVer = _reader.GetString(3);
                if (!_reader.IsDBNull(4))
                    seguridad.ObjetivoVer = _reader.GetString(4);
                if (!_reader.IsDBNull(5))
                    seguridad.MetaVer = _reader.GetString(5);
                if (!_reader.IsDBNull(6))
                    seguridad.FuncionVer = _reader.GetString(6);
                if (!_reader.IsDBNull(7))
                    seguridad.CompetenciaVer = _reader.GetString(7);
                if (!_reader.IsDBNull(8))
                    seguridad.CompetenciaHabilitar = _reader.GetString(8);
                if (!_reader.IsDBNull(9))
                    seguridad.CompetenciaTecnicaHabilitar = _reader.GetString(9);
                if (!_reader.IsDBNull(10))
                    seguridad.FuncionHabilitar = _reader.GetString(10);
                if (!_reader.IsDBNull(11))
                    seguridad.MetaHabilitar = _reader.GetString(11);
                if (!_reader.IsDBNull(12))
                    seguridad.ObjetivoHabilitar = _reader.GetString(12);
                if (!_reader.IsDBNull(13))
                    seguridad.DesempenoHabilitar = _reader.GetString(13);
                if (!_reader.IsDBNull(14))
                    seguridad.CapacitacionHabilitar = _reader.GetString(14);
                if (!_reader.IsDBNull(15))
                    seguridad.AccionHabilitar = _reader.GetString(15);
                if (!_reader.IsDBNull(16))
                    seguridad.FaltaHabilitar = _reader.GetString(16);
                if (!_reader.IsDBNull(17))
                    seguridad.RevisionHabilitar = _reader.GetString(17);
            }
            this.dispose();
            return seguridad;        
        }

        /// <summary>
        /// Lists the merits and incidents of one evaluated employee within an evaluation sequence,
        /// filtered by company, employee and sequence. Ordinals 0 to 17 are mapped, and the total
        /// weight is then placed on the first row.
        /// </summary>
        public List<DtoEvaluacionMerito> listarMeritos(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador)
        {
            List<DtoEvaluacionMerito> lista             = new List<DtoEvaluacionMerito>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania"   , ConstanteUtil.TipoDato.STRING   , evaluadoCompania));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoId"         , ConstanteUtil.TipoDato.INT   , evaluadoId));            
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval"  , ConstanteUtil.TipoDato.INT   , secuenciaEval));
            this._reader            = listarPorQuery("hrevaluacionempleado.listarMeritos", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionMerito();
                if (!_reader.IsDBNull(0))
                    dto.CompanyOwner        = _reader.GetString(0);
                if (!_reader.IsDBNull(1))
                    dto.Secuencia                 = _reader.GetInt32(1);
                if (!_reader.IsDBNull(2))
                    dto.Empleado            = _reader.GetInt32(2);
                if (!_reader.IsDBNull(3))
                    dto.Tipo                = _reader.GetString(3);
                if (!_reader.IsDBNull(4))
                    dto.Descripcion        = _reader.GetString(4);
                if (!_reader.IsDBNull(5))
                    dto.Fecha           = _reader.GetDateTime(5);
                if (!_reader.IsDBNull(6))
                    dto.Responsable         = _reader.GetInt32(6);
                if (!_reader.IsDBNull(7))
                    dto.FlagSoloEnEvaluacion    = _reader.GetString(7);
                if (!_reader.IsDBNull(8))
                    dto.Clasificacion    = _reader.GetString(8);
                // The weight arrives as a double and is converted to decimal. `Convert.ToDecimal`
                // throws `OverflowException` when the double is NaN, infinite or outside the
                // decimal range.
                if (!_reader.IsDBNull(9))
                    dto.Peso = Convert.ToDecimal(_reader.GetDouble(9));
                if (!_reader.IsDBNull(10))
                    dto.EmpleadoEvaluador = _reader.GetInt32(10);
              
                if (!_reader.IsDBNull(11))
                    dto.Documento = _reader.GetString(11);
                if (!_reader.IsDBNull(12))
                    dto.DiasSuspension = _reader.GetInt32(12);
                if (!_reader.IsDBNull(13))
                    dto.FechaInicio = _reader.GetDateTime(13);
                if (!_reader.IsDBNull(14))
                    dto.FechaFin = _reader.GetDateTime(14);
                // `FlagNuevo` is taken from the query here, unlike `listarCompetencias`, which
                // sets it to `"N"` for every row.
                if (!_reader.IsDBNull(15))
                    dto.FlagNuevo = _reader.GetString(15);
                if (!_reader.IsDBNull(16))
                    dto.TipoIncidenteNombre = _reader.GetString(16);
                if (!_reader.IsDBNull(17))
                    dto.DescripcionFaltaMerito = _reader.GetString(17);


                lista.Add(dto);
            }
            this.dispose();

            decimal? total=0;
            if (lista.Count > 0)
            {                
                foreach (var item in lista)
                {
                    // Rows with a null weight are skipped. For example, weights 2.5, null and 1.5
                    // give `SumaPeso` = 4.0 on the first row, and an empty list gets no total.
                    if(item.Peso != null)
                        total            = total + item.Peso;                    
                }
                lista[0].SumaPeso      = total;                
            }
            return lista;        
        }

        
        /// <summary>
        /// Lists the evaluations of a period for one evaluator through the `listaSr` query.
        /// Ordinals 4 and 24 to 29 are not mapped, so the positions used here differ from
        /// `listarPorUnidadOperativa` and `listarConformidad` even though all three fill the same
        /// DTO type.
        /// </summary>
        public List<DtoHrEvaluacionperiodoListEvaluar> listar(int empleadoevaluador,string compania, int secuencia)
        {
            List<DtoHrEvaluacionperiodoListEvaluar> lista      = new List<DtoHrEvaluacionperiodoListEvaluar>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_compania"    , ConstanteUtil.TipoDato.STRING   , compania));
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval" , ConstanteUtil.TipoDato.INT   , secuencia));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluador", ConstanteUtil.TipoDato.INT   , empleadoevaluador));            
            this._reader            = listarPorQuery("hrevaluacionempleado.listaSr", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoHrEvaluacionperiodoListEvaluar();
                if (!_reader.IsDBNull(0))
                    dto.Empleado                = _reader.GetInt32(0);
                if (!_reader.IsDBNull(1))
                    dto.Nombrecompleto          = _reader.GetString(1);
                if (!_reader.IsDBNull(2))
                    dto.secuenciaeval           = _reader.GetInt32(2);
                if (!_reader.IsDBNull(3))
                    dto.Periodo                 = _reader.GetString(3);                
                if (!_reader.IsDBNull(5))
                    dto.Funciones               = _reader.GetDecimal(5);
                if (!_reader.IsDBNull(6))
                    dto.ObjetivosPeriodo        = _reader.GetDecimal(6);
                if (!_reader.IsDBNull(7))
                    dto.Objetivos_empleado      = _reader.GetDecimal(7);
                if (!_reader.IsDBNull(8))
                    dto.Companyowner            = _reader.GetString(8);
                if (!_reader.IsDBNull(9))
                    dto.Fechaevaluacion         = _reader.GetDateTime(9);
                if (!_reader.IsDBNull(10))
                    dto.Estado                  = _reader.GetString(10);                
                if (!_reader.IsDBNull(11))
                    dto.Centrocostos            = _reader.GetString(11);
                if (!_reader.IsDBNull(12))
                    dto.Localname               = _reader.GetString(12);
                if (!_reader.IsDBNull(13))
                    dto.Personaant              = _reader.GetString(13);                
                if (!_reader.IsDBNull(14))
                    dto.Tipo                    = _reader.GetString(14);
                if (!_reader.IsDBNull(15))
                    dto.Evaluador               = _reader.GetString(15);
                if (!_reader.IsDBNull(16))
                    dto.NombreEstado            = _reader.GetString(16);

                if (!_reader.IsDBNull(17))
                    dto.TipoEvaluador            = _reader.GetString(17);
                if (!_reader.IsDBNull(18))
                    dto.Documento            = _reader.GetString(18);
                if (!_reader.IsDBNull(19))
                    dto.UnidadOperativa            = _reader.GetString(19);
                if (!_reader.IsDBNull(20))
                    dto.verColumnaCompetencias   = _reader.GetString(20);
                if (!_reader.IsDBNull(21))
                    dto.verColumnaFunciones      = _reader.GetString(21);
                if (!_reader.IsDBNull(22))
                    dto.verColumnaObjPuesto      = _reader.GetString(22);
                if (!_reader.IsDBNull(23))
                    dto.verColumnaObjEmpleado    = _reader.GetString(23);
                if (!_reader.IsDBNull(30))
                    dto.verColumnaIncidentesCriticos  = _reader.GetString(30);
                if (!_reader.IsDBNull(31))
                    dto.verColumnaFortalezasDebilidades = _reader.GetString(31);
                if (!_reader.IsDBNull(32))
                    dto.verColumnaNecesidadesCapacitacion  = _reader.GetString(32);
                if (!_reader.IsDBNull(33))
                    dto.verColumnaAccionesMejoras        = _reader.GetString(33);
                // The competency and incident scores arrive as doubles and are cast to nullable
                // decimal. The explicit cast throws `OverflowException` for NaN, infinity or
                // values outside the decimal range.
                if (!_reader.IsDBNull(34))
                    dto.Compentencias               = (decimal?)_reader.GetDouble(34);
                if (!_reader.IsDBNull(35))
                    dto.Incidentes                  = (decimal?)_reader.GetDouble(35);
                
                
                lista.Add(dto);
            }
            this.dispose();
            return lista;
        }

        /// <summary>
        /// Returns the latest improvement-action date for a company, sequence and optional
        /// evaluator. The method always returns a DTO, never null; when there are no rows or every
        /// value is null, `Fechaevaluacion` stays at its default.
        /// </summary>
        public DtoHrEvaluacionperiodoListEvaluar obtenerFechaAccionMejora(int? empleadoevaluador, string compania, int secuencia)
        {
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            // An evaluator id of 0 is sent as a null parameter, so callers can pass 0 to mean "no
            // specific evaluator".
            if (empleadoevaluador == 0)
                empleadoevaluador = null;
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania", ConstanteUtil.TipoDato.STRING, compania));
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval", ConstanteUtil.TipoDato.INT, secuencia));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluador", ConstanteUtil.TipoDato.INT, empleadoevaluador));            
            this._reader            = listarPorQuery("hrevaluacionempleado.obtenerFechaMaxAccionMejora", listaParam);
            var dto = new DtoHrEvaluacionperiodoListEvaluar();
            // Every row is read, and each non-null date overwrites the previous one, so the value
            // kept is the last non-null date in query order.
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0))
                    dto.Fechaevaluacion                = _reader.GetDateTime(0);               
            }
            this.dispose();
            return dto;
        }
        
        /// <summary>
        /// Same pattern as `obtenerFechaAccionMejora`, but filtered by evaluator type instead of
        /// evaluator id, and returning a `DtoEvaluacionEmpleado`. The last non-null date read wins,
        /// and a non-null DTO is returned even when nothing matches.
        /// </summary>
        public DtoEvaluacionEmpleado obtenerFechaAccionMejoraPorEmpleado(string tipoEvaluador, string compania, int secuencia)
        {
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluadoCompania", ConstanteUtil.TipoDato.STRING, compania));
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval", ConstanteUtil.TipoDato.INT, secuencia));
            listaParam.Add(new ParametroPersistenciaGenerico("p_tipoevaluador", ConstanteUtil.TipoDato.STRING, tipoEvaluador));           
            this._reader            = listarPorQuery("hrevaluacionempleado.obtenerFechaAccionMejoraPorEmpleado", listaParam);
            var dto = new DtoEvaluacionEmpleado();
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0))
                    dto.FechaAccionesMejora                = _reader.GetDateTime(0);               
            }
            this.dispose();
            return dto;
        }
        
        /// <summary>
        /// Lists an employee's own objectives with the same column layout as `listarObjetivos`, but
        /// from a different query with `par_`-prefixed parameter names. No totals are computed, so
        /// `TotalPeso` and `TotalResultado` stay unset on every row.
        /// </summary>
        public List<DtoEvaluacionObjetivo> listarObjetivoEmpleado(int empleadoevaluador, string compania, int secuencia, int evaluadoId)
        {
            List<DtoEvaluacionObjetivo> lista      = new List<DtoEvaluacionObjetivo>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("par_companyowner", ConstanteUtil.TipoDato.STRING, compania));
            listaParam.Add(new ParametroPersistenciaGenerico("par_empleado", ConstanteUtil.TipoDato.INT, evaluadoId));
            listaParam.Add(new ParametroPersistenciaGenerico("par_secuenciaeval", ConstanteUtil.TipoDato.INT, secuencia));
            listaParam.Add(new ParametroPersistenciaGenerico("par_evaluador"      , ConstanteUtil.TipoDato.INT, empleadoevaluador));            
            this._reader            = listarPorQuery("hrevaluacionempleado.objetivoempleado", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoEvaluacionObjetivo();
                if (!_reader.IsDBNull(0))
                    dto.Empleado               = _reader.GetInt32(0);
                if (!_reader.IsDBNull(1))
                    dto.CompanyOwner           = _reader.GetString(1);
                if (!_reader.IsDBNull(2))
                    dto.Objetivo               = _reader.GetInt32(2);
                if (!_reader.IsDBNull(3))
                    dto.SecuenciaEval          = _reader.GetInt32(3);
                if (!_reader.IsDBNull(4))
                    dto.EmpleadoEvaluador      = _reader.GetInt32(4);
                if (!_reader.IsDBNull(5))
                    dto.Descripcion            = _reader.GetString(5);
                if (!_reader.IsDBNull(6))
                    dto.Peso                   = _reader.GetDecimal(6);
                if (!_reader.IsDBNull(7))
                    dto.Calificacion           = _reader.GetDecimal(7);
                if (!_reader.IsDBNull(8))
                    dto.Comentarios            = _reader.GetString(8);
                                
                
                lista.Add(dto);
            }
            this.dispose();
            return lista;
        }

        /// <summary>
        /// Loads the evaluation matching the DTO's four key values and saves it back through
        /// `actualizar`. No field is changed before saving, and unlike `coreActualizar` no
        /// modification time or user is stamped.
        /// </summary>
        public void solicitarRevision(DtoHrEvaluacionperiodoListEvaluar dto, UsuarioActual usuarioActual)
        {            
            HrEvaluacionempleadoPk id = new HrEvaluacionempleadoPk();
            id.Companyowner       = dto.Companyowner;
            id.Empleado           = dto.Empleado; 
            id.Empleadoevaluador  = dto.EmpleadoEvaluador;
            // `Convert.ToInt32` receives the nullable sequence as an object, so a missing sequence
            // becomes 0 rather than throwing an exception.
            id.Secuenciaeval      = Convert.ToInt32(dto.secuenciaeval);
            HrEvaluacionempleado bean = this.obtenerPorId(id.obtenerArreglo());
            this.actualizar(bean);            
        }
        
        /// <summary>
        /// Same load-and-save sequence as `solicitarRevision`. It builds the key from the DTO,
        /// reloads the entity and passes it to `actualizar` without changing any field or audit
        /// stamp.
        /// </summary>
        public void instanciarComite(DtoHrEvaluacionperiodoListEvaluar dto, UsuarioActual usuarioActual)
        {            
            HrEvaluacionempleadoPk id = new HrEvaluacionempleadoPk();
            id.Companyowner       = dto.Companyowner;
            id.Empleado           = dto.Empleado; 
            id.Empleadoevaluador  = dto.EmpleadoEvaluador;
            id.Secuenciaeval      = Convert.ToInt32(dto.secuenciaeval);
            HrEvaluacionempleado evaluaindividual = this.obtenerPorId(id.obtenerArreglo());
            this.actualizar(evaluaindividual);
        }

        /// <summary>
        /// Lists evaluations for one operating unit. The `empleadoevaluador` argument is sent under
        /// the parameter name `p_evaluado`. Ordinals 0 to 23 are mapped in a layout of their own,
        /// where the incident score comes at ordinal 4 as a decimal and the evaluator id at ordinal
        /// 19.
        /// </summary>
        public List<DtoHrEvaluacionperiodoListEvaluar> listarPorUnidadOperativa(int empleadoevaluador, string compania, int? secuencia)
        {
            // A sequence of 0 is sent as a null parameter, so callers can pass 0 to mean "no
            // specific evaluation sequence".
            if (secuencia == 0)
                secuencia = null;
            List<DtoHrEvaluacionperiodoListEvaluar> lista = new List<DtoHrEvaluacionperiodoListEvaluar>();
            List<ParametroPersistenciaGenerico> listaParam = new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.STRING, compania));
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval", ConstanteUtil.TipoDato.INT, secuencia));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluado", ConstanteUtil.TipoDato.INT, empleadoevaluador));
            this._reader = listarPorQuery("hrevaluacionempleado.listarPorUnidadOperativa", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoHrEvaluacionperiodoListEvaluar();
                if (!_reader.IsDBNull(0))
                    dto.Empleado                = _reader.GetInt32(0);
                if (!_reader.IsDBNull(1))
                    dto.Nombrecompleto          = _reader.GetString(1);
                if (!_reader.IsDBNull(2))
                    dto.secuenciaeval           = _reader.GetInt32(2);
                if (!_reader.IsDBNull(3))
                dto.Periodo                 = _reader.GetString(3);
                
                if (!_reader.IsDBNull(4))
                    dto.Incidentes              = _reader.GetDecimal(4);
                // The competency score is read as a double and cast to decimal, with the same
                // `OverflowException` risk for NaN or out-of-range values as in `listar`.
                if (!_reader.IsDBNull(5))
                    dto.Compentencias           = (decimal?)_reader.GetDouble(5);
                if (!_reader.IsDBNull(6))
                    dto.Funciones               = _reader.GetDecimal(6);
                if (!_reader.IsDBNull(7))
                    dto.ObjetivosPeriodo        = _reader.GetDecimal(7);
                if (!_reader.IsDBNull(8))
                    dto.Objetivos_empleado      = _reader.GetDecimal(8);
                if (!_reader.IsDBNull(9))
                    dto.Companyowner            = _reader.GetString(9);
                
                if (!_reader.IsDBNull(10))
                    dto.Fechaevaluacion         = _reader.GetDateTime(10);
                if (!_reader.IsDBNull(11))
                    dto.Estado                  = _reader.GetString(11);                
                if (!_reader.IsDBNull(12))
                    dto.Centrocostos            = _reader.GetString(12);
                if (!_reader.IsDBNull(13))
                    dto.Localname               = _reader.GetString(13);
                if (!_reader.IsDBNull(14))
                    dto.Personaant              = _reader.GetString(14);                
                if (!_reader.IsDBNull(15))
                    dto.Tipo                    = _reader.GetString(15);
                if (!_reader.IsDBNull(16))
                    dto.Evaluador               = _reader.GetString(16);
                if (!_reader.IsDBNull(17))
                    dto.NombreEstado            = _reader.GetString(17);
                if (!_reader.IsDBNull(18))
                    dto.TipoEvaluador           = _reader.GetString(18);
                if (!_reader.IsDBNull(19))
                    dto.EmpleadoEvaluador                = _reader.GetInt32(19);
                if (!_reader.IsDBNull(20))
                    dto.verColumnaCompetencias          = _reader.GetString(20);
                if (!_reader.IsDBNull(21))
                    dto.verColumnaFunciones             = _reader.GetString(21);
                if (!_reader.IsDBNull(22))
                    dto.verColumnaObjPuesto             = _reader.GetString(22);
                if (!_reader.IsDBNull(23))
                    dto.verColumnaObjEmpleado           = _reader.GetString(23);
                               
                
                lista.Add(dto);
            }
            this.dispose();
            return lista;
        }

        /// <summary>
        /// Runs the paged conformity listing and fills the given paging object in place, returning
        /// that same instance. Filters come from `filtro`. `RegistroInicio` is sent as
        /// `p_numpagina` and `CantidadRegistrosDevolver` as `p_numregistros`, so the query decides
        /// how those two values select the page.
        /// </summary>
        public ParametroPaginacionGenerico listarConformidad(ParametroPaginacionGenerico paginacion, FiltroPaginacionEmpleado filtro)
        {
            int totalRegistros = 0;
            List<DtoHrEvaluacionperiodoListEvaluar> lista      = new List<DtoHrEvaluacionperiodoListEvaluar>();
            List<ParametroPersistenciaGenerico> listaParam= new List<ParametroPersistenciaGenerico>();
            listaParam.Add(new ParametroPersistenciaGenerico("p_compania"    , ConstanteUtil.TipoDato.STRING   , filtro.IdCompaniaSocio));
            listaParam.Add(new ParametroPersistenciaGenerico("p_secuenciaEval" , ConstanteUtil.TipoDato.INT   , filtro.Secuencia));
            listaParam.Add(new ParametroPersistenciaGenerico("p_evaluador"  , ConstanteUtil.TipoDato.INT   ,filtro.EmpleadoId));   
            listaParam.Add(new ParametroPersistenciaGenerico("p_unidad"  , ConstanteUtil.TipoDato.STRING   , filtro.IdUnidadOperativa));

            listaParam.Add(new ParametroPersistenciaGenerico("p_numpagina"     , ConstanteUtil.TipoDato.INT        , paginacion.RegistroInicio));
            listaParam.Add(new ParametroPersistenciaGenerico("p_numregistros"  , ConstanteUtil.TipoDato.INT        , paginacion.CantidadRegistrosDevolver));            
            
            
            this._reader            = listarPorQuery("hrevaluacionempleado.listarConformidad", listaParam);
            while (_reader.Read())
            {
                var dto = new DtoHrEvaluacionperiodoListEvaluar();
                if (!_reader.IsDBNull(0))
                    dto.Companyowner            = _reader.GetString(0);
                if (!_reader.IsDBNull(1))
                    dto.secuenciaeval           = _reader.GetInt32(1);
                if (!_reader.IsDBNull(2))
                    dto.Empleado                = _reader.GetInt32(2);
                if (!_reader.IsDBNull(3))
                    dto.EmpleadoEvaluador       = _reader.GetInt32(3);
                         if (!_reader.IsDBNull(4))
                    dto.FlagPresento            = _reader.GetString(4);
                if (!_reader.IsDBNull(5))
                    dto.Nombrecompleto          = _reader.GetString(5);
                if (!_reader.IsDBNull(6))
                    dto.Periodo                 = _reader.GetString(6);                
                if (!_reader.IsDBNull(7))
                    dto.Incidentes               = _reader.GetDecimal(7);
                if (!_reader.IsDBNull(8))
                    dto.Compentencias        = _reader.GetDecimal(8);
                if (!_reader.IsDBNull(9))
                    dto.Funciones      = _reader.GetDecimal(9);
                if (!_reader.IsDBNull(10))
                    dto.Objetivos               = _reader.GetDecimal(10);
                if (!_reader.IsDBNull(11))
                    dto.Objetivos_empleado      = _reader.GetDecimal(11);
                if (!_reader.IsDBNull(12))
                    dto.Fechaevaluacion         = _reader.GetDateTime(12);
                if (!_reader.IsDBNull(13))
                    dto.Estado                  = _reader.GetString(13);                
                if (!_reader.IsDBNull(14))
                    dto.Centrocostos            = _reader.GetString(14);
                if (!_reader.IsDBNull(15))
                    dto.Localname               = _reader.GetString(15);
                if (!_reader.IsDBNull(16))
                    dto.Personaant              = _reader.GetString(16);                
                if (!_reader.IsDBNull(17))
                    dto.Evaluador               = _reader.GetString(17);
                if (!_reader.IsDBNull(18))
                    dto.TipoEvaluador           = _reader.GetString(18);
                if (!_reader.IsDBNull(19))
                    dto.Tipo                    = _reader.GetString(19);
                
                if (!_reader.IsDBNull(20))
                    dto.FlagRevision            = _reader.GetString(20);
                // The total row count travels as ordinal 21 on every row and is overwritten each
                // time. The value kept is the last row's count, and it stays 0 when the page is
                // empty.
                if (!_reader.IsDBNull(21))
                    totalRegistros              = _reader.GetInt32(21);
                if (!_reader.IsDBNull(22))
                    dto.NombreEstado            = _reader.GetString(22);
                if (!_reader.IsDBNull(23))
                    dto.verColumnaCompetencias          = _reader.GetString(23);
                if (!_reader.IsDBNull(24))
                    dto.verColumnaFunciones          = _reader.GetString(24);
                if (!_reader.IsDBNull(25))
                    dto.verColumnaObjPuesto          = _reader.GetString(25);
                if (!_reader.IsDBNull(26))
                    dto.verColumnaObjEmpleado          = _reader.GetString(26);
                
                lista.Add(dto);
            }
            this.dispose();
            // The reader is already disposed, so the paging object receives only in-memory values:
            // the total count and the list for this page.
            paginacion.RegistroEncontrados = totalRegistros;
            paginacion.ListaResultado         = lista;
                        

            return paginacion;
        }
        
        /// <summary>
        /// Marks each listed evaluation as presented. For each DTO in order, it loads the entity by
        /// its four key values, sets `Flagpresento` to `"S"` and saves it through the inherited
        /// single-entity `actualizar`. An empty list does nothing.
        /// </summary>
        public void actualizar(List<DtoHrEvaluacionperiodoListEvaluar> lista)
        {                        
            foreach (DtoHrEvaluacionperiodoListEvaluar dto in lista)
            {
                HrEvaluacionempleado bean = new HrEvaluacionempleado();
                HrEvaluacionempleadoPk id = new HrEvaluacionempleadoPk();
                id.Companyowner       = dto.Companyowner;
                id.Empleado           = dto.Empleado;
                id.Empleadoevaluador  = dto.EmpleadoEvaluador;
                // Unlike `solicitarRevision`, this reads `.Value`, so a DTO with no sequence
                // throws `InvalidOperationException` before any lookup.
                id.Secuenciaeval      = Convert.ToInt32(dto.secuenciaeval.Value);

                // If no entity matches the key, the lookup gives null and setting `Flagpresento`
                // throws `NullReferenceException`, so every DTO must refer to an existing
                // evaluation.
                bean = this.obtenerPorId(id.obtenerArreglo());
                bean.Flagpresento = "S";                
                this.actualizar(bean);
            }
        }
        
    }
}
