/*
 * Reads CTS records for the payroll module through named queries and maps each result row into
 * DTOs by column position. Every listing method builds a list of typed parameters and runs a query
 * whose key starts with the same string given to the base constructor. It then walks the inherited
 * _reader field until Read returns false and calls dispose before returning. Because _reader is
 * one shared field, each method finishes its loop before another query assigns it again. The
 * paginated listing runs a count query and a page query with one parameter list and stores both
 * results on the paging object it was given.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.EntityFrameworkCore;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.constante;
using net.ralbezo.spring.planilla.dominio;

namespace net.ralbezo.spring.planilla.dao.impl
{
    public class PrCtsDaoImpl : GenericoDaoImpl<PrCts>
    {
        IServiceProvider servicioProveedor;
        /// <summary>
        /// The "prcts" name passed to the base matches the prefix of every query key used in this
        /// class.
        /// </summary>
        public PrCtsDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor)
             : base(context, "prcts")
        {
            this.servicioProveedor = _servicioProveedor;
        }
        
        /// <summary>
        /// Neither argument is checked, so an id of 0 is sent as 0 rather than as null, unlike in
        /// listarPorEmpleado. A row whose column 0 is null still yields a DTO, with Nombre left at
        /// its default and only Id set.
        /// </summary>
        public List<DtoTablaEntero> listarPeriodoPagadoPorEmpleado(int idEmpleado, String idCompania)
        {
            IList<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoTablaEntero> lista = new List<DtoTablaEntero>();
            parametros.Add(new ParametroPersistenciaGenerico("p_id_empleado", ConstanteUtil.TipoDato.NUMERO, idEmpleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_id_compania", ConstanteUtil.TipoDato.CADENA, idCompania));
            _reader = this.listarPorQuery("prcts.listarPeriodoPagadoPorEmpleado", parametros);
            while (_reader.Read())
            {
                DtoTablaEntero dto = new DtoTablaEntero();
                
                // Ordinals must follow the select list of the named query; if a column is
                // reordered, the wrong getter reads it and either throws on a type mismatch or
                // fills the wrong field.
                if (!_reader.IsDBNull(0)) { dto.Nombre = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.Id = _reader.GetInt32(1); }
                
                lista.Add(dto);
            }
            // Called once the loop has consumed every row and before the list is returned; the
            // DTOs hold copied values, not the reader.
            this.dispose();
            
            return lista;
        }  
        
        /// <summary>
        /// Fills and returns the same ParametroPaginacionGenerico it receives, and also changes the
        /// caller's filter object, because flagged ids and an empty company are overwritten with
        /// null before they are bound.
        /// </summary>
        public ParametroPaginacionGenerico listarPorEmpleado(ParametroPaginacionGenerico paginacion,
                                                        FiltroPaginacionCtsPorEmpleado filtro)
        {
            IList<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoCts> lista = new List<DtoCts>();
            
            //NULOS
            if (UInteger.esCeroOrNulo(filtro.idEmpleado))
            {
                // A value flagged by esCeroOrNulo is bound as a database null instead of as a
                // number, and the caller sees null in the filter afterwards.
                filtro.idEmpleado = null;
            }
            if (UString.estaVacio(filtro.idCompania))
            {
                // An empty company string is likewise replaced by null so the query gets no
                // company value.
                filtro.idCompania = null;
            }
            if (UInteger.esCeroOrNulo(filtro.numeroCts))
            {
                filtro.numeroCts = null;
            }

            //PARAMETROS CONSULTA
            parametros.Add(new ParametroPersistenciaGenerico("p_id_empleado", ConstanteUtil.TipoDato.NUMERO, filtro.idEmpleado));
            // These names must match the placeholders of both the count query and the page query,
            // since the same list feeds each.
            parametros.Add(new ParametroPersistenciaGenerico("p_numero_cts", ConstanteUtil.TipoDato.NUMERO, filtro.numeroCts));
            parametros.Add(new ParametroPersistenciaGenerico("p_id_compania", ConstanteUtil.TipoDato.CADENA, filtro.idCompania));
            
          
            // The count runs with the same parameter list as the page query, so both apply the
            // same filter. RegistroEncontrados is the full match count, not the page size. For
            // example, 45 matches with a page size of 10 gives cantidad = 45 and at most 10 DTOs.
            Int32 cantidad = contar("prcts.listarPorEmpleadoContar", parametros);
            // Runs after the count and reuses the parameter list unchanged, so the page is drawn
            // from the same matches that were counted.
            _reader = listarConPaginacion(paginacion, parametros, "prcts.listarPorEmpleadoPaginacion");
            
            while (_reader.Read())
            {
               DtoCts dto = new DtoCts();
               // Thirteen columns, 0 to 12, map in select-list order; a null column leaves its
               // field at the default, and column 12 is read as an integer into detalle.
               if (!_reader.IsDBNull(0)){dto.numeroCts = _reader.GetInt32(0);}
                if (!_reader.IsDBNull(1)){ dto.tiempoACancelar = _reader.GetString(1);}
                if (!_reader.IsDBNull(2)){ dto.fechaInicio = _reader.GetDateTime(2);}
                if (!_reader.IsDBNull(3)){ dto.fechaFin = _reader.GetDateTime(3);}
                if (!_reader.IsDBNull(4)){ dto.indemnizacionAnual = _reader.GetDecimal(4);}
                if (!_reader.IsDBNull(5)){ dto.tipoCambio = _reader.GetDecimal(5);}
                if (!_reader.IsDBNull(6)){ dto.montoLocal = _reader.GetDecimal(6);}
                if (!_reader.IsDBNull(7)){ dto.montoDolar = _reader.GetDecimal(7);}
                if (!_reader.IsDBNull(8)){ dto.remuneracion = _reader.GetDecimal(8);}
                if (!_reader.IsDBNull(9)){ dto.bancoNombre = _reader.GetString(9);}
                if (!_reader.IsDBNull(10)){ dto.monedaId = _reader.GetString(10);}
                if (!_reader.IsDBNull(11)){ dto.numeroCuentaCts = _reader.GetString(11);}
                if (!_reader.IsDBNull(12)){ dto.detalle = _reader.GetInt32(12);}
                lista.Add(dto);
            }
            this.dispose();
            
            // Set after dispose, from the count taken before the page query ran.
            paginacion.RegistroEncontrados = cantidad;
            paginacion.ListaResultado = lista;
            return paginacion;
        }

        /// <summary>
        /// Returns the certificate rows for an optional CTS number and employee. Both ids flagged
        /// by esCeroOrNulo become null, while compania is bound exactly as passed, with no
        /// empty-string check.
        /// </summary>
        public List<DtoCts> listarCertificado(int? numeroCts, 
                                              int? empleado, 
                                              string compania)
        {
            IList<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoCts> lista = new List<DtoCts>();
            
            if (UInteger.esCeroOrNulo(numeroCts))
            {
                numeroCts = null;
            }
            if (UInteger.esCeroOrNulo(empleado))
            {
                empleado = null;
            }
            
            
            // These names lack the id_ part used by the other two queries in this class; each
            // parameter list must match the placeholders of its own query.
            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.NUMERO, empleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_numero_cts", ConstanteUtil.TipoDato.NUMERO, numeroCts));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.CADENA, compania));
            
            _reader = this.listarPorQuery("prcts.traerCts", parametros);
            while (_reader.Read())
            {
                DtoCts dto = new DtoCts();
                // Forty-three columns, 0 to 42, are read by position, so inserting a column in the
                // query shifts every later ordinal and this block has to change with it.
                if (!_reader.IsDBNull(0)) { dto.empleado = _reader.GetInt32(0); }
                if (!_reader.IsDBNull(1)) { dto.nombreCompleto = _reader.GetString(1); }
                if (!_reader.IsDBNull(2)) { dto.fechaPago = _reader.GetDateTime(2); }
                if (!_reader.IsDBNull(3)) { dto.fechaInicioContrato = _reader.GetDateTime(3); }
                if (!_reader.IsDBNull(4)) { dto.fechaInicio = _reader.GetDateTime(4); }
                if (!_reader.IsDBNull(5)) { dto.fechaFin = _reader.GetDateTime(5); }
                if (!_reader.IsDBNull(6)) { dto.remuneracion = _reader.GetDecimal(6); }
                if (!_reader.IsDBNull(7)) { dto.iml = _reader.GetDecimal(7); }
                if (!_reader.IsDBNull(8)) { dto.indemnizacionAnual = _reader.GetDecimal(8); }
                if (!_reader.IsDBNull(9)) { dto.tiempoACancelar = _reader.GetString(9); }
                if (!_reader.IsDBNull(10)) { dto.tiempoValorizado = _reader.GetDecimal(10); }
                if (!_reader.IsDBNull(11)) { dto.tipoCambio = _reader.GetDecimal(11); }
                if (!_reader.IsDBNull(12)) { dto.montoLocal = _reader.GetDecimal(12); }
                if (!_reader.IsDBNull(13)) { dto.montoDolar = _reader.GetDecimal(13); }
                if (!_reader.IsDBNull(14)) { dto.descripcion = _reader.GetString(14); }
                if (!_reader.IsDBNull(15)) { dto.detallemontolocal = _reader.GetDecimal(15); }
                if (!_reader.IsDBNull(16)) { dto.monedaCuentaCTS = _reader.GetString(16); }
                if (!_reader.IsDBNull(17)) { dto.banco = _reader.GetString(17); }
                if (!_reader.IsDBNull(18)) { dto.numeroCts = _reader.GetInt32(18); }
                if (!_reader.IsDBNull(19)) { dto.estadoCts = _reader.GetString(19); }
                if (!_reader.IsDBNull(20)) { dto.prFechaPago = _reader.GetDateTime(20); }
                if (!_reader.IsDBNull(21)) { dto.maFechaPago = _reader.GetDateTime(21); }
                if (!_reader.IsDBNull(22)) { dto.fechaIngreso = _reader.GetDateTime(22); }
                if (!_reader.IsDBNull(23)) { dto.unidadNegocioAsignada = _reader.GetString(23); }
                if (!_reader.IsDBNull(24)) { dto.fechaCese = _reader.GetDateTime(24); }
                if (!_reader.IsDBNull(25)) { dto.estadoEmpleado = _reader.GetString(25); }
                if (!_reader.IsDBNull(26)) { dto.tipoCancelacion = _reader.GetString(26); }
                if (!_reader.IsDBNull(27)) { dto.numeroCuentaCts = _reader.GetString(27); }
                if (!_reader.IsDBNull(28)) { dto.centroCostos = _reader.GetString(28); }
                if (!_reader.IsDBNull(29)) { dto.cargo = _reader.GetString(29); }
                if (!_reader.IsDBNull(30)) { dto.registroPatronalPlanilla = _reader.GetString(30); }
                if (!_reader.IsDBNull(31)) { dto.secuencia = _reader.GetInt32(31); }
                if (!_reader.IsDBNull(32)) { dto.bancoNombre = _reader.GetString(32); }
                if (!_reader.IsDBNull(33)) { dto.documento = _reader.GetString(33); }
                if (!_reader.IsDBNull(34)) { dto.empleador = _reader.GetString(34); }
                if (!_reader.IsDBNull(35)) { dto.ruc = _reader.GetString(35); }
                if (!_reader.IsDBNull(36)) { dto.direccion = _reader.GetString(36); }
                if (!_reader.IsDBNull(37)) { dto.codigoCargo = _reader.GetInt32(37); }
                if (!_reader.IsDBNull(38)) { dto.montoInteres = _reader.GetDecimal(38); }
                if (!_reader.IsDBNull(39)) { dto.retencionJudicial = _reader.GetDecimal(39); }
                if (!_reader.IsDBNull(40)) { dto.montoCancelar = _reader.GetDecimal(40); }
                if (!_reader.IsDBNull(41)) { dto.montoDepositar = _reader.GetDecimal(41); }
                if (!_reader.IsDBNull(42)) { dto.monedaDescripcionLargaCuentaCTS = _reader.GetString(42); }
                
              
                lista.Add(dto);
            }
            // Called only after the last row is read; the full list is built before it returns.
            this.dispose();
            
            return lista;
        }  
        
        /// <summary>
        /// Passes the array from pk.obtenerArreglo to the inherited lookup. pk is dereferenced
        /// directly, so a null key throws before any query runs.
        /// </summary>
        public PrCts obtenerPorId(PrCtsPk pk)
        {
            return obtenerPorId(pk.obtenerArreglo());
        }


    }
}
