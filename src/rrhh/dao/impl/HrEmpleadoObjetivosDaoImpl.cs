/*
 * Stores and reads employee objective rows keyed by company, employee and a per-employee sequence,
 * on top of the generic DAO base. On insert, each new row is numbered one past the highest
 * sequence already stored for that company and employee. Inserts and updates both stamp the
 * modification date and the current user's login before handing the bean to the base. Lookups and
 * deletes turn either separate key values or a key object into the key array the base expects, and
 * deleting a missing row does nothing. The listing runs a named query with company and employee
 * parameters and copies each result row into a DTO.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;
using System.Data.Common;

namespace net.ralbezo.spring.rrhh.dao.impl
{
    public class HrEmpleadoObjetivosDaoImpl : GenericoDaoImpl<HrEmpleadoObjetivos>
    {

        private IServiceProvider servicioProveedor;

	public	HrEmpleadoObjetivosDaoImpl(GenericoDbContext context,IServiceProvider _servicioProveedor) : base(context,"hrempleadoobjetivos")
	{
		this.servicioProveedor = _servicioProveedor;
	}

	public HrEmpleadoObjetivos obtenerPorId(string Companyowner,Nullable<int> Empleado,Nullable<int> Secuencia)
	{
		return this.obtenerPorId(new HrEmpleadoObjetivosPk(Companyowner, Empleado, Secuencia).obtenerArreglo());
	}

	public HrEmpleadoObjetivos obtenerPorId(HrEmpleadoObjetivosPk id)
	{
		return this.obtenerPorId(id.obtenerArreglo());
	}

	/// <summary>
	/// Limits the maximum to rows with the bean's company and employee, so numbering restarts for
	/// each employee; with stored sequences 1, 2 and 5 the result is 6, and gaps are not reused.
	/// </summary>
	private int obtenerSecuencia(HrEmpleadoObjetivos bean)
	{
		var criteria = getCriteria();

		criteria = criteria.Where(p=>p.Companyowner==bean.Companyowner);

		criteria = criteria.Where(p=>p.Empleado==bean.Empleado);
		// Max over the nullable column gives null for an employee with no rows, so the first
		// record gets 1 (EF cannot translate DefaultIfEmpty(0) before Max).
		var sequence = criteria.Select(p=>p.Secuencia).Max();

		if(sequence.HasValue)
		{
			return sequence.Value+1;
		}
		else
		{
			return 1;
		}	
	}

    	public net.ralbezo.spring.rrhh.dominio.HrEmpleadoObjetivos coreInsertar(UsuarioActual usuarioActual,net.ralbezo.spring.rrhh.dominio.HrEmpleadoObjetivos bean)
	{
		// The sequence has to be set before registrar because it completes the key of the new row.
		bean.Secuencia=obtenerSecuencia(bean);
		bean.Ultimafechamodif=DateTime.Now;
		bean.Ultimousuario=usuarioActual.UsuarioLogin;
		registrar(bean);
		return bean;
	}

    	public net.ralbezo.spring.rrhh.dominio.HrEmpleadoObjetivos coreActualizar(UsuarioActual usuarioActual,net.ralbezo.spring.rrhh.dominio.HrEmpleadoObjetivos bean)
	{
		bean.Ultimafechamodif=DateTime.Now;
		bean.Ultimousuario=usuarioActual.UsuarioLogin;
		actualizar(bean);
		return bean;
	}

	public void coreEliminar(string Companyowner,Nullable<int> Empleado,Nullable<int> Secuencia)
	{
		this.coreEliminar(new HrEmpleadoObjetivosPk(Companyowner, Empleado, Secuencia));
	}

	public void coreEliminar(HrEmpleadoObjetivosPk id)
	{
		HrEmpleadoObjetivos entidad= this.obtenerPorId(id.obtenerArreglo());
		if (entidad != null)
		{
			eliminar(entidad);
		}
	}

	/// <summary>
	/// Columns are read by position, so the named query's select order must match these ordinals. A
	/// null column leaves that DTO property at its default, and a query with no rows gives an empty
	/// list.
	/// </summary>
	public List<DtoEmpleadoObjetivos> listar(string compania,int empleado){
		List<ParametroPersistenciaGenerico> parameter=new List<ParametroPersistenciaGenerico>();
		List<DtoEmpleadoObjetivos> beans = new List<DtoEmpleadoObjetivos>();
		parameter.Add(new ParametroPersistenciaGenerico("p_compania",	ConstanteUtil.TipoDato.STRING, compania));
		parameter.Add(new ParametroPersistenciaGenerico("p_empleado",	ConstanteUtil.TipoDato.INT32, empleado));
		_reader = listarPorQuery("hrempleadoobjetivos.listar",parameter);
		while (_reader.Read())
		{
			var dtoEmpleadoObjetivos=new DtoEmpleadoObjetivos();
			if(!_reader.IsDBNull(0)){
				dtoEmpleadoObjetivos.Empleado=_reader.GetInt32(0);
			}
			if(!_reader.IsDBNull(1)){
				dtoEmpleadoObjetivos.Companyowner=_reader.GetString(1);
			}
			if(!_reader.IsDBNull(2)){
				dtoEmpleadoObjetivos.Secuencia=_reader.GetInt32(2);
			}
			if(!_reader.IsDBNull(3)){
				dtoEmpleadoObjetivos.Descripcion=_reader.GetString(3);
			}
			if(!_reader.IsDBNull(4)){
				dtoEmpleadoObjetivos.Evaluacion=_reader.GetString(4);
			}
			if(!_reader.IsDBNull(5)){
				dtoEmpleadoObjetivos.Peso=_reader.GetDecimal(5);
			}
			if(!_reader.IsDBNull(6)){
				dtoEmpleadoObjetivos.Estado=_reader.GetString(6);
			}
			if(!_reader.IsDBNull(7)){
				dtoEmpleadoObjetivos.UnidadMedida=_reader.GetString(7);
			}
			if(!_reader.IsDBNull(9)){
				dtoEmpleadoObjetivos.DescripcionLocal=_reader.GetString(9);
			}
			beans.Add(dtoEmpleadoObjetivos);
		}
		// Releases the reader opened by listarPorQuery once every row has been copied.
		this.dispose();
		return beans;
	}

    }
}
