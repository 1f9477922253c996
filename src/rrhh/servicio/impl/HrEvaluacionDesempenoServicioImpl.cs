/*
 * Builds, loads, validates and saves employee performance evaluations on top of a set of
 * data-access objects. cargarDataPorDefecto assembles a fresh evaluation from templates, position
 * functions, goals and objectives, and marks every generated row as new. obtenerEvaluacion reads
 * the stored rows instead. salvar and completar each run their own validation and throw all
 * collected messages when there are any; otherwise both pass the same DtoEvaluacion to
 * guardarEvaluacion. guardarEvaluacion reads the section permissions, turns each row's new and
 * deleted flags into inserts, deletes or updates, and then rewrites the evaluation header with
 * totals, state, comments and audit data.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.rrhh.dominio.dto;
using System;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.servicio;
using Microsoft.AspNetCore.Http;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using static net.ralbezo.spring.framework.core.dominio.MensajeUsuario;
using net.ralbezo.spring.framework.web.servicio.impl;
using System.Collections.Generic;
using net.ralbezo.spring.rrhh.dao.impl;
using net.ralbezo.spring.core.dao;
using net.ralbezo.spring.core.dao.impl;
using net.ralbezo.spring.core.dominio;
using net.ralbezo.spring.core.dominio.dto;
using Microsoft.Extensions.Caching.Memory;

namespace net.ralbezo.spring.rrhh.servicio.impl
{
    /// <summary>
    /// The only state is the DAO references resolved once in the constructor. Every method works
    /// from its arguments and those DAOs, so an instance carries no per-evaluation data from one
    /// call to the next.
    /// </summary>
    public class HrEvaluacionDesempenoServicioImpl : GenericoServicioImpl
    {
        /// <summary>
        /// This provider is handed to the base class and is used here only to resolve the DAOs
        /// below.
        /// </summary>
        private readonly IServiceProvider servicioProveedor;
        private readonly HrTipoevaluadorDaoImpl hrTipoevaluadorDao;
        /// <summary>
        /// This is the main DAO for the evaluation header row. It also reads back every section
        /// list of a stored evaluation and supplies the permission record that gates each section.
        /// </summary>
        private readonly HrEvaluacionempleadoDaoImpl hrEvaluacionempleadoDao;
        /// <summary>
        /// Supplies templates, factors, default goals, objectives and carried-over actions for new
        /// evaluations, and serves the rating-name lookups at the end of the class.
        /// </summary>
        private readonly HrFactoresevaluacionDaoImpl hrFactoresevaluacionDao;
        /// <summary>
        /// Stores the training needs entered by the evaluator. When a need is inserted or updated,
        /// it is linked to a course row handled through hrCapacitacionDao.
        /// </summary>
        private readonly HrEmpleadonecesidadcapacitaDaoImpl hrEmpleadonecesidadcapacitaDao;
        private readonly HrEmpleadofuncionDaoImpl hrEmpleadofuncionDao;
        private readonly HrEmpleadometasDaoImpl hrEmpleadometasDao;
        private readonly HrEvalEmpleadoObjetivosDaoImpl hrEvalEmpleadoObjetivosDao;
        private readonly HrEmpleadodesempenoDaoImpl hrEmpleadodesempenoDao;
        private readonly HrEmpleadoaccionesDaoImpl hrEmpleadoaccionesDao;
        private readonly HrEmpleadorevisionDaoImpl hrEmpleadorevisionDao;
        private readonly HrPuestoempresaDaoImpl hrPuestoempresaDao;
        private readonly HrPuestofuncionesDaoImpl hrPuestofuncionesDao;
        /// <summary>
        /// Holds the competence rating rows written from ListaCompetencias. They are keyed by
        /// company, period, employee, evaluator, Secuencia and Tipo.
        /// </summary>
        private readonly HrDetalleevaluacionDaoImpl hrDetalleevaluacionDao;
        /// <summary>
        /// Holds course plan rows. While saving training needs, guardarEvaluacion finds, creates,
        /// updates or deletes them.
        /// </summary>
        private readonly HrCapacitacionDaoImpl hrCapacitacionDao;
        /// <summary>
        /// Holds an employee's enrollment in a course. Rows are keyed by company, course code and
        /// employee, in that order, as the object arrays below show.
        /// </summary>
        private readonly HrEmpleadocapacitacionDaoImpl hrEmpleadocapacitacionDao;
        /// <summary>
        /// Read once in cargarDataPorDefecto, only to copy the period onto carried-over actions.
        /// </summary>
        private readonly HrEvaluacionperiodoDaoImpl hrEvaluacionperiodoDao;
        /// <summary>
        /// Gives the evaluated employee's position code, which selects the behaviour template for
        /// competences.
        /// </summary>
        private readonly EmpleadomastDaoImpl empleadomastDao;
        private readonly HrDetalleEvaluacionConducDaoImpl hrDetalleEvaluacionConducDao;

        public HrEvaluacionDesempenoServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
        {
            // GetService returns null for a type that is not registered. Each DAO below must
            // therefore be registered in the container, or the first method that uses it fails
            // with a null reference.
            servicioProveedor = _servicioProveedor;
            hrTipoevaluadorDao = servicioProveedor.GetService<HrTipoevaluadorDaoImpl>();
            hrEvaluacionempleadoDao = servicioProveedor.GetService<HrEvaluacionempleadoDaoImpl>();
            hrFactoresevaluacionDao = servicioProveedor.GetService<HrFactoresevaluacionDaoImpl>();
            hrEmpleadonecesidadcapacitaDao = servicioProveedor.GetService<HrEmpleadonecesidadcapacitaDaoImpl>();
            hrEmpleadofuncionDao = servicioProveedor.GetService<HrEmpleadofuncionDaoImpl>();
            hrEmpleadometasDao = servicioProveedor.GetService<HrEmpleadometasDaoImpl>();
            hrEvalEmpleadoObjetivosDao = servicioProveedor.GetService<HrEvalEmpleadoObjetivosDaoImpl>();
            hrEmpleadodesempenoDao = servicioProveedor.GetService<HrEmpleadodesempenoDaoImpl>();
            hrEmpleadoaccionesDao = servicioProveedor.GetService<HrEmpleadoaccionesDaoImpl>();
            hrEmpleadorevisionDao = servicioProveedor.GetService<HrEmpleadorevisionDaoImpl>();
            empleadomastDao = servicioProveedor.GetService<EmpleadomastDaoImpl>();
            hrPuestoempresaDao = servicioProveedor.GetService<HrPuestoempresaDaoImpl>();
            hrPuestofuncionesDao = servicioProveedor.GetService<HrPuestofuncionesDaoImpl>();
            hrEvaluacionperiodoDao = servicioProveedor.GetService<HrEvaluacionperiodoDaoImpl>();
            hrDetalleevaluacionDao = servicioProveedor.GetService<HrDetalleevaluacionDaoImpl>();
            hrDetalleEvaluacionConducDao = servicioProveedor.GetService<HrDetalleEvaluacionConducDaoImpl>();
            hrCapacitacionDao = servicioProveedor.GetService<HrCapacitacionDaoImpl>();
            hrEmpleadocapacitacionDao = servicioProveedor.GetService<HrEmpleadocapacitacionDaoImpl>();
        }

        #region Evaluacion de Desempeño 

        /// <summary>
        /// Returns the DAO's list for this evaluator id unchanged; no filtering or mapping happens
        /// here.
        /// </summary>
        public List<DtoEvaluacionEmpleado> listarEnEvaluacion(int idEvaluador)
        {
            return hrEvaluacionempleadoDao.listarEnEvaluacion(idEvaluador);
        }

        /// <summary>
        /// Returns the permission record for one evaluated employee, period and evaluator type. Its
        /// *Ver flags decide which sections cargarDataPorDefecto fills, and its *Habilitar flags
        /// decide which sections guardarEvaluacion writes.
        /// </summary>
        public DtoEvaluacionSeguridad obtenerSeguridad(string evaluadoCompania, int evaluadoId, int secuenciaEval, string tipoEvaluador)
        {
            return hrEvaluacionempleadoDao.obtenerSeguridad(evaluadoCompania, evaluadoId, secuenciaEval, tipoEvaluador);
        }

        /// <summary>
        /// Builds an unsaved evaluation. It loads the header, then fills each section the
        /// permission record allows to be seen with rows generated from reference data. Those rows
        /// carry FlagNuevo "S" and a 1-based Secuencia, so a later guardarEvaluacion inserts them.
        /// Merits, trainings and reviews come from stored data. Actions also come from stored data
        /// when no positive previous sequence is given.
        /// </summary>
        public DtoEvaluacion cargarDataPorDefecto(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador, string tipoEvaluador, int secuenciaEvalAnt, string estado)
        {
            // The tipoEvaluador argument is replaced by "JI" before the permission lookup. The
            // visible sections therefore always come from that evaluator type, whatever value the
            // caller passed in.
            tipoEvaluador = "JI";
            DtoEvaluacionSeguridad seguridad = hrEvaluacionempleadoDao.obtenerSeguridad(evaluadoCompania, evaluadoId, secuenciaEval, tipoEvaluador);
            
            DtoEvaluacion evaluacion = new DtoEvaluacion();
            // The header is loaded and stamped with the caller's ids before the permission check.
            // Its evaluator, period, employee and company fields always end up equal to the
            // arguments, whatever the query returned for them.
            evaluacion.Cabecera = hrEvaluacionempleadoDao.obtenerEvaluacionCabecera(evaluador, evaluadoId, secuenciaEval);
            evaluacion.Cabecera.evaluadorId = evaluador;
            evaluacion.Cabecera.SecuenciaEval = secuenciaEval;
            evaluacion.Cabecera.EvaluadoId = evaluadoId;
            evaluacion.Cabecera.EvaluacionCompania = evaluadoCompania;

            // Without a permission record the caller gets null instead of a partial evaluation.
            // The header loaded above is discarded.
            if (seguridad == null)
            {
                return null;
            }
            Empleadomast empleado = empleadomastDao.obtenerPorIdEmpleado(evaluadoId);

            // Flags are compared with the exact string "S". Any other value, such as "s", "N" or
            // null, leaves that section's list null in the result.
            if (seguridad.CompetenciaVer == "S")
            {
                // The behaviour template is chosen by the employee's position code, company and
                // period. With no template, ListaCompetencias stays null.
                string plantilla = hrFactoresevaluacionDao.obtenerPlantillaComportamiento((int)empleado.Codigocargo, evaluadoCompania, secuenciaEval);
                if (plantilla != null)
                {
                    List<DtoFactoresPlantilla> factores = hrFactoresevaluacionDao.dsFactores(plantilla);
                    // The list is created before the count check, so a template with no factors
                    // gives an empty, non-null list rather than null.
                    evaluacion.ListaCompetencias = new List<DtoEvaluacionCompetencia>();
                    if (factores.Count > 0)
                    {
                        for (int i = 0; i < factores.Count; i++)
                        {
                            // Each template factor becomes one competence row of type "N". Rows
                            // are numbered by position, so the first factor gets Secuencia 1 and
                            // the third gets 3. Each starts with rating 0 and FlagEvaluacion "2".
                            DtoEvaluacionCompetencia Detalle = new DtoEvaluacionCompetencia();

                            Detalle.ExplicacionFactor = factores[i].ExplicacionFactor;
                            Detalle.FlagCalificacion = factores[i].FlagCalificacion;
                            Detalle.Secuencia = i + 1;
                            Detalle.Secuenciaeval = secuenciaEval;
                            Detalle.Companyowner = evaluadoCompania;
                            Detalle.Empleado = evaluadoId;
                            Detalle.Factor = factores[i].Factor;
                            Detalle.Tipo = "N";
                            Detalle.TipoFactor = factores[i].Tipo;
                            Detalle.Plantilla = plantilla;
                            Detalle.FactorDes = factores[i].DescripcionFactor;
                            Detalle.EmpleadoEvaluador = evaluador;
                            Detalle.Ordenfactor = (int)factores[i].OrdenPlantilla;
                            // The template's CfMinimo and CfMaximo are only starting values; the
                            // value-list scan below may replace them or set both to 0.
                            Detalle.ValorCompentencia = factores[i].CfMinimo;
                            Detalle.ValorHastaCompentencia = factores[i].CfMaximo;
                            Detalle.ValorRequerido = factores[i].ValorRequerido;
                            Detalle.Calificacion = 0;
                            Detalle.FlagEvaluacion = "2";
                            Detalle.FlagNuevo = "S";

                            // TotalValores is the number of rating values defined for this factor.
                            // For example, four rows from dsFactoresVal give TotalValores 4.
                            List<DtoTabla> cuentaValores = hrFactoresevaluacionDao.dsFactoresVal((int)factores[i].Factor);
                            Detalle.TotalValores = cuentaValores.Count;
                            // The template value list is queried again for every factor. The first
                            // entry whose Factor matches supplies both bounds and the scan stops.
                            // If no entry matches, the template defaults stay. If the list is
                            // empty, both bounds become 0. Example: factor 7 with template range
                            // 1–5 and a value entry for factor 7 with range 2–4 ends with 2–4.
                            List<DtoFactoresPlantilla> dsFactorVal = hrFactoresevaluacionDao.dsFactoresValores(plantilla);
                            if (dsFactorVal.Count > 0)
                            {
                                for (int x = 0; x < dsFactorVal.Count; x++)
                                {
                                    if (dsFactorVal[x].Factor != factores[i].Factor) continue;
                                    Detalle.ValorCompentencia = dsFactorVal[x].CfMinimo;
                                    Detalle.ValorHastaCompentencia = dsFactorVal[x].CfMaximo;
                                    break;
                                }
                            }
                            else
                            {
                                Detalle.ValorCompentencia = 0;
                                Detalle.ValorHastaCompentencia = 0;
                            }
                            evaluacion.ListaCompetencias.Add(Detalle);
                        }
                    }

                }
            }

            // Function rows come from the functions listed for the evaluated employee and company.
            // Each starts with Alcanzado 0 and an empty comment, ready for the evaluator to fill
            // in.
            if (seguridad.FuncionVer == "S")
            {
                evaluacion.ListaFunciones = new List<DtoEvaluacionFuncion>();
                List<DtoPuestoFuncion> funciones = hrPuestofuncionesDao.dsFunciones(evaluadoId, evaluadoCompania);
                for (int i = 0; i < funciones.Count; i++)
                {
                    DtoEvaluacionFuncion Funcion = new DtoEvaluacionFuncion();
                    Funcion.CompanyOwner = evaluadoCompania;
                    Funcion.Empleado = evaluadoId;
                    Funcion.SecuenciaEval = secuenciaEval;
                    Funcion.EmpleadoEvaluador = evaluador;
                    Funcion.Secuencia = i + 1;
                    Funcion.Funcion = funciones[i].Funcion;
                    Funcion.Alcanzado = 0;
                    Funcion.Comentarios = "";
                    Funcion.FlagNuevo = "S";
                    // The participation factor is copied from the source function row, so the
                    // inserted row keeps that weight.
                    Funcion.Factorparticipacion = funciones[i].FactorParticipacion;
                    evaluacion.ListaFunciones.Add(Funcion);
                }
            }

            // Goal rows copy description, period, unit, target and totals from dsMetas. Only
            // ownership ids, the 1-based Secuencia and FlagNuevo are set here.
            if (seguridad.MetaVer == "S")
            {
                evaluacion.ListaMetas = new List<DtoEvaluacionMeta>();
                List<DtoEvaluacionMeta> metas = hrFactoresevaluacionDao.dsMetas(evaluadoId, evaluadoCompania);

                for (int i = 0; i < metas.Count; i++)
                {
                    DtoEvaluacionMeta Meta = new DtoEvaluacionMeta();
                    Meta.CompanyOwner = evaluadoCompania;
                    Meta.Empleado = evaluadoId;
                    Meta.EmpleadoEvaluador = evaluador;
                    Meta.SecuenciaEval = secuenciaEval;
                    Meta.Secuencia = i + 1;
                    Meta.Periodo = metas[i].Periodo;
                    Meta.Descripcion = metas[i].Descripcion;
                    Meta.FactorParticipacion = metas[i].FactorParticipacion;
                    Meta.UnidadMedida = metas[i].UnidadMedida;
                    Meta.UnidadMedidaDesc = metas[i].UnidadMedidaDesc;
                    Meta.Meta = metas[i].Meta;
                    Meta.TotalPeso = metas[i].TotalPeso;
                    Meta.TotalResultado = metas[i].TotalResultado;
                    Meta.FlagNuevo = "S";
                    evaluacion.ListaMetas.Add(Meta);
                }

            }

            // Unlike functions and goals, objectives are also selected by period, so each period
            // can have its own set.
            if (seguridad.ObjetivoVer == "S")
            {
                List<DtoEvaluacionObjetivo> objetivos = hrFactoresevaluacionDao.dsObjetivos(evaluadoId, evaluadoCompania, secuenciaEval);
               
                evaluacion.ListaObjetivos = new List<DtoEvaluacionObjetivo>();
                for (int i = 0; i < objetivos.Count; i++)
                {
                    DtoEvaluacionObjetivo Objetivo = new DtoEvaluacionObjetivo();
                    Objetivo.CompanyOwner = evaluadoCompania;
                    Objetivo.Empleado = evaluadoId;
                    Objetivo.SecuenciaEval = secuenciaEval;
                    Objetivo.EmpleadoEvaluador = evaluador;
                    Objetivo.Secuencia = i + 1;
                    Objetivo.Descripcion = objetivos[i].Descripcion;
                    // Objetivo holds the source row's Secuencia while Secuencia is renumbered from
                    // 1. guardarEvaluacion keys objective rows by Objetivo, so that value, not the
                    // positional number, identifies the row when it is saved.
                    Objetivo.Objetivo = objetivos[i].Secuencia;
                    Objetivo.Peso = objetivos[i].Peso;
                    Objetivo.UnidadMedida = objetivos[i].UnidadMedida;
                    Objetivo.Meta = objetivos[i].Meta;
                    Objetivo.FlagNuevo = "S";
                    Objetivo.UnidadMedidaDes = "";
                    Objetivo.TotalPeso = objetivos[i].TotalPeso;
                    Objetivo.TotalResultado = objetivos[i].TotalResultado;

                    evaluacion.ListaObjetivos.Add(Objetivo);
                }
            }

            // Loads the period record for this company and sequence. Only its Periodo is used, and
            // only for carried-over actions.
            HrEvaluacionperiodoPk evaluacionPeriodoPk = new HrEvaluacionperiodoPk();
            evaluacionPeriodoPk.Secuenciaeval = secuenciaEval;
            evaluacionPeriodoPk.Companyowner = evaluadoCompania;
            HrEvaluacionperiodo evaluacionPeriodo = hrEvaluacionperiodoDao.obtenerPorId(evaluacionPeriodoPk.obtenerArreglo());

            // A positive previous sequence turns on carrying actions over from dsAccionesPrevias.
            // Zero or a negative value leaves ListaAcciones null here, so the stored actions are
            // read near the end.
            if (secuenciaEvalAnt > 0) {
                evaluacion.ListaAcciones = new List<DtoEvaluacionAccion>();
                List<DtoEvaluacionAccion> acciones = hrFactoresevaluacionDao.dsAccionesPrevias(evaluadoId, evaluadoCompania, secuenciaEval, evaluador);

                for (int i = 0; i < acciones.Count; i++)
                {
                    DtoEvaluacionAccion Accion = new DtoEvaluacionAccion();
                    Accion.CompanyOwner = evaluadoCompania;
                    Accion.Empleado = evaluadoId;
                    Accion.SecuenciaEval = secuenciaEval;
                    Accion.EmpleadoEvaluador = evaluador;
                    Accion.Secuencia = i + 1;
                    Accion.Periodo = evaluacionPeriodo.Periodo;
                    // The three parts are joined with labels and no separators. For example,
                    // action "Puntualidad", proposal "Curso" and term "3" give
                    // "Acción:PuntualidadPropuesta:CursoPlazo:3".
                    Accion.Descripcion = "Acción:" + acciones[i].Accionesamejorar + "Propuesta:" + acciones[i].Propuesta + "Plazo:" + acciones[i].Plazo;
                    // The stored action's Secuencia replaces the positional number assigned a few
                    // lines earlier, so carried-over rows keep their source numbering.
                    Accion.Secuencia = acciones[i].Secuencia;
                    evaluacion.ListaAcciones.Add(Accion);
                }
            }

            // Merits are read from stored data, and every entry is stamped with the current
            // evaluator id, replacing whatever the query returned.
            evaluacion.ListaMeritos = hrEvaluacionempleadoDao.listarMeritos(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            foreach(DtoEvaluacionMerito merito in evaluacion.ListaMeritos)
            {
                merito.EmpleadoEvaluador = evaluador;
            }
            evaluacion.ListaCapacitaciones = hrEvaluacionempleadoDao.listarCapacitaciones(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            // ??= only loads stored actions when the carry-over branch did not run. When
            // secuenciaEvalAnt was positive, the list built there is kept even if it is empty.
            evaluacion.ListaAcciones ??= hrEvaluacionempleadoDao.listarAcciones(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            evaluacion.ListaRevisiones = hrEvaluacionempleadoDao.listarRevisiones(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);

            return evaluacion;
        }

        /// <summary>
        /// Loads a stored evaluation. The header is stamped with the argument ids, then every
        /// section list is read directly for this company, employee, period and evaluator. There is
        /// no permission check and no FlagNuevo marking, so guardarEvaluacion treats unflagged rows
        /// as updates. Unlike cargarDataPorDefecto, it also fills ListaDesempeno.
        /// </summary>
        public DtoEvaluacion obtenerEvaluacion(string evaluadoCompania, int evaluadoId, int secuenciaEval, int evaluador)
        {
            DtoEvaluacion evaluacion = new DtoEvaluacion();
            evaluacion.Cabecera = hrEvaluacionempleadoDao.obtenerEvaluacionCabecera(evaluador, evaluadoId, secuenciaEval);
            evaluacion.Cabecera.evaluadorId = evaluador;
            evaluacion.Cabecera.SecuenciaEval = secuenciaEval;
            evaluacion.Cabecera.EvaluadoId = evaluadoId;
            evaluacion.Cabecera.EvaluacionCompania = evaluadoCompania;
            evaluacion.ListaCompetencias = hrEvaluacionempleadoDao.listarCompetencias(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            evaluacion.ListaFunciones = hrEvaluacionempleadoDao.listarFunciones(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            evaluacion.ListaMetas = hrEvaluacionempleadoDao.listarMetas(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            evaluacion.ListaObjetivos = hrEvaluacionempleadoDao.listarObjetivos(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            evaluacion.ListaDesempeno = hrEvaluacionempleadoDao.listarDesempeno(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            evaluacion.ListaAcciones = hrEvaluacionempleadoDao.listarAcciones(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            evaluacion.ListaRevisiones = hrEvaluacionempleadoDao.listarRevisiones(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            evaluacion.ListaCapacitaciones = hrEvaluacionempleadoDao.listarCapacitaciones(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            evaluacion.ListaMeritos = hrEvaluacionempleadoDao.listarMeritos(evaluadoCompania, evaluadoId, secuenciaEval, evaluador);
            return evaluacion;
        }

        /// <summary>
        /// Entry point for an intermediate save, where only the upper-bound checks in validarSalvar
        /// run. Any message aborts the call with a UException carrying all of them, before anything
        /// is written.
        /// </summary>
        public HrEvaluacionempleado salvar(net.ralbezo.spring.rrhh.dominio.dto.DtoEvaluacion evaluacion)
        {
            List<MensajeUsuario> listaMensajes = validarSalvar(evaluacion);
            if (listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            return guardarEvaluacion(evaluacion);
        }

        /// <summary>
        /// Writes every section of the DTO, then updates the header row. A section is written only
        /// when its *Habilitar flag passes UBoolean.validarFlag and its list is non-empty. The
        /// final Estado depends on evaluacion.ivSalvar, not on whether salvar or completar made the
        /// call.
        /// </summary>
        public HrEvaluacionempleado guardarEvaluacion(net.ralbezo.spring.rrhh.dominio.dto.DtoEvaluacion evaluacion)
        {
            // Permissions are read with the evaluator type carried in the header. If no record is
            // found, the first flag read below throws and nothing is written.
            DtoEvaluacionSeguridad seguridad = obtenerSeguridad(evaluacion.Cabecera.EvaluacionCompania, evaluacion.Cabecera.EvaluadoId, evaluacion.Cabecera.SecuenciaEval, evaluacion.Cabecera.TipoEvaluador);
            
            // This if has no braces, so it governs the whole foreach that follows.
            if (UBoolean.validarFlag(seguridad.CompetenciaHabilitar) && !UValidador.esListaVacia(evaluacion.ListaCompetencias))
            foreach (DtoEvaluacionCompetencia detalle in evaluacion.ListaCompetencias)
            {
                // A row is skipped only when it is both new and deleted, meaning it was added and
                // removed before saving. Competences have no delete branch, so an existing row
                // flagged deleted takes the update path like any other stored row.
                if (!UBoolean.validarFlag(detalle.FlagEliminado) || !UBoolean.validarFlag(detalle.FlagNuevo))
                {
                    // New competence rows are inserted with the header's four key values plus the
                    // row's own Secuencia and Tipo.
                    if (UBoolean.validarFlag(detalle.FlagNuevo))
                    {

                        HrDetalleevaluacion detalleEvaluacion = new HrDetalleevaluacion();
                        detalleEvaluacion.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                        detalleEvaluacion.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                        detalleEvaluacion.Empleado = evaluacion.Cabecera.EvaluadoId;
                        detalleEvaluacion.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                        detalleEvaluacion.Secuencia = detalle.Secuencia;
                        detalleEvaluacion.Tipo = detalle.Tipo;
                        detalleEvaluacion.Comentario = detalle.Comentario;
                        // Convert.ToInt32 turns a null Factor into 0 and throws on a value it
                        // cannot convert. Writes already done for earlier rows and sections stay
                        // in place.
                        detalleEvaluacion.Factor = Convert.ToInt32(detalle.Factor);
                        detalleEvaluacion.Calificacion = detalle.Calificacion;
                        detalleEvaluacion.Ordenfactor = detalle.Ordenfactor;
                        detalleEvaluacion.Valorcompetencia = detalle.ValorCompentencia;
                        detalleEvaluacion.Valorhastacompetencia = detalle.ValorHastaCompentencia;
                        detalleEvaluacion.Plantilla = detalle.Plantilla;
                        // A null ValorRequerido is stored as 0; any other value is converted to
                        // float.
                        detalleEvaluacion.Valorrequerido = (detalle.ValorRequerido == null) ? 0 : Convert.ToSingle(detalle.ValorRequerido);
                        hrDetalleevaluacionDao.registrar(detalleEvaluacion);

                    }
                    else
                    {
                        // Existing rows are located by the six-part key. A row missing from
                        // storage is left alone without any message.
                        HrDetalleevaluacionPk detalleEvaluacionPk = new HrDetalleevaluacionPk();
                        detalleEvaluacionPk.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                        detalleEvaluacionPk.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                        detalleEvaluacionPk.Empleado = evaluacion.Cabecera.EvaluadoId;
                        detalleEvaluacionPk.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                        detalleEvaluacionPk.Secuencia = detalle.Secuencia;
                        detalleEvaluacionPk.Tipo = detalle.Tipo;
                        HrDetalleevaluacion detalleEvaluacion = hrDetalleevaluacionDao.obtenerPorId(detalleEvaluacionPk.obtenerArreglo());
                        if (detalleEvaluacion != null)
                        {
                          
                            // Only rating, factor, order, range, template and comment are
                            // overwritten. The key fields stay as stored.
                            detalleEvaluacion.Factor = Convert.ToInt32(detalle.Factor);
                            detalleEvaluacion.Calificacion = detalle.Calificacion;
                            detalleEvaluacion.Factor = Convert.ToInt32(detalle.Factor);
                            detalleEvaluacion.Ordenfactor = detalle.Ordenfactor;
                            detalleEvaluacion.Valorcompetencia = detalle.ValorCompentencia;
                            detalleEvaluacion.Valorhastacompetencia = detalle.ValorHastaCompentencia;
                            detalleEvaluacion.Plantilla = detalle.Plantilla;
                            detalleEvaluacion.Comentario = detalle.Comentario;
                            hrDetalleevaluacionDao.actualizar(detalleEvaluacion);
                        }
                    }
                }
            }
            
            // Functions, goals, performance, objectives, reviews and actions all follow the same
            // order. A row both new and deleted is ignored, a deleted row is removed by key, a new
            // row is inserted, and any other row is fetched by key and updated only if it exists.
            if (UBoolean.validarFlag(seguridad.FuncionHabilitar) && !UValidador.esListaVacia(evaluacion.ListaFunciones))
            {
                foreach (DtoEvaluacionFuncion funcion in evaluacion.ListaFunciones)
                {
                    if (!UBoolean.validarFlag(funcion.FlagEliminado) || !UBoolean.validarFlag(funcion.FlagNuevo))
                    {

                        // Deletion only needs the key, so the entity carries just the company,
                        // period, employee, evaluator and Secuencia.
                        if (UBoolean.validarFlag(funcion.FlagEliminado))
                        {
                            HrEmpleadofuncion empleadoFuncion = new HrEmpleadofuncion();
                            empleadoFuncion.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadoFuncion.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadoFuncion.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadoFuncion.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadoFuncion.Secuencia = funcion.Secuencia;
                            hrEmpleadofuncionDao.eliminar(empleadoFuncion);
                        }
                        else if (UBoolean.validarFlag(funcion.FlagNuevo))
                        {
                            // The inserted function keeps the Secuencia assigned when the
                            // evaluation was built. That number is the key for later updates and
                            // deletes of this row.
                            HrEmpleadofuncion empleadofuncion = new HrEmpleadofuncion();
                            empleadofuncion.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadofuncion.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadofuncion.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadofuncion.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadofuncion.Secuencia = funcion.Secuencia;
                            empleadofuncion.Funcion = funcion.Funcion;
                            empleadofuncion.Factorparticipacion = funcion.Factorparticipacion;
                            empleadofuncion.Calificacion = funcion.Calificacion;
                            empleadofuncion.Alcanzado = funcion.Alcanzado;
                            empleadofuncion.Comentarios = funcion.Comentarios;
                            hrEmpleadofuncionDao.registrar(empleadofuncion);

                        }
                        else
                        {
                            // This throwaway entity only supplies the key through obtenerArreglo.
                            // The stored row returned by obtenerPorId is the one changed and
                            // saved.
                            HrEmpleadofuncion empleadofuncion = new HrEmpleadofuncion();
                            empleadofuncion.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadofuncion.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadofuncion.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadofuncion.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadofuncion.Secuencia = funcion.Secuencia;
                            HrEmpleadofuncion functionActualizar = hrEmpleadofuncionDao.obtenerPorId(empleadofuncion.obtenerArreglo());
                            if (functionActualizar != null)
                            {
                                functionActualizar.Funcion = funcion.Funcion;
                                functionActualizar.Factorparticipacion = funcion.Factorparticipacion;
                                functionActualizar.Calificacion = funcion.Calificacion;
                                functionActualizar.Alcanzado = funcion.Alcanzado;
                                functionActualizar.Comentarios = funcion.Comentarios;
                                hrEmpleadofuncionDao.actualizar(functionActualizar);
                            }
                        }

                    }
                }
            }


            // Goal rows are keyed by Secuencia, so the numbering generated in cargarDataPorDefecto
            // identifies each goal on later saves.
            if (UBoolean.validarFlag(seguridad.MetaHabilitar) && !UValidador.esListaVacia(evaluacion.ListaMetas))
            {
                foreach (DtoEvaluacionMeta meta in evaluacion.ListaMetas)
                {
                    if (!UBoolean.validarFlag(meta.FlagEliminado) || !UBoolean.validarFlag(meta.FlagNuevo))
                    {

                        if (UBoolean.validarFlag(meta.FlagEliminado))
                        {
                            HrEmpleadometas empleadoMeta = new HrEmpleadometas();
                            empleadoMeta.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadoMeta.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadoMeta.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadoMeta.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadoMeta.Secuencia = meta.Secuencia;
                            hrEmpleadometasDao.eliminar(empleadoMeta);
                        }
                        else if (UBoolean.validarFlag(meta.FlagNuevo))
                        {
                            HrEmpleadometas empleadoMeta = new HrEmpleadometas();
                            empleadoMeta.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadoMeta.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadoMeta.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadoMeta.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadoMeta.Secuencia = meta.Secuencia;
                            empleadoMeta.Descripcion = meta.Descripcion;
                            empleadoMeta.Periodo = meta.Periodo;
                            empleadoMeta.Comentarios = meta.Comentarios;
                            // Description, period, comments, participation factor and rating are
                            // the goal fields the evaluator can change. The update branch below
                            // rewrites the same set.
                            empleadoMeta.FactorParticipacion = meta.FactorParticipacion;
                            empleadoMeta.Calificacion = meta.Calificacion;
                            hrEmpleadometasDao.registrar(empleadoMeta);

                        }
                        else
                        {
                            HrEmpleadometas empleadoMeta = new HrEmpleadometas();
                            empleadoMeta.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadoMeta.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadoMeta.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadoMeta.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadoMeta.Secuencia = meta.Secuencia;
                            HrEmpleadometas empleadoMetaActualizar = hrEmpleadometasDao.obtenerPorId(empleadoMeta.obtenerArreglo());
                            if (empleadoMetaActualizar != null)
                            {
                                empleadoMetaActualizar.Descripcion = meta.Descripcion;
                                empleadoMetaActualizar.Periodo = meta.Periodo;
                                empleadoMetaActualizar.Comentarios = meta.Comentarios;
                                empleadoMetaActualizar.FactorParticipacion = meta.FactorParticipacion;
                                empleadoMetaActualizar.Calificacion = meta.Calificacion;
                                hrEmpleadometasDao.actualizar(empleadoMetaActualizar);
                            }
                        }
                    }
                }
            }

            // Performance rows reach this point only from lists the caller supplies, such as one
            // loaded by obtenerEvaluacion. cargarDataPorDefecto never fills ListaDesempeno.
            if (UBoolean.validarFlag(seguridad.DesempenoHabilitar) && !UValidador.esListaVacia(evaluacion.ListaDesempeno))
            {
                foreach (DtoEvaluacionDesempeno desempeno in evaluacion.ListaDesempeno)
                {
                    if (!UBoolean.validarFlag(desempeno.FlagEliminado) || !UBoolean.validarFlag(desempeno.FlagNuevo))
                    {
                        if (UBoolean.validarFlag(desempeno.FlagEliminado))
                        {
                            HrEmpleadodesempeno empleadoDesempeno = new HrEmpleadodesempeno();
                            empleadoDesempeno.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadoDesempeno.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadoDesempeno.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadoDesempeno.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadoDesempeno.Secuencia = desempeno.Secuencia;
                            hrEmpleadodesempenoDao.eliminar(empleadoDesempeno);
                        }
                        else if (UBoolean.validarFlag(desempeno.FlagNuevo))
                        {
                            HrEmpleadodesempeno empleadoDesempeno = new HrEmpleadodesempeno();
                            empleadoDesempeno.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadoDesempeno.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadoDesempeno.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadoDesempeno.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadoDesempeno.Secuencia = desempeno.Secuencia;
                            empleadoDesempeno.Descripcion = desempeno.Descripcion;
                            // The DTO's TipoId is stored in the entity's Tipo column, both here
                            // and in the update branch.
                            empleadoDesempeno.Tipo = desempeno.TipoId;
                            hrEmpleadodesempenoDao.registrar(empleadoDesempeno);

                        }
                        else
                        {
                            HrEmpleadodesempeno empleadoDesempeno = new HrEmpleadodesempeno();
                            empleadoDesempeno.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadoDesempeno.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadoDesempeno.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadoDesempeno.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadoDesempeno.Secuencia = desempeno.Secuencia;
                            HrEmpleadodesempeno empleadoDesempenoActualizar = hrEmpleadodesempenoDao.obtenerPorId(empleadoDesempeno.obtenerArreglo());
                            if (empleadoDesempenoActualizar != null)
                            {
                                empleadoDesempenoActualizar.Descripcion = desempeno.Descripcion;
                                empleadoDesempenoActualizar.Tipo = desempeno.TipoId;
                                hrEmpleadodesempenoDao.actualizar(empleadoDesempenoActualizar);
                            }
                        }

                    }
                }
            }


            // Objective rows are keyed by Objetivo, converted to int, rather than by Secuencia. A
            // null Objetivo becomes key 0.
            if (UBoolean.validarFlag(seguridad.ObjetivoHabilitar) && !UValidador.esListaVacia(evaluacion.ListaObjetivos))
            {
                foreach (DtoEvaluacionObjetivo objetivo in evaluacion.ListaObjetivos)
                {
                    
                    if (!UBoolean.validarFlag(objetivo.FlagEliminado) || !UBoolean.validarFlag(objetivo.FlagNuevo))
                    {
                        if (UBoolean.validarFlag(objetivo.FlagEliminado))
                        {
                            HrEvalEmpleadoObjetivos evalEmpleadoObjetivosEliminar = new HrEvalEmpleadoObjetivos();
                            evalEmpleadoObjetivosEliminar.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            evalEmpleadoObjetivosEliminar.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            evalEmpleadoObjetivosEliminar.Empleado = evaluacion.Cabecera.EvaluadoId;
                            evalEmpleadoObjetivosEliminar.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            evalEmpleadoObjetivosEliminar.Objetivo = Convert.ToInt32(objetivo.Objetivo);
                            hrEvalEmpleadoObjetivosDao.eliminar(evalEmpleadoObjetivosEliminar);
                        }
                        else if (UBoolean.validarFlag(objetivo.FlagNuevo))
                        {
                            HrEvalEmpleadoObjetivos evalEmpleadoObjetivosRegistrar = new HrEvalEmpleadoObjetivos();
                            evalEmpleadoObjetivosRegistrar.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            evalEmpleadoObjetivosRegistrar.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            evalEmpleadoObjetivosRegistrar.Empleado = evaluacion.Cabecera.EvaluadoId;
                            evalEmpleadoObjetivosRegistrar.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            evalEmpleadoObjetivosRegistrar.Objetivo = Convert.ToInt32(objetivo.Objetivo);
                            evalEmpleadoObjetivosRegistrar.Descripcion = objetivo.Descripcion;
                            // Peso and UnidadMedida are stored on insert. The update branch
                            // rewrites Peso but leaves UnidadMedida as first saved.
                            evalEmpleadoObjetivosRegistrar.Peso = objetivo.Peso;
                            evalEmpleadoObjetivosRegistrar.Comentarios = objetivo.Comentarios;
                            evalEmpleadoObjetivosRegistrar.Calificacion = objetivo.Calificacion;
                            evalEmpleadoObjetivosRegistrar.UnidadMedida = objetivo.UnidadMedida;
                            hrEvalEmpleadoObjetivosDao.registrar(evalEmpleadoObjetivosRegistrar);
                        }
                        else
                        {
                            // The update path builds the key with the dedicated Pk type; its
                            // obtenerArreglo gives the array obtenerPorId expects.
                            HrEvalEmpleadoObjetivosPk evalEmpleadoObjetivosKey = new HrEvalEmpleadoObjetivosPk();
                            evalEmpleadoObjetivosKey.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            evalEmpleadoObjetivosKey.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            evalEmpleadoObjetivosKey.Empleado = evaluacion.Cabecera.EvaluadoId;
                            evalEmpleadoObjetivosKey.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            evalEmpleadoObjetivosKey.Objetivo = Convert.ToInt32(objetivo.Objetivo);
                            HrEvalEmpleadoObjetivos evalEmpleadoObjetivosActualizar = hrEvalEmpleadoObjetivosDao.obtenerPorId(evalEmpleadoObjetivosKey.obtenerArreglo());
                            if (evalEmpleadoObjetivosActualizar != null) {
                                evalEmpleadoObjetivosActualizar.Descripcion = objetivo.Descripcion;
                                evalEmpleadoObjetivosActualizar.Peso = objetivo.Peso;
                                evalEmpleadoObjetivosActualizar.Comentarios = objetivo.Comentarios;
                                evalEmpleadoObjetivosActualizar.Calificacion = objetivo.Calificacion;
                                hrEvalEmpleadoObjetivosDao.actualizar(evalEmpleadoObjetivosActualizar);
                            }
                            
                        }

                    }
                }
            }
            // Review rows are keyed by Secuencia. The Cumplio text from the client is translated
            // to the stored "S"/"N" form.
            if (UBoolean.validarFlag(seguridad.RevisionHabilitar) && !UValidador.esListaVacia(evaluacion.ListaRevisiones))
            {
                foreach (DtoEvaluacionRevision revision in evaluacion.ListaRevisiones)
                {
                    if (!UBoolean.validarFlag(revision.FlagEliminado) || !UBoolean.validarFlag(revision.FlagNuevo))
                    {
                        if (UBoolean.validarFlag(revision.FlagEliminado))
                        {
                            HrEmpleadorevision empleadorevision = new HrEmpleadorevision();
                            empleadorevision.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadorevision.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadorevision.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadorevision.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadorevision.Secuencia = revision.Secuencia;
                            hrEmpleadorevisionDao.eliminar(empleadorevision);
                        }
                        else if (UBoolean.validarFlag(revision.FlagNuevo))
                        {
                            HrEmpleadorevision empleadorevision = new HrEmpleadorevision();
                            empleadorevision.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadorevision.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadorevision.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadorevision.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadorevision.Secuencia = revision.Secuencia;
                            // An empty Cumplio is first treated as "false", and the incoming DTO
                            // is rewritten too. Only the exact lowercase "true" maps to "S". For
                            // example, "true" gives "S", while "", "false" and "TRUE" all give
                            // "N".
                            revision.Cumplio = UString.estaVacio(revision.Cumplio) ? "false" : revision.Cumplio;
                            empleadorevision.Cumplio = revision.Cumplio == "true" ? "S" : "N";
                            empleadorevision.Descripcion = revision.Descripcion;
                            empleadorevision.Periodo = revision.Periodo;
                            empleadorevision.Observacion = revision.Observacion;
                            hrEmpleadorevisionDao.registrar(empleadorevision);

                        }
                        else
                        {
                            HrEmpleadorevision empleadorevision = new HrEmpleadorevision();
                            empleadorevision.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            empleadorevision.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            empleadorevision.Empleado = evaluacion.Cabecera.EvaluadoId;
                            empleadorevision.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            empleadorevision.Secuencia = revision.Secuencia;
                            HrEmpleadorevision empleadorevisionActualizar = hrEmpleadorevisionDao.obtenerPorId(empleadorevision.obtenerArreglo());
                            if (empleadorevisionActualizar != null) {
                                // The update path applies the same normalisation and mapping as
                                // the insert path, then overwrites description, period and
                                // observation.
                                revision.Cumplio = UString.estaVacio(revision.Cumplio) ? "false" : revision.Cumplio;
                                empleadorevisionActualizar.Cumplio = revision.Cumplio == "true" ? "S" : "N";
                                empleadorevisionActualizar.Descripcion = revision.Descripcion;
                                empleadorevisionActualizar.Periodo = revision.Periodo;
                                empleadorevisionActualizar.Observacion = revision.Observacion;
                                hrEmpleadorevisionDao.actualizar(empleadorevisionActualizar);
                            }
                            
                        }
                    }
                }
            }
            // Each training need first resolves, and possibly creates, a planned course for the
            // current year and enrolls the evaluated employee in it. Only after that are the
            // need's own flags applied.
            if (UBoolean.validarFlag(seguridad.CapacitacionHabilitar) && !UValidador.esListaVacia(evaluacion.ListaCapacitaciones))
            {
                foreach (DtoEvaluacionCapacitacion necesidad in evaluacion.ListaCapacitaciones)
                {
                    HrCapacitacion hrCapacitacion = new HrCapacitacion();
                    HrEmpleadocapacitacion hrEmpleadocapacitacion = new HrEmpleadocapacitacion();
                    // The plan year comes from the server clock for every row. The course that is
                    // searched for and created belongs to the calendar year of the save, not to
                    // the evaluation period.
                    int anoActual = DateTime.Now.Year;

                    // The first lookup searches for a course in state "P" for this year whose
                    // course matches the need's Curso.
                    hrCapacitacion = hrCapacitacionDao.obtenerCapacitacion(evaluacion.Cabecera.EvaluacionCompania, anoActual, "P", necesidad.Curso);
                    if (hrCapacitacion != null)
                    {
                        // The enrollment key is company, course code and employee, in that order.
                        hrEmpleadocapacitacion = hrEmpleadocapacitacionDao.obtenerPorId(new object[] { evaluacion.Cabecera.EvaluacionCompania, hrCapacitacion.Capacitacion, evaluacion.Cabecera.EvaluadoId });
                        if (hrEmpleadocapacitacion == null)
                        {
                            // When the employee is not yet enrolled, the course's participant and
                            // vacancy counts each go up by one. For example, 3 and 5 become 4 and
                            // 6. A new enrollment is then registered with zero employee expense.
                            hrCapacitacion.Numeroparticipantes = hrCapacitacion.Numeroparticipantes + 1;
                            hrCapacitacion.Numerovacantes = hrCapacitacion.Numerovacantes + 1;
                            hrEmpleadocapacitacion = new HrEmpleadocapacitacion();
                            hrEmpleadocapacitacion.Capacitacion = hrCapacitacion.Capacitacion;
                            hrEmpleadocapacitacion.Empleado = evaluacion.Cabecera.EvaluadoId;
                            hrEmpleadocapacitacion.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            hrEmpleadocapacitacion.CompaniaEmpleado = evaluacion.Cabecera.EvaluacionCompania;
                            hrEmpleadocapacitacion.Importegastoemp = 0;
                            hrEmpleadocapacitacionDao.registrar(hrEmpleadocapacitacion);
                        }
                        else
                        {
                            // An employee who is already enrolled has the existing enrollment
                            // written back as it was read.
                            hrEmpleadocapacitacionDao.actualizar(hrEmpleadocapacitacion);
                        }
                        // The course row is saved in both cases. It carries the incremented counts
                        // only when a new enrollment was made.
                        hrCapacitacionDao.actualizar(hrCapacitacion);
                        
                    }
                    else
                    {
                        // The second lookup passes the need's Capacitacion value in the course
                        // argument position, again restricted to state "P" and the current year.
                        hrCapacitacion = hrCapacitacionDao.obtenerCapacitacion(evaluacion.Cabecera.EvaluacionCompania, anoActual, "P", necesidad.Capacitacion);
                        if (hrCapacitacion == null)
                        {
                            hrCapacitacion = new HrCapacitacion();
                            // The new course code comes from generarCodigo. The fixed values below
                            // start the course in state "P" for the current year, with one
                            // participant and one vacancy, Tipocapacitacion "E", Flagevaluacion
                            // "S" and Codigoproceso "CP".
                            hrCapacitacion.Capacitacion = hrCapacitacionDao.generarCodigo("0000");
                            hrCapacitacion.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            hrCapacitacion.Numerovacantes = 1;
                            hrCapacitacion.Curso = necesidad.Curso;
                            hrCapacitacion.Cursodescripcion = necesidad.CursoDescripcion;
                            hrCapacitacion.Estado = "P";
                            hrCapacitacion.Numeroparticipantes = 1;
                            hrCapacitacion.Flaglogistica = "N";
                            hrCapacitacion.Anioplan = anoActual;
                            hrCapacitacion.Tipocapacitacion = "E";
                            hrCapacitacion.Flagprogramado = "N";
                            hrCapacitacion.Fechasolicitud = DateTime.Now;
                            hrCapacitacion.Flagevaluacion = "S";
                            hrCapacitacion.Codigoproceso = "CP";
                            // The cast throws InvalidCastException if UsuarioActual holds anything
                            // other than a UsuarioSeguridad; the same cast is repeated for the
                            // later audit fields.
                            hrCapacitacion.Ultimousuario = ((UsuarioSeguridad)evaluacion.UsuarioActual).UsuarioLogin;
                            hrCapacitacion.Ultimafechamodif = DateTime.Now;
                            hrCapacitacionDao.registrar(hrCapacitacion);
                        }
                        else {
                            // A course found by the second lookup has its course and description
                            // overwritten from the need, with fresh audit fields.
                            hrCapacitacion.Curso = necesidad.Curso;
                            hrCapacitacion.Cursodescripcion = necesidad.CursoDescripcion;
                            hrCapacitacion.Ultimousuario = ((UsuarioSeguridad)evaluacion.UsuarioActual).UsuarioLogin;
                            hrCapacitacion.Ultimafechamodif = DateTime.Now;
                            hrCapacitacionDao.actualizar(hrCapacitacion);
                        }

                        // The employee is enrolled only if not already enrolled. Unlike the first
                        // branch, this enrollment carries audit fields, and the course counts are
                        // not changed.
                        hrEmpleadocapacitacion = hrEmpleadocapacitacionDao.obtenerPorId(new object[] { evaluacion.Cabecera.EvaluacionCompania, hrCapacitacion.Capacitacion, evaluacion.Cabecera.EvaluadoId });
                        if (hrEmpleadocapacitacion == null)
                        {
                            hrEmpleadocapacitacion = new HrEmpleadocapacitacion();
                            hrEmpleadocapacitacion.Capacitacion = hrCapacitacion.Capacitacion;
                            hrEmpleadocapacitacion.Empleado = evaluacion.Cabecera.EvaluadoId;
                            hrEmpleadocapacitacion.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            hrEmpleadocapacitacion.CompaniaEmpleado = evaluacion.Cabecera.EvaluacionCompania;
                            hrEmpleadocapacitacion.Importegastoemp = 0;
                            hrEmpleadocapacitacion.Ultimousuario = ((UsuarioSeguridad)evaluacion.UsuarioActual).UsuarioLogin;
                            hrEmpleadocapacitacion.Ultimafechamodif = DateTime.Now;
                            hrEmpleadocapacitacionDao.registrar(hrEmpleadocapacitacion);
                        }

                    }

                    // At this point hrCapacitacion is non-null, because one of the branches above
                    // found or created it. Even a need being deleted has gone through the lookup
                    // and possible creation first.
                    if (!UBoolean.validarFlag(necesidad.FlagEliminado) || !UBoolean.validarFlag(necesidad.FlagNuevo))
                    {
                        if (UBoolean.validarFlag(necesidad.FlagEliminado))
                        {
                            HrEmpleadonecesidadcapacita necesidadEliminar = new HrEmpleadonecesidadcapacita();
                            necesidadEliminar.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            necesidadEliminar.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            necesidadEliminar.Empleado = evaluacion.Cabecera.EvaluadoId;
                            necesidadEliminar.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            necesidadEliminar.Secuencia = necesidad.Secuencia;
                            // The need row is removed by its five-part key before the course and
                            // enrollment clean-up.
                            hrEmpleadonecesidadcapacitaDao.eliminar(necesidadEliminar);

                            // The employee's enrollment in the resolved course is removed when
                            // present.
                            hrEmpleadocapacitacion = hrEmpleadocapacitacionDao.obtenerPorId(new object[] { evaluacion.Cabecera.EvaluacionCompania, hrCapacitacion.Capacitacion, evaluacion.Cabecera.EvaluadoId });
                            if (hrEmpleadocapacitacion != null)
                            {
                                hrEmpleadocapacitacionDao.eliminar(hrEmpleadocapacitacion);
                            }

                            // When no employee remains enrolled in the course (count 0), the
                            // course row itself is deleted. With one or more left, the course
                            // stays.
                            int cantidadEmpleados = hrEmpleadocapacitacionDao.cantidadEmpleadosCapacitacion(evaluacion.Cabecera.EvaluacionCompania, hrCapacitacion.Capacitacion);
                            if (cantidadEmpleados == 0)
                            {
                                hrCapacitacionDao.eliminar(hrCapacitacion);
                            }
                        }
                        else if (UBoolean.validarFlag(necesidad.FlagNuevo))
                        {
                            HrEmpleadonecesidadcapacita necesidadRegistrar = new HrEmpleadonecesidadcapacita();
                            necesidadRegistrar.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            necesidadRegistrar.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            necesidadRegistrar.Empleado = evaluacion.Cabecera.EvaluadoId;
                            necesidadRegistrar.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            // A new need is linked to the resolved course code, not to the
                            // Capacitacion value in the DTO.
                            necesidadRegistrar.Capacitacion = hrCapacitacion.Capacitacion;
                            necesidadRegistrar.Secuencia = necesidad.Secuencia;
                            necesidadRegistrar.Necesidad = necesidad.Necesidad;
                            necesidadRegistrar.Prioridad = necesidad.Prioridad;
                            necesidadRegistrar.Objetivo = necesidad.Objetivo;
                            necesidadRegistrar.Curso = necesidad.Curso;
                            hrEmpleadonecesidadcapacitaDao.registrar(necesidadRegistrar);
                        }
                        else
                        {
                            // Update path: the stored need is fetched by its five-part key and
                            // changed only if it exists.
                            HrEmpleadonecesidadcapacita necesidadEmpleado = new HrEmpleadonecesidadcapacita();
                            HrEmpleadonecesidadcapacitaPk necesidadPk = new HrEmpleadonecesidadcapacitaPk();
                            necesidadPk.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            necesidadPk.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            necesidadPk.Empleado = evaluacion.Cabecera.EvaluadoId;
                            necesidadPk.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            necesidadPk.Secuencia = necesidad.Secuencia;
                            necesidadEmpleado = hrEmpleadonecesidadcapacitaDao.obtenerPorId(necesidadPk.obtenerArreglo());

                            if (necesidadEmpleado != null)
                            {
                                necesidadEmpleado.Necesidad = necesidad.Necesidad;
                                necesidadEmpleado.Capacitacion = necesidad.Capacitacion;
                                necesidadEmpleado.Prioridad = necesidad.Prioridad;
                                necesidadEmpleado.Objetivo = necesidad.Objetivo;
                                necesidadEmpleado.Curso = necesidad.Curso;
                                // The resolved course code replaces the DTO value assigned a few
                                // lines earlier, so the stored need always points at
                                // hrCapacitacion.
                                necesidadEmpleado.Capacitacion = hrCapacitacion.Capacitacion;
                                hrEmpleadonecesidadcapacitaDao.actualizar(necesidadEmpleado);
                            }
                        }
                    }
                }
            }

            // Actions follow the shared flag rule. Their key is the header's four values plus
            // Secuencia, which for carried-over actions is the source action's Secuencia.
            if (UBoolean.validarFlag(seguridad.AccionHabilitar) && !UValidador.esListaVacia(evaluacion.ListaAcciones))
            {
                foreach (DtoEvaluacionAccion accion in evaluacion.ListaAcciones)
                {
                    if (!UBoolean.validarFlag(accion.FlagEliminado) || !UBoolean.validarFlag(accion.FlagNuevo))
                    {
                        if (UBoolean.validarFlag(accion.FlagEliminado))
                        {
                            HrEmpleadoacciones accionEliminar = new HrEmpleadoacciones();
                            accionEliminar.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            accionEliminar.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            accionEliminar.Empleado = evaluacion.Cabecera.EvaluadoId;
                            accionEliminar.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            accionEliminar.Secuencia = accion.Secuencia;
                            hrEmpleadoaccionesDao.eliminar(accionEliminar);
                        }
                        else if (UBoolean.validarFlag(accion.FlagNuevo))
                        {
                            HrEmpleadoacciones accionRegistrar = new HrEmpleadoacciones();
                            accionRegistrar.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
                            accionRegistrar.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
                            accionRegistrar.Empleado = evaluacion.Cabecera.EvaluadoId;
                            accionRegistrar.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;
                            accionRegistrar.Secuencia = accion.Secuencia;
                            accionRegistrar.Accionesamejorar = accion.Accionesamejorar;
                            accionRegistrar.Propuesta = accion.Propuesta;
                            accionRegistrar.Plazo = accion.Plazo;
                            hrEmpleadoaccionesDao.registrar(accionRegistrar);

                        }
                        else
                        {
                            // The key is built inline from an entity initializer, because
                            // obtenerArreglo only needs the five key fields.
                            HrEmpleadoacciones hrAccion = hrEmpleadoaccionesDao.obtenerPorId(new HrEmpleadoacciones { Companyowner = evaluacion.Cabecera.EvaluacionCompania, Secuenciaeval = evaluacion.Cabecera.SecuenciaEval, Empleado = evaluacion.Cabecera.EvaluadoId, Empleadoevaluador = evaluacion.Cabecera.evaluadorId, Secuencia = accion.Secuencia }.obtenerArreglo());
                            if (hrAccion != null) {
                                hrAccion.Accionesamejorar = accion.Accionesamejorar;
                                hrAccion.Propuesta = accion.Propuesta;
                                hrAccion.Plazo = accion.Plazo;
                                hrEmpleadoaccionesDao.actualizar(hrAccion);
                            }
                        }

                    }
                }
            }

            // After all sections, the evaluation header row itself is updated. It is keyed by
            // company, period, employee and evaluator.
            HrEvaluacionempleadoPk hrEvaluacionEmpleadoPk = new HrEvaluacionempleadoPk();
            hrEvaluacionEmpleadoPk.Companyowner = evaluacion.Cabecera.EvaluacionCompania;
            hrEvaluacionEmpleadoPk.Secuenciaeval = evaluacion.Cabecera.SecuenciaEval;
            hrEvaluacionEmpleadoPk.Empleado = evaluacion.Cabecera.EvaluadoId;
            hrEvaluacionEmpleadoPk.Empleadoevaluador = evaluacion.Cabecera.evaluadorId;

            // The header row must already exist; the assignments below use it without a null
            // check.
            HrEvaluacionempleado hrEvaluacionEmpleado = hrEvaluacionempleadoDao.obtenerPorId(hrEvaluacionEmpleadoPk.obtenerArreglo());

            // Total points and function points are reset to 0 on every save. Goal points come from
            // the header DTO.
            hrEvaluacionEmpleado.Totalpuntos = 0;
            hrEvaluacionEmpleado.Totalpuntosfuncion = 0;
            // A null TotalPuntosMetas is stored as 0; otherwise it is converted to float, so 85.5
            // is stored as 85.5.
            hrEvaluacionEmpleado.Totalpuntosmetas = (evaluacion.Cabecera.TotalPuntosMetas == null) ? 0 : Convert.ToSingle(evaluacion.Cabecera.TotalPuntosMetas);

            List<DtoEvaluacionCompetencia> hrCompetencia = hrEvaluacionempleadoDao.listarCompetencias(evaluacion.Cabecera.EvaluacionCompania, evaluacion.Cabecera.EvaluadoId, evaluacion.Cabecera.SecuenciaEval, evaluacion.Cabecera.evaluadorId);
            if (hrCompetencia.Count > 0)
            {
                Single Totalresultados = 0;
                Single TotalCalfinal = 0;
                Single calfinal = 0;
                for (int i = 0; i < hrCompetencia.Count; i++)
                {
                    if (hrCompetencia[i].TotalComportamiento != null)
                    {
                        Single Calxpeso = Convert.ToSingle(hrCompetencia[i].TotalComportamiento) / Convert.ToSingle(hrCompetencia[i].TotalValores);
                        Totalresultados = Totalresultados + Calxpeso;
                    }
                }

                if (Totalresultados != 0)
                {
                    for (int i = 0; i < hrCompetencia.Count; i++)
                    {
                        calfinal = Convert.ToSingle(i++);
                    }

                }
            }

            // ivSalvar true sets state "EV", and false sets "CE". The caller chooses this through
            // the DTO, separately from which validation ran.
            if (evaluacion.ivSalvar)
            {
                hrEvaluacionEmpleado.Estado = "EV";
            }
            else
            {
                hrEvaluacionEmpleado.Estado = "CE";
            }

            // The evaluator and employee comments come from the header DTO. The evaluator company
            // is set to the evaluation's company.
            hrEvaluacionEmpleado.Comentario = evaluacion.Cabecera.evaluadorComentario;
            hrEvaluacionEmpleado.Comentarioevaluado = evaluacion.Cabecera.EvaluadoComentario;
            hrEvaluacionEmpleado.Companiaevaluador = evaluacion.Cabecera.EvaluacionCompania;
            // The evaluation date is overwritten with the current time on every save, so it always
            // reflects the last save, not the first.
            hrEvaluacionEmpleado.Fechaevaluacion = DateTime.Now;
            hrEvaluacionEmpleado.Ultimafechamodif = DateTime.Now;
            hrEvaluacionEmpleado.Ultimousuario = ((UsuarioSeguridad)evaluacion.UsuarioActual).UsuarioLogin;

            // The returned entity is the header as just written, with the new state, totals and
            // audit values.
            hrEvaluacionempleadoDao.actualizar(hrEvaluacionEmpleado);

            return hrEvaluacionEmpleado;
        }

        /// <summary>
        /// Entry point for finishing an evaluation. validarCompletar adds required-value checks on
        /// top of the upper bounds. Any message aborts with a UException before anything is
        /// written.
        /// </summary>
        public HrEvaluacionempleado completar(net.ralbezo.spring.rrhh.dominio.dto.DtoEvaluacion evaluacion)
        {
            List<MensajeUsuario> listaMensajes = validarCompletar(evaluacion);
            if (listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            return guardarEvaluacion(evaluacion);
        }

        /// <summary>
        /// Checks functions, employee objectives and position goals for ratings above 100. One
        /// message is added per offending row, and a missing list or a null rating adds nothing.
        /// </summary>
        public List<MensajeUsuario> validarSalvar(net.ralbezo.spring.rrhh.dominio.dto.DtoEvaluacion evaluacion)
        {
            // 100 is the inclusive upper bound: 100 passes and 100.5 is reported.
            int tamanio = 100;
            List<MensajeUsuario> listaMensajes = new List<MensajeUsuario>();

            if (evaluacion.ListaFunciones != null)
            {
                for (int i = 0; i < evaluacion.ListaFunciones.Count; i++)
                {
                    // The comparison is lifted over a nullable, so a null rating is already false
                    // here. The null test adds no case. For example, a rating of 120 in the third
                    // function row gives "... fila 3 - Funciones.".
                    if (evaluacion.ListaFunciones[i].Calificacion > tamanio && evaluacion.ListaFunciones[i].Calificacion != null)
                    {
                        listaMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El % de Cumplimiento no debe exceder del 100% en la fila " + (i + 1) + " - Funciones."));
                    }
                }
            }

            // Messages name the section and the 1-based row number, so the client can point the
            // evaluator at the exact row.
            if (evaluacion.ListaObjetivos != null)
            {
                for (int i = 0; i < evaluacion.ListaObjetivos.Count; i++)
                {
                    if (evaluacion.ListaObjetivos[i].Calificacion > tamanio && evaluacion.ListaObjetivos[i].Calificacion != null)
                    {
                        listaMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El % de Cumplimiento no debe exceder del 100% en la fila " + (i + 1) + " - Objetivos del Empleado."));
                    }
                }
            }

            // Goals are reported under the "Objetivos del Puesto" label, as distinct from the
            // employee objectives above.
            if (evaluacion.ListaMetas != null)
            {
                for (int i = 0; i < evaluacion.ListaMetas.Count; i++)
                {
                    if (evaluacion.ListaMetas[i].Calificacion > tamanio && evaluacion.ListaMetas[i].Calificacion != null)
                    {
                        listaMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El % de Cumplimiento no debe exceder del 100% en la fila " + (i + 1) + " - Objetivos del Puesto."));
                    }
                }
            }

            return listaMensajes;
        }

        /// <summary>
        /// Used by completar. Every competence must have a non-zero rating. Functions, objectives
        /// and goals must have a non-zero rating no greater than 100. All messages are collected
        /// rather than stopping at the first.
        /// </summary>
        public List<MensajeUsuario> validarCompletar(net.ralbezo.spring.rrhh.dominio.dto.DtoEvaluacion evaluacion)
        {
            int tamanio = 100;
            List<MensajeUsuario> listaMensajes = new List<MensajeUsuario>();

            // ListaCompetencias must be non-null here, because it is read without the null test
            // the other lists get.
            for (int i = 0; i < evaluacion.ListaCompetencias.Count; i++)
            {
                // 0 and null both count as missing. A negative rating passes both this check and
                // the upper bound.
                if (evaluacion.ListaCompetencias[i].Calificacion == 0 || evaluacion.ListaCompetencias[i].Calificacion == null)
                {
                    listaMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "La Calificación es requerida en la fila " + (i + 1) + " - Competencia por Comportamiento."));
                }
            }

            if (evaluacion.ListaFunciones != null)
            {
                for (int i = 0; i < evaluacion.ListaFunciones.Count; i++)
                {
                    // A rating of 0 produces only the required message, and 150 produces only the
                    // exceed message. One row never triggers both, because the two conditions
                    // cannot hold together.
                    if (evaluacion.ListaFunciones[i].Calificacion == 0 || evaluacion.ListaFunciones[i].Calificacion == null)
                    {
                        listaMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El % de Cumplimiento es requerido  en la fila " + (i + 1) + " - Funciones."));
                    }
                    if (evaluacion.ListaFunciones[i].Calificacion > tamanio && evaluacion.ListaFunciones[i].Calificacion != null)
                    {
                        listaMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El % de Cumplimiento no debe exceder del 100% en la fila " + (i + 1) + " - Funciones."));
                    }
                }
            }

            if (evaluacion.ListaObjetivos != null)
            {
                for (int i = 0; i < evaluacion.ListaObjetivos.Count; i++)
                {
                    if (evaluacion.ListaObjetivos[i].Calificacion == 0 || evaluacion.ListaObjetivos[i].Calificacion == null)
                    {
                        listaMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El % de Cumplimiento es requerido  en la fila " + (i + 1) + " - Objetivos del Empleado."));
                    }
                    if (evaluacion.ListaObjetivos[i].Calificacion > tamanio && evaluacion.ListaObjetivos[i].Calificacion != null)
                    {
                        listaMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El % de Cumplimiento no debe exceder del 100% en la fila " + (i + 1) + " - Objetivos del Empleado."));
                    }
                }
            }

            if (evaluacion.ListaMetas != null)
            {
                for (int i = 0; i < evaluacion.ListaMetas.Count; i++)
                {
                    if (evaluacion.ListaMetas[i].Calificacion == 0 || evaluacion.ListaMetas[i].Calificacion == null)
                    {
                        listaMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El % de Cumplimiento es requerido  en la fila " + (i + 1) + " - Objetivos del Puesto."));
                    }
                    if (evaluacion.ListaMetas[i].Calificacion > tamanio && evaluacion.ListaMetas[i].Calificacion != null)
                    {
                        listaMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El % de Cumplimiento no debe exceder del 100% en la fila " + (i + 1) + " - Objetivos del Puesto."));
                    }
                }
            }

            return listaMensajes;
        }


        #endregion

        /// <summary>
        /// The methods from here on forward factor and rating lookups to the factor DAO and return
        /// its result unchanged.
        /// </summary>
        public DtoFactorCompetencia obtenerFactoresCompetencia(int factor)
        {
            return hrFactoresevaluacionDao.obtenerFactoresCompetencia(factor);
        }

        /// <summary>
        /// Returns the behaviour values of one factor for a specific company, period, employee and
        /// evaluator, as the DAO supplies them.
        /// </summary>
        public List<DtoFactoresEvaluacionConducta> obtenerFactoresCompetenciaValor(int factor, string compania, int secuencia, int empleado, int evaluador)
        {
            return hrFactoresevaluacionDao.obtenerFactoresCompetenciaValor(factor, compania, secuencia, empleado, evaluador);
        }

        /// <summary>
        /// Returns the DAO's header entry for one factor, as a single DtoTabla.
        /// </summary>
        public DtoTabla obtenerFactoresCompetenciaCabecera(int factor)
        {
            return hrFactoresevaluacionDao.obtenerFactoresCompetenciaCabecera(factor);
        }

        /// <summary>
        /// Returns the conduct rating list for one company, passed straight through from the DAO.
        /// </summary>
        public List<DtoFactoresEvaluacionConducta> dw_conductacalificacion(string compania)
        {
            return hrFactoresevaluacionDao.dw_conductacalificacion(compania);
        }

        /// <summary>
        /// Returns the entries for one factor narrowed to one conduct, as the DAO supplies them.
        /// </summary>
        public List<DtoTabla> obtenerFactoresCompetenciaPorConducta(int factor, int conducta)
        {
            return hrFactoresevaluacionDao.obtenerFactoresCompetenciaPorConducta(factor, conducta);
        }

        /// <summary>
        /// Returns the rating name that the DAO finds for the given type and value.
        /// </summary>
        public DtoTabla obtenerNombreCalificacion(int tipo, decimal valorAVerificar)
        {
            return hrFactoresevaluacionDao.obtenerNombreCalificacion(tipo, valorAVerificar);
        }

        /// <summary>
        /// The competence variant of the rating-name lookup. It takes the same type and value
        /// arguments but calls a separate DAO query.
        /// </summary>
        public DtoTabla obtenerNombreCalificacionCompetencia(int tipo, decimal valorAVerificar)
        {
            return hrFactoresevaluacionDao.obtenerNombreCalificacionCompetencia(tipo, valorAVerificar);
        }
    }
}
