/*
 * Reads job-position function data on top of the generic DAO, which is bound to the
 * "hrpuestofunciones" name. One method runs a named query for a company and employee and maps each
 * row into a DTO. The others filter the entity set for one position's active functions or look up
 * a record by composite key.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;

namespace net.ralbezo.spring.rrhh.dao.impl;

public class HrPuestofuncionesDaoImpl : GenericoDaoImpl<HrPuestofunciones>
{
    private IServiceProvider servicioProveedor;

    public HrPuestofuncionesDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context,
        "hrpuestofunciones")
    {
        servicioProveedor = _servicioProveedor;
    }

    public List<DtoPuestoFuncion> dsFunciones(int empleado, string compania)
    {
        var lstDescripcionPuesto = new List<DtoPuestoFuncion>();
        var lstPrametros = new List<ParametroPersistenciaGenerico>();
        lstPrametros.Add(new ParametroPersistenciaGenerico("par_compania", ConstanteUtil.TipoDato.STRING, compania));
        lstPrametros.Add(new ParametroPersistenciaGenerico("par_empleado", ConstanteUtil.TipoDato.INTEGER, empleado));
        // Runs the named query with both bound parameters and keeps the reader in the inherited
        // _reader field, which the loop below walks.
        _reader = listarPorQuery("hrpuestofunciones.dsFunciones", lstPrametros);
        while (_reader.Read())
        {
            var funciones = new DtoPuestoFuncion();
            // Columns are read by position 0 to 3. A NULL column leaves that DTO property at its
            // default instead of failing on the typed getter.
            if (!_reader.IsDBNull(0)) funciones.CodigoFuncion = _reader.GetInt32(0);
            if (!_reader.IsDBNull(1)) funciones.Comentarios = _reader.GetString(1);
            if (!_reader.IsDBNull(2)) funciones.Funcion = _reader.GetString(2);
            if (!_reader.IsDBNull(3)) funciones.FactorParticipacion = _reader.GetDecimal(3);
            lstDescripcionPuesto.Add(funciones);
        }

        // Called once the reader is exhausted, so the list is already complete when it is
        // returned.
        dispose();
        return lstDescripcionPuesto;
    }

    public List<HrPuestofunciones> listarFuncionesPorPuesto(int? puesto)
    {
        // Keeps only rows whose Estado is "A" and whose Codigopuesto equals the given position.
        var oHrPuestofunciones =
            getCriteria().Where(p => p.Estado == "A" && p.Codigopuesto == puesto);
        return oHrPuestofunciones.ToList();
    }

    public HrPuestofunciones obtenerPorId(HrPuestofuncionesPk pk)
    {
        // Converts the composite key to the array form the base lookup takes.
        return obtenerPorId(pk.obtenerArreglo());
    }
}
