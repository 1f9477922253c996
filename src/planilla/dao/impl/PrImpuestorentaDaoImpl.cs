/*
 * Reads income-tax certificate data for payroll through three named queries plus a key lookup.
 * Each query method binds an employee and a company, plus a fiscal year for the certificate
 * queries. It then reads the inherited _reader field by column position into DTOs and calls
 * dispose after the loop. The two certificate methods fill the same DTO type with different
 * columns: one sets the full certificate fields, the other only a cap amount and a tax per row.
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
    public class PrImpuestorentaDaoImpl : GenericoDaoImpl<PrImpuestorenta>
    {
        IServiceProvider servicioProveedor;
        /// <summary>
        /// The "primpuestorenta" name matches the prefix of every query key used in this class.
        /// </summary>
        public PrImpuestorentaDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor)
             : base(context, "primpuestorenta")
        {
        }
        
        /// <summary>
        /// Arguments are bound as given: the int employee can never be null, and the strings go
        /// through with no empty check. The fiscal year is bound with the string type, not the
        /// number type.
        /// </summary>
        public List<DtoImpuestoRenta> listarCertifiado(int empleado, String compania,
                                                      String ejercicioFiscal)
        {
            IList<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoImpuestoRenta> lista = new List<DtoImpuestoRenta>();
            
            
            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.NUMERO, empleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.CADENA, compania));
            // The UIT query below reuses these same three names, so both certificate queries must
            // share these placeholders.
            parametros.Add(new ParametroPersistenciaGenerico("p_ejercicio_fiscal", ConstanteUtil.TipoDato.CADENA, ejercicioFiscal));
            
            
            // Stores the result in the shared _reader field, which the loop below consumes
            // completely.
            _reader = this.listarPorQuery("primpuestorenta.listarCertificado", parametros);
            while (_reader.Read())
            {
               DtoImpuestoRenta dto = new DtoImpuestoRenta();
                // Thirty-one columns, 0 to 30, map in select order. Column 17 fills the employee
                // id and column 20 the fiscal year, both taken from the row rather than copied
                // from the arguments.
                if (!_reader.IsDBNull(0)) { dto.empleador = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.responsable = _reader.GetString(1); }
                if (!_reader.IsDBNull(2)) { dto.documento = _reader.GetString(2); }
                if (!_reader.IsDBNull(3)) { dto.ruc = _reader.GetString(3); }
                if (!_reader.IsDBNull(4)) { dto.direccion = _reader.GetString(4); }
                if (!_reader.IsDBNull(5)) { dto.direccionTrabajador = _reader.GetString(5); }
                if (!_reader.IsDBNull(6)) { dto.localidadTrabajor = _reader.GetString(6); }
                if (!_reader.IsDBNull(7)) { dto.nombreCompleto = _reader.GetString(7); }
                if (!_reader.IsDBNull(8)) { dto.estimadoRentaTrabajo = _reader.GetDecimal(8); }
                if (!_reader.IsDBNull(9)) { dto.sueldoActual = _reader.GetDecimal(9); }
                if (!_reader.IsDBNull(10)) { dto.estimadoImpuestoMensual = _reader.GetDecimal(10); }
                if (!_reader.IsDBNull(11)) { dto.acumuladoRetencion = _reader.GetDecimal(11); }
                if (!_reader.IsDBNull(12)) { dto.acumuladoRetencionExterno = _reader.GetDecimal(12); }
                if (!_reader.IsDBNull(13)) { dto.acumuladoSueldo = _reader.GetDecimal(13); }
                if (!_reader.IsDBNull(14)) { dto.acumuladoSueldoExterno = _reader.GetDecimal(14); }
                if (!_reader.IsDBNull(15)) { dto.estimadoImpuestoAnual = _reader.GetDecimal(15); }
                if (!_reader.IsDBNull(16)) { dto.creditoFiscal = _reader.GetDecimal(16); }
                if (!_reader.IsDBNull(17)) { dto.empleado = _reader.GetInt32(17); }
                if (!_reader.IsDBNull(18)) { dto.documentoIdentidad = _reader.GetString(18); }
                if (!_reader.IsDBNull(19)) { dto.deducciones = _reader.GetDecimal(19); }
                if (!_reader.IsDBNull(20)) { dto.ejercicioFiscal = _reader.GetString(20); }
                if (!_reader.IsDBNull(21)) { dto.fechaCese = _reader.GetDateTime(21); }
                if (!_reader.IsDBNull(22)) { dto.estadoEmpleado = _reader.GetString(22); }
                if (!_reader.IsDBNull(23)) { dto.fechaIngreso = _reader.GetDateTime(23); }
                if (!_reader.IsDBNull(24)) { dto.puesto = _reader.GetString(24); }
                if (!_reader.IsDBNull(25)) { dto.cargo = _reader.GetString(25); }
                if (!_reader.IsDBNull(26)) { dto.centroCosto = _reader.GetString(26); }
                if (!_reader.IsDBNull(27)) { dto.devolucion = _reader.GetDecimal(27); }
                if (!_reader.IsDBNull(28)) { dto.flagDomicilio = _reader.GetString(28); }
                if (!_reader.IsDBNull(29)) { dto.flagDomicilioDesc = _reader.GetString(29); }
                if (!_reader.IsDBNull(30)) { dto.nacionalidad = _reader.GetString(30); }
                
                lista.Add(dto);
            }
            this.dispose();
            return lista;
        }

        /// <summary>
        /// Takes the same arguments as listarCertifiado, but each row fills only montoTope and
        /// impuesto, and every other DTO field keeps its default. For example, three rows give
        /// three DTOs, each with just those two amounts set.
        /// </summary>
        public List<DtoImpuestoRenta> listarCertifiadoUIT(int empleado, String compania,
                                                      String ejercicioFiscal)
        {
            IList<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoImpuestoRenta> lista = new List<DtoImpuestoRenta>();
            
            
            parametros.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.NUMERO, empleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.CADENA, compania));
            parametros.Add(new ParametroPersistenciaGenerico("p_ejercicio_fiscal", ConstanteUtil.TipoDato.CADENA, ejercicioFiscal));

            _reader = this.listarPorQuery("primpuestorenta.listarCertificadoUIT", parametros);
            while (_reader.Read())
            {
                DtoImpuestoRenta dto = new DtoImpuestoRenta();
                if (!_reader.IsDBNull(0)) { dto.montoTope = _reader.GetDecimal(0); }
                if (!_reader.IsDBNull(1)) { dto.impuesto = _reader.GetDecimal(1); }
                lista.Add(dto);
            }
            // Called after the last row, so the list is complete before it is returned.
            this.dispose();
            
            return lista;
        }


        /// <summary>
        /// Lists the fiscal periods held for one employee and company. Unlike the certificate
        /// queries, its parameters are named p_id_empleado and p_id_compania, and no fiscal year is
        /// bound.
        /// </summary>
        public List<DtoImpuestoRentaPeriodo> listarPeriodoPorEmpleado(int idEmpleado, String idCompania)
        {
            IList<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            List<DtoImpuestoRentaPeriodo> lista = new List<DtoImpuestoRentaPeriodo>();


            parametros.Add(new ParametroPersistenciaGenerico("p_id_empleado", ConstanteUtil.TipoDato.NUMERO, idEmpleado));
            parametros.Add(new ParametroPersistenciaGenerico("p_id_compania", ConstanteUtil.TipoDato.CADENA, idCompania));

            _reader = this.listarPorQuery("primpuestorenta.listarPeriodoPorEmpleado", parametros);
            while (_reader.Read())
            {
                DtoImpuestoRentaPeriodo dto = new DtoImpuestoRentaPeriodo();
                // Four columns, read as company, employee id, fiscal year and period name; any
                // null column leaves its field at the default.
                if (!_reader.IsDBNull(0)) { dto.companiaSocio = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.idEmpleado = _reader.GetInt32(1); }
                if (!_reader.IsDBNull(2)) { dto.ejercicioFiscal = _reader.GetString(2); }
                if (!_reader.IsDBNull(3)) { dto.periodoNombre = _reader.GetString(3); }

                lista.Add(dto);
            }
            this.dispose();

            return lista;
        }
        /// <summary>
        /// Passes the array from pk.obtenerArreglo to the inherited lookup; a null pk throws before
        /// any query runs.
        /// </summary>
        public PrImpuestorenta obtenerPorId(PrImpuestorentaPk pk)
        {
            return obtenerPorId(pk.obtenerArreglo());
        }

    }
}
