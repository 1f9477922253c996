/*
 * Stores evaluation review rows through the generic DAO base, keyed by company, evaluation
 * sequence, evaluated employee, evaluator and a trailing sequence. On insert, the new row is
 * numbered one past the highest sequence among rows sharing its other four key values. Updates and
 * deletes pass the entity to the base unchanged, and the user argument is not read.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.rrhh.dominio;
using System.Data.Common;

namespace net.ralbezo.spring.rrhh.dao.impl
{
    public class HrEmpleadorevisionDaoImpl : GenericoDaoImpl<HrEmpleadorevision>
    {

        private IServiceProvider servicioProveedor;

	public	HrEmpleadorevisionDaoImpl(GenericoDbContext context,IServiceProvider _servicioProveedor) : base(context,"hrempleadorevision")
	{
		this.servicioProveedor = _servicioProveedor;
	}

	public HrEmpleadorevision obtenerPorId(string Companyowner,Nullable<int> Secuenciaeval,Nullable<int> Empleado,Nullable<int> Empleadoevaluador,Nullable<int> Secuencia)
	{
		return this.obtenerPorId(new HrEmpleadorevisionPk(Companyowner, Secuenciaeval, Empleado, Empleadoevaluador, Secuencia));
	}

	public HrEmpleadorevision obtenerPorId(HrEmpleadorevisionPk id)
	{
		return this.obtenerPorId(id.obtenerArreglo());
	}

	/// <summary>
	/// DefaultIfEmpty(0) makes a group with no rows yield 0, so the first review gets 0+1 = 1. The
	/// else branch is reached only when Max returns null, as when every matching Secuencia is null.
	/// </summary>
	private int obtenerSecuencia(HrEmpleadorevision bean)
	{
		var criteria = getCriteria();

		criteria = criteria.Where(p=>p.Companyowner==bean.Companyowner);

		criteria = criteria.Where(p=>p.Secuenciaeval==bean.Secuenciaeval);

		criteria = criteria.Where(p=>p.Empleado==bean.Empleado);

		criteria = criteria.Where(p=>p.Empleadoevaluador==bean.Empleadoevaluador);
		var sequence = criteria.Select(p=>p.Secuencia).DefaultIfEmpty(0).Max();

		if(sequence.HasValue)
		{
			return sequence.Value+1;
		}
		else
		{
			return 1;
		}	
	}

    	public net.ralbezo.spring.rrhh.dominio.HrEmpleadorevision coreInsertar(UsuarioActual usuarioActual,net.ralbezo.spring.rrhh.dominio.HrEmpleadorevision bean)
	{
		bean.Secuencia=obtenerSecuencia(bean);
		registrar(bean);
		return bean;
	}

    	public net.ralbezo.spring.rrhh.dominio.HrEmpleadorevision coreActualizar(UsuarioActual usuarioActual,net.ralbezo.spring.rrhh.dominio.HrEmpleadorevision bean)
	{
		actualizar(bean);
		return bean;
	}

	public void coreEliminar(string Companyowner,Nullable<int> Secuenciaeval,Nullable<int> Empleado,Nullable<int> Empleadoevaluador,Nullable<int> Secuencia)
	{
		this.coreEliminar(new HrEmpleadorevisionPk(Companyowner, Secuenciaeval, Empleado, Empleadoevaluador, Secuencia));
	}

	public void coreEliminar(HrEmpleadorevisionPk id)
	{
		// Looks the row up first so that deleting a key with no stored row is a no-op.
		HrEmpleadorevision entidad= this.obtenerPorId(id);
		if (entidad != null)
		{
			eliminar(entidad);
		}
	}

    }
}
