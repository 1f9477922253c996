/*
 * Accesses loan current-account rows in two ways: a LINQ query over the entity set for one loan's
 * entries, and named queries for a delete and a paginated listing. The named-query methods build
 * typed parameter lists for query keys that share the base constructor's name as their prefix. The
 * listing reads the inherited _reader field row by row into DTOs and calls dispose when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Microsoft.EntityFrameworkCore;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.dominio;

namespace net.ralbezo.spring.planilla.dao.impl
{

    public class PrCuentacorrienteDaoImpl : GenericoDaoImpl<PrCuentacorriente>
    {
        IServiceProvider servicioProveedor;
        public PrCuentacorrienteDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor)
             : base(context, "prcuentacorriente")
        {
            this.servicioProveedor = _servicioProveedor;
        }

        
        /// <summary>
        /// Deletes through the named statement, binding company, loan type, loan number and
        /// employee; null arguments are bound as given and the method returns nothing.
        /// </summary>
        public void eliminarPorSentencia(int? nroprestamo,
                                         int? empleado, 
                                         string companiasocio, 
                                         string tipoprestamo)
        {
            IList<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            // These names carry no p_ prefix, unlike the listing's parameter, and must match the
            // placeholders of the delete statement.
            parametros.Add(new ParametroPersistenciaGenerico("compania", ConstanteUtil.TipoDato.CADENA, companiasocio));
            parametros.Add(new ParametroPersistenciaGenerico("tipo", ConstanteUtil.TipoDato.CADENA, tipoprestamo));
            parametros.Add(new ParametroPersistenciaGenerico("numero", ConstanteUtil.TipoDato.NUMERO, nroprestamo));
            parametros.Add(new ParametroPersistenciaGenerico("empleado", ConstanteUtil.TipoDato.NUMERO, empleado));
            this.ejecutarPorQuery("prcuentacorriente.eliminarporprestamo", parametros);
        }


      /// <summary>
      /// Every filter is always applied, so a null employee or loan number is compared against the
      /// column rather than ignored. Entries come back ascending by Periodo whatever order they are
      /// stored in.
      /// </summary>
      public List<PrCuentacorriente> listarPorPrestamo(String companiaSocio, int? idEmpleado,
                                    String idTipoPrestamo, int? nroPrestamo)
      {
            var criteria = getCriteria();

            criteria = criteria.Where(p => p.Empleado == idEmpleado);
            criteria = criteria.Where(p => p.Nroprestamo == nroPrestamo);
            criteria = criteria.Where(p => p.Tipoprestamo == idTipoPrestamo);
            criteria = criteria.Where(p => p.Companiasocio == companiaSocio);
            criteria = criteria.OrderBy(p => p.Periodo);
            // The four filters and the ordering are combined first and only materialized here.
            return criteria.ToList();
      }
  
        public PrCuentacorriente obtenerPorId(PrCuentacorrientePk pk)
        {
            // Passes the array from pk.obtenerArreglo to the inherited lookup; a null pk throws
            // here.
            return obtenerPorId(pk.obtenerArreglo());
        }




        /// <summary>
        /// Only the employee id filters this listing, and it is bound without any zero or null
        /// check. The count and page queries share the parameter list, so RegistroEncontrados holds
        /// the total match count while ListaResultado holds just the current page.
        /// </summary>
        public ParametroPaginacionGenerico listarCuentaCorriente(ParametroPaginacionGenerico paginacion, FiltroPaginacionCuentaCorriente filtro)
        {
            IList<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoPrPrestamoListado> resultados = new List<DtoPrPrestamoListado>();
            parametros.Add(new ParametroPersistenciaGenerico("p_id_empleado", ConstanteUtil.TipoDato.NUMERO, filtro.idEmpleado));

            Int32 cantidad = contar("prcuentacorriente.listarCuentaCorrienteContar", parametros);
            _reader = listarConPaginacion(paginacion, parametros, "prcuentacorriente.listarCuentaCorrientePaginacion");
            while (_reader.Read())
            {
                DtoPrPrestamoListado dto = new DtoPrPrestamoListado();
                // Fifteen columns, 0 to 14, are read by ordinal in the query's select order; a
                // null column leaves its field at the default.
                if (!_reader.IsDBNull(0)) { dto.companiasocio = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.nroprestamo = _reader.GetInt32(1); }
                if (!_reader.IsDBNull(2)) { dto.tipoprestamo = _reader.GetString(2); }
                if (!_reader.IsDBNull(3)) { dto.tipoprestamoNombre = _reader.GetString(3); }
                if (!_reader.IsDBNull(4)) { dto.fechaSolicitud = _reader.GetDateTime(4); }            
                if (!_reader.IsDBNull(5)) { dto.fechaAprobacion = _reader.GetDateTime(5);}
                if (!_reader.IsDBNull(6)) { dto.monedaPago = _reader.GetString(6);}
                if (!_reader.IsDBNull(7)) { dto.monedaSigla = _reader.GetString(7);}
                if (!_reader.IsDBNull(8)) { dto.montoPrestamo = _reader.GetDecimal(8);}
                if (!_reader.IsDBNull(9)) { dto.montoPagado = _reader.GetDecimal(9);}
                if (!_reader.IsDBNull(10)) { dto.saldoDeuda = _reader.GetDecimal(10);}
                if (!_reader.IsDBNull(11)) { dto.estado = _reader.GetString(11); }
                if (!_reader.IsDBNull(12)) { dto.estadoNombre = _reader.GetString(12); }
                if (!_reader.IsDBNull(13)) { dto.solicitanteId = _reader.GetInt32(13); }
                if (!_reader.IsDBNull(14)) { dto.solicitanteNombre = _reader.GetString(14); }
                resultados.Add(dto);
            }
            this.dispose();

            paginacion.RegistroEncontrados = cantidad;
            paginacion.ListaResultado = resultados;
            return paginacion;
        }
    }
}
