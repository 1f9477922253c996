/*
 * Validates a vacation request against a worker's vacation history, split by period, and returns
 * user messages of type ERROR, WARNING or IMPOSIBLE instead of throwing. validarReglasBasico
 * checks the dates and drops periods with no pending days. It then spreads the requested days over
 * the periods, oldest first, as consecutive slices stored in diasAInsertar, inicioInsertar and
 * finInsertar, and runs regla003 and then regla001, regla002 and regla004 on each slice. The rules
 * read a period's lstUtilizadosPorPeriodo, pendientesPorPeriodo and lstDiasDescanso;
 * DtoSolicitudVacacionValidacion.agregarRangoAlHistorial fills those used ranges and lowers the
 * pending days from existing requests. calcularDiasEntreFechas supplies the inclusive day count
 * used by the request DTO.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.servicio.validar;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace net.ralbezo.spring.planilla.servicio.validar
{

    public class PrVacacionReglasServicioValidar : GenericoServicioValidar
    {
        /// <summary>
        /// Resolved from the service provider in the constructor and read only by listarTodos.
        /// </summary>
        private PrSolicitudvacacionDaoImpl prSolicitudvacacionDao;

        public PrVacacionReglasServicioValidar(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor)
                                                : base(_servicioProveedor, _httpContextAccessor)
        {
            // The logger category is the namespace plus the class name, so it is the full type
            // name of the runtime class.
            logger = _servicioProveedor.GetService<ILoggerFactory>().CreateLogger(GetType().Namespace + "." + GetType().Name);
            prSolicitudvacacionDao = _servicioProveedor.GetService<PrSolicitudvacacionDaoImpl>();
        }

        public List<PrSolicitudvacacion> listarTodos()
        {
            // Passes the DAO's result straight through to the caller.
            return prSolicitudvacacionDao.listarTodos();
        }

        /// <summary>
        /// Returns an empty list when every rule passes; otherwise returns the date errors, the
        /// first blocking regla003 error, or the collected rule messages. It writes the filtered
        /// history and each period's slice fields back onto the DTO it is given.
        /// </summary>
        public List<MensajeUsuario> validarReglasBasico(DtoSolicitudVacacionValidacion dtoSolicitudVacacionValidacion)
        {
            // Fixed at true, so the year test in the filter below always passes and periods of the
            // current year are kept.
            bool PEDIR_VACACIONES_ADELANTADAS = true;
            List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
            List<MensajeUsuario> mensajesHeaderVacaciones = new List<MensajeUsuario>();

            // Both date checks run before returning, so a request missing both dates gets two
            // messages.
            if (!dtoSolicitudVacacionValidacion.inicio.HasValue)
            {
                mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, "Debe ingresar la fecha de inicio"));
            }

            if (!dtoSolicitudVacacionValidacion.fin.HasValue)
            {
                mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, "Debe ingresar la fecha de fin"));
            }

            if (mensajes.Count > 0)
            {
                return mensajes;
            }

            // Equal dates pass and make a one-day request.
            if (DateTime.Compare(dtoSolicitudVacacionValidacion.inicio.Value, dtoSolicitudVacacionValidacion.fin.Value) > 0)
            {
                return new List<MensajeUsuario>
                {
                    new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, "La fecha de inicio no puede ser mayor a la fecha de fin")
                };
            }

            int anioActual = DateTime.Now.Year;
            int totalDiasDePendientes = 0;
            // Periods with no pending days are dropped, and the rest are ordered by anio ascending
            // so that days are taken from the oldest year first. The filtered list replaces the
            // DTO's history.
            dtoSolicitudVacacionValidacion.historialVacacional = dtoSolicitudVacacionValidacion.historialVacacional
                                                                .Where(periodo => (PEDIR_VACACIONES_ADELANTADAS || !PEDIR_VACACIONES_ADELANTADAS && periodo.anio != anioActual) && periodo.pendientesPorPeriodo > 0)
                                                                .ToList()
                                                                .OrderBy(o => o.anio).ToList();
            
            foreach (DtoPeriodoVacacional dtoPeriodo in dtoSolicitudVacacionValidacion.historialVacacional)
            {
                totalDiasDePendientes += dtoPeriodo.pendientesPorPeriodo;
            }

            // For example, pending balances of 5 and 10 give 15, so a 20-day request stops here
            // with "Solo dispone de 15".
            if (totalDiasDePendientes < dtoSolicitudVacacionValidacion.diasSolicitados)
            {
                return new List<MensajeUsuario>
                {
                    new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, "Solo dispone de " + totalDiasDePendientes.ToString() + " día(s) pendientes")
                };
            }

            // Each period takes as many days as it has pending, and the next period's slice starts
            // the day after the previous slice ends. For example, a 20-day request starting on the
            // 1st over balances of 12 and 30 gives the 1st to the 12th, then 8 days from the 13th
            // to the 20th.
            int diasSolicitados = dtoSolicitudVacacionValidacion.diasSolicitados;
            DateTime inicioPreSolicitud = dtoSolicitudVacacionValidacion.inicio.Value;
            /* ACUMULA DIAS A GOZAR DE SOLICITUD */
            foreach (DtoPeriodoVacacional dtoPeriodoVacacional in dtoSolicitudVacacionValidacion.historialVacacional)
            {
                if (diasSolicitados <= 0)
                {
                    break;
                }

                int sobrantes = diasSolicitados - dtoPeriodoVacacional.pendientesPorPeriodo;
                if (diasSolicitados >= dtoPeriodoVacacional.pendientesPorPeriodo)
                {
                    dtoPeriodoVacacional.diasAInsertar = dtoPeriodoVacacional.pendientesPorPeriodo;
                    dtoPeriodoVacacional.inicioInsertar = inicioPreSolicitud;
                    diasSolicitados -= dtoPeriodoVacacional.diasAInsertar;
                }
                else
                {
                    dtoPeriodoVacacional.inicioInsertar = inicioPreSolicitud;
                    dtoPeriodoVacacional.diasAInsertar = diasSolicitados;
                    diasSolicitados = 0;
                }
                // The end date is inclusive, hence the minus one; a one-day slice starts and ends
                // on the same date.
                dtoPeriodoVacacional.finInsertar = dtoPeriodoVacacional.inicioInsertar.AddDays(dtoPeriodoVacacional.diasAInsertar - 1);
                inicioPreSolicitud = dtoPeriodoVacacional.inicioInsertar.AddDays(dtoPeriodoVacacional.diasAInsertar);
            }

            // The list is non-empty here when diasSolicitados is at least 1, because an empty list
            // sums to 0 and has already returned above.
            int maxNumeroPeriodoEnDtoPeriodoVacacional = dtoSolicitudVacacionValidacion.historialVacacional.Max(periodo => periodo.numeroPeriodo);
            // Periods that the request did not reach have no slice to check and are skipped.
            foreach (DtoPeriodoVacacional dtoPeriodoVacacional in dtoSolicitudVacacionValidacion.historialVacacional.Where(x => x.diasAInsertar > 0))
            {
                mensajesHeaderVacaciones = regla003(dtoPeriodoVacacional);
                // mensajesHeaderVacaciones holds only this period's regla003 result, so an older
                // period's failure is not carried into a later period.
                if (mensajesHeaderVacaciones.Count > 0)
                {
                    // && binds tighter than ||, so the flag only qualifies the test for the
                    // second-highest period number. A regla003 failure stops validation only for
                    // the sole period, the highest-numbered one or the one just below it; in older
                    // periods it is ignored.
                    if (dtoSolicitudVacacionValidacion.historialVacacional.Count == 1 || dtoPeriodoVacacional.numeroPeriodo == maxNumeroPeriodoEnDtoPeriodoVacacional || dtoPeriodoVacacional.numeroPeriodo == (maxNumeroPeriodoEnDtoPeriodoVacacional - 1) && PEDIR_VACACIONES_ADELANTADAS)
                    {
                        return mensajesHeaderVacaciones;
                    }
                }

                // regla001, regla002 and regla004 run in this order and their messages keep that
                // order.
                List<MensajeUsuario> mensajesSubGrupoReglas = new List<MensajeUsuario>();
                mensajesSubGrupoReglas.AddRange(regla001(dtoPeriodoVacacional));
                mensajesSubGrupoReglas.AddRange(regla002(dtoPeriodoVacacional));
                mensajesSubGrupoReglas.AddRange(regla004(dtoPeriodoVacacional));

                // Same period test as above: messages from older periods are computed but not
                // returned.
                if (dtoSolicitudVacacionValidacion.historialVacacional.Count == 1 || dtoPeriodoVacacional.numeroPeriodo == maxNumeroPeriodoEnDtoPeriodoVacacional || dtoPeriodoVacacional.numeroPeriodo == (maxNumeroPeriodoEnDtoPeriodoVacacional - 1) && PEDIR_VACACIONES_ADELANTADAS)
                {
                    mensajes.AddRange(mensajesSubGrupoReglas);
                }
            }
            return mensajes;
        }

        /// <summary>
        /// Checks that the period's used ranges plus this slice can reach 15 days through long
        /// blocks, either alone or as a block of 7 plus a separate block of 8 or more. Returns an
        /// empty list when met or when the remaining balance can still meet it, an ERROR naming the
        /// block size to request, or IMPOSIBLE.
        /// </summary>
        public List<MensajeUsuario> regla001(DtoPeriodoVacacional dtoPeriodoVacacional)
        {
            List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
            bool esSubReciduo = false;
            bool cumpleREGLA = false;
            bool cumpleTiene7oMas = false; /* REGLA 3 de 8 o mas */
            string esTipoMensajeAMostrar = "";
            
            // The bounds 7 and 8 on an integer day count select ranges of exactly seven days, and
            // however many exist, only 7 days are credited once.
            int cantRangosDeAlmenos7DiasQuePuedenSerConvertidos =  dtoPeriodoVacacional.lstUtilizadosPorPeriodo.Where(rango => rango.dias >= 7 && rango.dias < 8).ToList().Count;
            int cantDiasPotenciales7FacilCumple = 0;
            if (cantRangosDeAlmenos7DiasQuePuedenSerConvertidos > 0)
            {
                cantDiasPotenciales7FacilCumple += 7;
            }
            List<DtoRangoAprobado> rangosCumpleSiguienteReglaDe8Dias = dtoPeriodoVacacional.lstUtilizadosPorPeriodo.Where(rango => rango.dias >= 8).ToList();
            foreach (DtoRangoAprobado dtoRangoAprobado in rangosCumpleSiguienteReglaDe8Dias)
            {
                cantDiasPotenciales7FacilCumple += dtoRangoAprobado.dias;
            }

            // For example, used ranges of 7, 7 and 9 days give 7 + 9 = 16, so the rule is met.
            if (cantDiasPotenciales7FacilCumple >= 15)
            {
                cumpleREGLA = true;
            }
            else if (dtoPeriodoVacacional.diasAInsertar >= 15)
            {
                cumpleREGLA = true;
            }
            else
            {
                // Takes the longest range of 7 or more days and remembers its sequence number; -1
                // marks that none exists.
                List<DtoRangoAprobado> lstRangosDePosibles7DiasGozadosOMas = dtoPeriodoVacacional.lstUtilizadosPorPeriodo.
                                                                    Where(rango => rango.dias >= 7).ToList().OrderByDescending(rango => rango.dias).ToList();
                int idSecuenciaDeAlmenos7Dias = lstRangosDePosibles7DiasGozadosOMas.Count > 0 ? lstRangosDePosibles7DiasGozadosOMas[0].secuenciaIniciandoDesdeElMasAntiguo : -1;
                bool exiteSecuencialCon7DiasOMas = idSecuenciaDeAlmenos7Dias >= 0;

                // Excluding that sequence makes the 8-or-more range a different range from the
                // 7-day one, so the two can pair.
                List<DtoRangoAprobado> lstRangosDePosibles8DiasGozadosOMas = dtoPeriodoVacacional.lstUtilizadosPorPeriodo.
                                                                    Where(rango => rango.dias >= 8 && rango.secuenciaIniciandoDesdeElMasAntiguo != idSecuenciaDeAlmenos7Dias).ToList().OrderByDescending(rango => rango.dias).ToList();
                int idSecuenciaDeAlmenos8DiasIndependiente = lstRangosDePosibles8DiasGozadosOMas.Count > 0 ? lstRangosDePosibles8DiasGozadosOMas[0].secuenciaIniciandoDesdeElMasAntiguo : -1;
                bool exiteSecuencialCon8DiasOMasIndependiente = idSecuenciaDeAlmenos8DiasIndependiente > 0;
                /* Combinacion: SUMA de periodos mayor a 7 */
                bool existenSecuencialesCon7y8DiasOMasSumadas = exiteSecuencialCon7DiasOMas | exiteSecuencialCon8DiasOMasIndependiente;
                // The non-short-circuit & on two bools gives the same result as &&, since both
                // sides are already computed.
                if (exiteSecuencialCon7DiasOMas & exiteSecuencialCon8DiasOMasIndependiente)
                {
                    cumpleREGLA = true;
                }
                else if (cumpleREGLA == false & existenSecuencialesCon7y8DiasOMasSumadas)
                {
                    // With only a 7-or-more range, this slice must supply the 8; with only an
                    // 8-or-more range, it must supply the 7. At most one flag is true in this
                    // branch, so the two assignments never conflict.
                    int minimoPedido = 0;
                    if (exiteSecuencialCon7DiasOMas)
                    {
                        minimoPedido =  8;
                    }
                    if (exiteSecuencialCon8DiasOMasIndependiente)
                    {
                        minimoPedido = 7;
                    }
                    if (dtoPeriodoVacacional.diasAInsertar >= minimoPedido)
                    {
                        cumpleREGLA = true;
                    }
                }
            }

            if (!cumpleREGLA)
            {
                // sobrante is the part of the period's pending days left after this request. With
                // 15 or more left, the rule can still be met later, so no message is produced.
                int sobrante = dtoPeriodoVacacional.pendientesPorPeriodo - dtoPeriodoVacacional.diasAInsertar;
                if (sobrante >= 15)
                {
                    esSubReciduo = true;
                }
                else
                {
                    // Unlike above, this slice itself counts as the 7-day block when diasAInsertar
                    // is 7 or more.
                    List<DtoRangoAprobado> lstRangosDePosibles7DiasGozadosOMas = dtoPeriodoVacacional.lstUtilizadosPorPeriodo.
                                                                Where(rango => rango.dias >= 7).ToList().OrderByDescending(rango => rango.dias).ToList();
                    int idSecuenciaDeAlmenos7Dias = lstRangosDePosibles7DiasGozadosOMas.Count > 0 ? lstRangosDePosibles7DiasGozadosOMas[0].secuenciaIniciandoDesdeElMasAntiguo : -1;
                    bool exiteSecuencialCon7DiasOMas = (idSecuenciaDeAlmenos7Dias > 0 || dtoPeriodoVacacional.diasAInsertar >= 7) ? true : false;
                    // A 7-day block together with 8 or more days left in the balance can still
                    // complete the rule later.
                    bool puedeCubrirSecuenciarCon7DiasMasResiduo = (exiteSecuencialCon7DiasOMas & (sobrante >= 8));
                    if (puedeCubrirSecuenciarCon7DiasMasResiduo)
                    {
                        esSubReciduo = true;
                    }
                    else
                    {
                        List<DtoRangoAprobado> lstRangosDePosibles8DiasGozadosOMas = dtoPeriodoVacacional.lstUtilizadosPorPeriodo.
                                                                Where(rango => rango.dias >= 8).ToList().OrderByDescending(rango => rango.dias).ToList();
                        int idSecuenciaDeAlmenos8DiasIndependiente = lstRangosDePosibles8DiasGozadosOMas.Count > 0 ? lstRangosDePosibles8DiasGozadosOMas[0].secuenciaIniciandoDesdeElMasAntiguo : -1;
                        bool exiteSecuencialCon8DiasOMasIndependiente = (idSecuenciaDeAlmenos8DiasIndependiente > 0 || dtoPeriodoVacacional.diasAInsertar >= 8) ? true : false;
                        bool puedeCubrirSecuenciarCon8DiasMasResiduo = (exiteSecuencialCon8DiasOMasIndependiente & (sobrante >= 7));
                        if (puedeCubrirSecuenciarCon8DiasMasResiduo)
                        {
                            esSubReciduo = true;
                        }
                        else if (exiteSecuencialCon7DiasOMas & dtoPeriodoVacacional.pendientesPorPeriodo >= 8)
                        {
                            // The remainder is too short, but the pending balance can still hold
                            // an 8-day block, so the user is told to change this request to 8 or
                            // more days.
                            esSubReciduo = true;
                            cumpleTiene7oMas = true;
                            esTipoMensajeAMostrar = "8 o mas";
                        }
                        else if (exiteSecuencialCon8DiasOMasIndependiente & dtoPeriodoVacacional.pendientesPorPeriodo >= 7)
                        {
                            esSubReciduo = true;
                            cumpleTiene7oMas = true;
                            esTipoMensajeAMostrar = "7 o mas";
                        }
                        else if (!exiteSecuencialCon7DiasOMas & !exiteSecuencialCon8DiasOMasIndependiente & dtoPeriodoVacacional.pendientesPorPeriodo >= 15)
                        {
                            // No long block exists yet, but 15 or more pending days allow one long
                            // block to be requested instead.
                            esSubReciduo = true;
                            cumpleTiene7oMas = true;
                            esTipoMensajeAMostrar = "7 o mas";
                        }
                        else
                        {
                            // For example, 10 pending, a 3-day slice and no used range of 7 or
                            // more give a remainder of 7, no qualifying block and a balance under
                            // 15, which ends here and produces IMPOSIBLE.
                            esSubReciduo = false;
                        }
                    }
                }
            }
            

            if (cumpleREGLA)
            {
                return new List<MensajeUsuario>() { };
            }

            // A recoverable case without the correction flag returns the empty list, so the
            // request passes this rule.
            if (esSubReciduo)
            {
                if (cumpleTiene7oMas)
                {
                    mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, "TIENE QUE ARREGLAR EN ESTA SOLICITUD A "+ esTipoMensajeAMostrar));
                }
                return mensajes;
            }

            
            mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.IMPOSIBLE, "NO PODRA CUMPLIR CON ESTA REGLAR, CONTACTAR CON SPRING"));
            return mensajes;
        }

        /// <summary>
        /// Checks that the rest days recorded in lstDiasDescanso are covered, four per week-day, by
        /// Saturdays and Sundays falling inside the used ranges and this slice. Any shortfall is
        /// classed by how many are still missing and by the remaining or entitled balance.
        /// </summary>
        public List<MensajeUsuario> regla002(DtoPeriodoVacacional dtoPeriodoVacacional)
        {
            List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
            bool esSubReciduo = false;
            bool cumpleREGLA = false;
            bool cumpleTiene7oMas = false;
            
            // Each Saturday entry (6) requires four Saturdays and each Sunday entry (7) requires
            // four Sundays; a repeated entry adds four more.
            int cantSabadosDeDescanso = 4 * dtoPeriodoVacacional.lstDiasDescanso.Where(x => x == 6).Count();
            int cantDomingoDeDescanso = 4 * dtoPeriodoVacacional.lstDiasDescanso.Where(x => x == 7).Count();

            int cantSabadosGozados = 0;
            int cantDomingoGozados = 0;

            int cantResiduoDias = 0;

            int cantSabadosGozadosPeriodo = 0;
            int cantDomingoGozadosPeriodo = 0;

            int cantMaxDiaInteres = 0;
            int cantDiasPosiblesAGozar = 0;
            /*  
             *  VERIFICA SI TODOS LOS DIAS DURANTE EL PERIODO GOZADO (ANTERIORES Y ACTUAL) CUMPLE CON SATISFACER LOS DIAS DE DESCANSO
             */
            foreach (var dtoRangoAprobado in dtoPeriodoVacacional.lstUtilizadosPorPeriodo)
            {
                // Walks every date of each used range, both ends included, and counts weekend
                // days.
                for (DateTime dtDate = dtoRangoAprobado.inicio; dtDate <= dtoRangoAprobado.fin; dtDate = dtDate.AddDays(1))
                {
                    if (dtDate.DayOfWeek.Equals(DayOfWeek.Saturday))
                    {
                        cantSabadosGozados++;
                    }
                    if (dtDate.DayOfWeek.Equals(DayOfWeek.Sunday))
                    {
                        cantDomingoGozados++;
                    }
                }
            }

            if (cantSabadosGozados >= cantSabadosDeDescanso & cantDomingoGozados >= cantDomingoDeDescanso)
            {
                cumpleREGLA = true;
            }
            else
            {
                // The slice is counted separately because its counts feed the shortfall figures
                // below.
                for (DateTime dtDate = dtoPeriodoVacacional.inicioInsertar; dtDate <= dtoPeriodoVacacional.finInsertar; dtDate = dtDate.AddDays(1))
                {
                    if (dtDate.DayOfWeek.Equals(DayOfWeek.Saturday))
                    {
                        cantSabadosGozadosPeriodo++;
                    }
                    if (dtDate.DayOfWeek.Equals(DayOfWeek.Sunday))
                    {
                        cantDomingoGozadosPeriodo++;
                    }
                }

                if (cantSabadosGozados + cantSabadosGozadosPeriodo >= cantSabadosDeDescanso & cantDomingoGozados + cantDomingoGozadosPeriodo >= cantDomingoDeDescanso)
                {
                    cumpleREGLA = true;
                }
                else
                {
                    // The shortfall is the larger requirement minus the larger count from earlier
                    // ranges. For example, with rest days 6 and 7, two Saturdays and two Sundays
                    // used before, and one of each in this slice, the totals of 3 and 3 are under
                    // 4, so cantResiduoDias is 4 - 2 = 2 and cantMaxDiaInteres becomes 2 - 1 = 1.
                    cantMaxDiaInteres = cantSabadosDeDescanso > cantDomingoDeDescanso ? cantSabadosDeDescanso : cantDomingoDeDescanso;
                    cantResiduoDias = cantMaxDiaInteres - (cantSabadosGozados > cantDomingoGozados ? cantSabadosGozados : cantDomingoGozados);
                    int sobrante = dtoPeriodoVacacional.pendientesPorPeriodo - dtoPeriodoVacacional.diasAInsertar;
                    int trabajador = dtoPeriodoVacacional.correspondePorPeriodo;

                    cantDiasPosiblesAGozar = cantResiduoDias;
                    cantMaxDiaInteres = cantResiduoDias - (cantSabadosGozadosPeriodo > cantDomingoGozadosPeriodo ? cantSabadosGozadosPeriodo : cantDomingoGozadosPeriodo);

                    // The thresholds 2, 9, 16 and 23 grow by 7 for each missing weekend day. The
                    // remaining balance (sobrante) is tried first and then the period's full
                    // entitlement (correspondePorPeriodo), which sets the flag that makes the
                    // message an ERROR. Any other shortfall, including 0 or a negative value,
                    // leaves esSubReciduo false and ends in IMPOSIBLE.
                    if (cantResiduoDias == 1)
                    {
                        if (sobrante >= 2)
                        {
                            esSubReciduo = true;
                        }
                        else if (trabajador >= 2)
                        {
                            esSubReciduo = true;
                            cumpleTiene7oMas = true;
                        }
                        else
                        {

                            esSubReciduo = false;
                        }
                    }
                    else if (cantResiduoDias == 2)
                    {
                        if (sobrante >= 9)
                        {
                            esSubReciduo = true;
                        }
                        else if (trabajador >= 9)
                        {
                            esSubReciduo = true;
                            cumpleTiene7oMas = true;
                        }
                        else
                        {
                            esSubReciduo = false;
                        }
                    }
                    else if (cantResiduoDias == 3)
                    {
                        if (sobrante >= 16)
                        {
                            esSubReciduo = true;
                        }
                        else if (trabajador >= 16)
                        {
                            esSubReciduo = true;
                            cumpleTiene7oMas = true;
                        }
                        else
                        {
                            esSubReciduo = false;
                        }
                    }
                    else if (cantResiduoDias == 4)
                    {
                        if (sobrante >= 23)
                        {
                            esSubReciduo = true;
                        }
                        else if (trabajador >= 23)
                        {
                            esSubReciduo = true;
                            cumpleTiene7oMas = true;
                        }
                        else
                        {
                            esSubReciduo = false;
                        }
                    }
                }
            }


            if (cumpleREGLA)
            {
                return new List<MensajeUsuario>() { };
            }

            // The WARNING reports the missing days after this slice (cantMaxDiaInteres) and the
            // ERROR reports the shortfall before it (cantDiasPosiblesAGozar), each doubled.
            if (esSubReciduo)
            {
                if (!cumpleTiene7oMas)
                {
                    mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.WARNING, "Le quedan " + (dtoPeriodoVacacional.pendientesPorPeriodo - dtoPeriodoVacacional.diasAInsertar).ToString() + " días y debe contemplar " + (cantMaxDiaInteres * 2).ToString()+ " días de descanso, por lo que debe registrar 2 solicitudes o 1 solicitud que incluyan sus días de descanso que le falta"));
                }
                else
                {
                    mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, "Le quedarán " + (dtoPeriodoVacacional.pendientesPorPeriodo - dtoPeriodoVacacional.diasAInsertar).ToString() + " días y debe contemplar " + (cantDiasPosiblesAGozar * 2).ToString() + " días de descanso, por lo que debe registrar 2 solicitudes o 1 solicitud que incluyan sus días de descanso que le falta"));
                }
                return mensajes;
            }

            mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.IMPOSIBLE, "NO PODRA CUMPLIR CON ESTA REGLA, CONTACTAR CON SPRING"));
            return mensajes;
        }

        /// <summary>
        /// The slice's end date may not fall on Saturday, or on Friday or Saturday when the lowest
        /// rest-day code is 6. Expects at least one entry in lstDiasDescanso, since the first
        /// element of the sorted list is read. For example, rest days {6, 7} and a slice ending on
        /// a Friday give the ERROR.
        /// </summary>
        public List<MensajeUsuario> regla003(DtoPeriodoVacacional dtoPeriodoVacacional)
        {
            List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
            bool cumpleREGLA = false;
            List<DayOfWeek> fechasPermitidas = new List<DayOfWeek>();
            if (dtoPeriodoVacacional.lstDiasDescanso.OrderBy(x => x).ToList()[0] == 6)
            {
                fechasPermitidas.Add(DayOfWeek.Friday);
                fechasPermitidas.Add(DayOfWeek.Saturday);
            }
            else
            {
                fechasPermitidas.Add(DayOfWeek.Saturday);
            }
            if (!fechasPermitidas.Contains(dtoPeriodoVacacional.finInsertar.DayOfWeek))
            {
                cumpleREGLA = true;
            }

            if (cumpleREGLA)
            {
                return new List<MensajeUsuario>() { };
            }

            mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, "El día siguiente de la fecha en que se reincorporará a sus labores debe ser día laborable"));
            return mensajes;
        }

        /// <summary>
        /// Returns an empty list for every input, so it adds no messages to the caller's result.
        /// </summary>
        public List<MensajeUsuario> regla004(DtoPeriodoVacacional dtoPeriodoVacacional)
        {
            List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
            bool esSubReciduo = false;
            bool cumpleREGLA = false;

            return mensajes;
        }

        /// <summary>
        /// The time of day is dropped before subtracting, so the count is whole calendar days with
        /// both ends included: the 1st to the 10th gives 10 and the same date gives 1.
        /// </summary>
        public static int calcularDiasEntreFechas(DateTime inicio,DateTime fin)
        {
            inicio = new DateTime(inicio.Year, inicio.Month, inicio.Day, 0, 0, 0);
            fin = new DateTime(fin.Year, fin.Month, fin.Day, 0, 0, 0);
            return (fin - inicio).Days + 1;
        }
    }

    /// <summary>
    /// Carries the dates of one request and the periods it is checked against; validarReglasBasico
    /// replaces historialVacacional and writes each period's slice fields.
    /// </summary>
    public class DtoSolicitudVacacionValidacion
    {
        public DateTime? inicio { get; set; }

        public DateTime? fin { get; set; }

        /// <summary>
        /// Stays 0 when either date is missing, because both constructors compute it only when both
        /// dates are present.
        /// </summary>
        public int diasSolicitados { get; set; }

        public List<DtoPeriodoVacacional> historialVacacional { get; set; }

        public DtoSolicitudVacacionValidacion(DateTime? _inicio, DateTime? _fin)
        {
            inicio = _inicio;
            fin = _fin;
            if (inicio.HasValue && fin.HasValue)
            {
                diasSolicitados = PrVacacionReglasServicioValidar.calcularDiasEntreFechas(inicio.Value, fin.Value);
            }
        }

        public DtoSolicitudVacacionValidacion(DateTime? _inicio, DateTime? _fin, List<DtoPeriodoVacacional> _historialVacacional)
        {
            inicio = _inicio;
            fin = _fin;
            historialVacacional = _historialVacacional;
            if (inicio.HasValue && fin.HasValue)
            {
                diasSolicitados = PrVacacionReglasServicioValidar.calcularDiasEntreFechas(inicio.Value, fin.Value);
            }
        }

        /// <summary>
        /// Logs the dates and day count at Information level; the history is logged separately by
        /// loggerHistorial.
        /// </summary>
        public void logger(Microsoft.Extensions.Logging.ILogger logger)
        {
            logger.LogInformation("DtoSolicitudVacacionValidacion.inicio :: {0}", inicio);
            logger.LogInformation("DtoSolicitudVacacionValidacion.fin :: {0}", fin);
            logger.LogInformation("DtoSolicitudVacacionValidacion.diasSolicitados :: {0}", diasSolicitados);
        }

        public void loggerHistorial(Microsoft.Extensions.Logging.ILogger logger)
        {
            // A null history is skipped, and the closing ":" line is logged in either case.
            if (historialVacacional != null)
            {
                historialVacacional.ForEach(periodo => { 
                    periodo.logger(logger);
                });
            }
            logger.LogInformation(":");
        }

        /// <summary>
        /// Assigns existing requests in state "S" to the periods, oldest period number first and
        /// earliest start first, adding each as a used range and lowering pendientesPorPeriodo. A
        /// request longer than the period's balance is split, and its remainder carries on into the
        /// next period. The request objects passed in are changed in place. For example, with
        /// balances of 10 and 30 and one 15-day request starting on the 1st, the first period gets
        /// the 1st to the 10th, and the request becomes 5 days from the 11th to the 15th, which
        /// then goes whole to the second period.
        /// </summary>
        public void agregarRangoAlHistorial(List<PrSolicitudvacacion> rangosSimples)
        {
            List<PrSolicitudvacacion> rangosSimplestTmp = rangosSimples;
            List<DtoPeriodoVacacional> historialVacacionalTmp = historialVacacional;
            rangosSimplestTmp = rangosSimplestTmp.OrderBy(x => x.Fechainicio).ToList();
            if (rangosSimplestTmp.Count > 0)
            {
                // Only the local order changes here; the stored history is replaced at the end.
                historialVacacionalTmp = historialVacacionalTmp.OrderBy(x => x.numeroPeriodo).ToList();
                foreach (DtoPeriodoVacacional dtoPeriodoVacacional in historialVacacionalTmp)
                {
                    // The loop ends when the period's balance is used up or when no request in
                    // state "S" is left.
                    while (dtoPeriodoVacacional.pendientesPorPeriodo > 0 && rangosSimplestTmp.Where(x=>x.Estado=="S").Count() > 0)
                    {
                        PrSolicitudvacacion prSolicitudvacacion = rangosSimplestTmp.Where(x => x.Estado == "S").FirstOrDefault();
                        if (prSolicitudvacacion != null)
                        {
                            if (prSolicitudvacacion.Estado == "x")
                            {
                                prSolicitudvacacion = null;
                            }
                            else
                            {                              
                                // Split case: the period takes exactly its balance, and the
                                // request is moved to start the next day with its Dias and
                                // Fechafin reduced to match.
                                if (prSolicitudvacacion.Dias > dtoPeriodoVacacional.pendientesPorPeriodo )
                                {
                                    DateTime fin = prSolicitudvacacion.Fechainicio.Value.AddDays(dtoPeriodoVacacional.pendientesPorPeriodo - 1);
                                    DtoRangoAprobado dtoRangoAprobado = new DtoRangoAprobado(prSolicitudvacacion.Fechainicio.Value, fin);
                                    dtoPeriodoVacacional.lstUtilizadosPorPeriodo.Add(dtoRangoAprobado);
                                    prSolicitudvacacion.Fechainicio = fin.AddDays(1);
                                    prSolicitudvacacion.Dias = prSolicitudvacacion.Dias - dtoPeriodoVacacional.pendientesPorPeriodo;
                                    prSolicitudvacacion.Fechafin = prSolicitudvacacion.Fechainicio.Value.AddDays(prSolicitudvacacion.Dias.Value - 1);
                                    dtoPeriodoVacacional.pendientesPorPeriodo = dtoPeriodoVacacional.pendientesPorPeriodo - dtoRangoAprobado.dias;
                                }
                                else
                                {
                                    DtoRangoAprobado dtoRangoAprobado = new DtoRangoAprobado(prSolicitudvacacion.Fechainicio.Value, prSolicitudvacacion.Fechafin.Value);
                                    dtoPeriodoVacacional.lstUtilizadosPorPeriodo.Add(dtoRangoAprobado);
                                    // Marking the request "x" removes it from the "S" filter, so
                                    // it is not assigned again to a later period.
                                    prSolicitudvacacion.Estado = "x";
                                    dtoPeriodoVacacional.pendientesPorPeriodo = dtoPeriodoVacacional.pendientesPorPeriodo - dtoRangoAprobado.dias;
                                }

                            }
                        }
                    }
                }
            }

            // The history is stored highest period number first; validarReglasBasico reorders it
            // by anio before using it.
            historialVacacional = historialVacacionalTmp.OrderByDescending(x => x.numeroPeriodo).ToList();

        }       

    }

}
