/*
 * Handles create, read, update, delete and listing of an employee's objectives by delegating each
 * call to a DAO resolved once at construction. Writes pass the current user through to the DAO's
 * core methods. Reads by key convert the composite key to the array form the DAO expects. Deletion
 * takes a DTO and rebuilds the composite key from it.
 */
using System;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.rrhh.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;

namespace net.ralbezo.spring.rrhh.servicio.impl
{
using System.Collections.Generic;


    public class HrEmpleadoObjetivosServicioImpl : GenericoServicioImpl
    {
        private IServiceProvider servicioProveedor;

        private HrEmpleadoObjetivosDaoImpl hrEmpleadoObjetivosDao;

            public HrEmpleadoObjetivosServicioImpl(IServiceProvider _servicioProveedor, IHostingEnvironment hostingEnvironment, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
            {
            this.servicioProveedor = _servicioProveedor;
            // The DAO must be registered in the container; GetService returns null otherwise.
            this.hrEmpleadoObjetivosDao = (HrEmpleadoObjetivosDaoImpl)_servicioProveedor.GetService(typeof(HrEmpleadoObjetivosDaoImpl));
            }

            public HrEmpleadoObjetivos actualizar(UsuarioActual usuarioActual, HrEmpleadoObjetivos hrEmpleadoObjetivos)
            {
                // The current user is passed with the entity so the DAO's core update receives it.
                return this.hrEmpleadoObjetivosDao.coreActualizar(usuarioActual,hrEmpleadoObjetivos);
            }

            public void eliminar(DtoEmpleadoObjetivos hrEmpleadoObjetivos)
            {
                // Only Companyowner, Empleado and Secuencia are copied from the DTO; these three
                // fields form the key that coreEliminar receives.
                HrEmpleadoObjetivosPk pk = new HrEmpleadoObjetivosPk();
                pk.Companyowner = hrEmpleadoObjetivos.Companyowner;
                pk.Empleado = hrEmpleadoObjetivos.Empleado;
                pk.Secuencia = hrEmpleadoObjetivos.Secuencia;
                this.hrEmpleadoObjetivosDao.coreEliminar(pk);
            }

            public List<DtoEmpleadoObjetivos> listar(string compania, int empleado)
            {
                // Lists DTOs for one employee in one company.
                return this.hrEmpleadoObjetivosDao.listar(compania, empleado);
            }

            public HrEmpleadoObjetivos obtenerPorId(HrEmpleadoObjetivosPk hrEmpleadoObjetivosPk)
            {
                // obtenerArreglo turns the composite key into the array form the DAO's lookup
                // takes.
                return this.hrEmpleadoObjetivosDao.obtenerPorId(hrEmpleadoObjetivosPk.obtenerArreglo());
            }

            public HrEmpleadoObjetivos registrar(UsuarioActual usuarioActual, HrEmpleadoObjetivos hrEmpleadoObjetivos)
            {
                // The current user is passed with the entity so the DAO's core insert receives it.
                return this.hrEmpleadoObjetivosDao.coreInsertar(usuarioActual,hrEmpleadoObjetivos);
            }
    }

}
