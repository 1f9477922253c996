-- Schema of every entity table (names, types and keys from the entity attributes), for the PostgreSQL stand-in.
CREATE TABLE bp_auditoria (
    id_proceso character varying(15) NOT NULL,
    id_funcionalidad character varying(50) NOT NULL,
    id_persona integer NOT NULL,
    id_secuencia integer NOT NULL,
    id_periodo character varying(8),
    id_tipoplanilla character varying(2),
    id_sucursal character varying(4),
    id_centrocosto character varying(10),
    id_companiasocio character varying(8),
    creacion_fecha timestamp without time zone,
    creacion_usuario character varying(20),
    creacion_terminal character varying(50),
    modificacion_fecha timestamp without time zone,
    CONSTRAINT "PK_bp_auditoria" PRIMARY KEY (id_proceso, id_funcionalidad, id_persona, id_secuencia)
);


CREATE TABLE companyownerrecurso (
    companyowner character varying(6) NOT NULL,
    recurso character varying(20) NOT NULL,
    archivo character varying(200),
    CONSTRAINT "PK_companyownerrecurso" PRIMARY KEY (companyowner, recurso)
);


CREATE TABLE empleadomast (
    empleado integer NOT NULL,
    companiasocio character varying(8) NOT NULL,
    tipopago character varying(2),
    tipotrabajador character varying(2),
    raza character varying(3),
    religion character varying(3),
    tipovisa character varying(3),
    visafechainicio timestamp without time zone,
    visafechaexpiracion timestamp without time zone,
    serviciomilitardesde timestamp without time zone,
    serviciomilitarhasta timestamp without time zone,
    numeroarchivo character varying(10),
    unidadnegocioasignada character varying(4),
    locacionasignada character varying(4),
    locaciondepago character varying(4),
    responsableempleado character varying(4),
    responsablejefe character varying(4),
    codigousuario character varying(20),
    tipoasistenciasocial character varying(3),
    centroasistenciasocial character varying(6),
    tipocarnetasistenciasocial character varying(2),
    carnetasistenciasocial character varying(20),
    tipopension character varying(3),
    fechainiciopension timestamp without time zone,
    fechaterminopension timestamp without time zone,
    codigoafp character varying(3),
    numeroafp character varying(20),
    bancocts character varying(3),
    tipocuentacts character varying(3),
    tipomonedacts character varying(2),
    numerocuentacts character varying(25),
    estadoempleado character varying(1),
    tipoplanilla character varying(2),
    fechaingreso timestamp without time zone,
    fechaultimaplanilla timestamp without time zone,
    tipocontrato character varying(2),
    fechainiciocontrato timestamp without time zone,
    fechafincontrato timestamp without time zone,
    fechacese timestamp without time zone,
    razoncese character varying(4000),
    contratista integer,
    centrocostos character varying(10),
    afe character varying(15),
    deptoorganizacion character varying(3),
    tipohorario integer,
    gradosalario character varying(3),
    cargo character varying(3),
    nivelacceso character varying(3),
    flagipssvida character varying(1),
    flagacctrabajo character varying(1),
    correointerno character varying(255),
    sueldoactuallocal numeric,
    sueldoactualdolar numeric,
    sueldoanteriorlocal numeric,
    sueldoanteriordolar numeric,
    monedapago character varying(2),
    empleadorelacionado integer,
    foto character varying(150),
    tarjetadecredito character varying(20),
    motivocese integer,
    departamentooperacional character varying(10),
    perfil integer,
    fechaliquidacion timestamp without time zone,
    fechareingreso timestamp without time zone,
    unidadreplicacion character varying(10),
    codigocargo integer,
    ultimafechapagovacacion timestamp without time zone,
    ruccentroasistenciasocial character varying(20),
    plantillaconcepto integer,
    sucursal character varying(4),
    estado character varying(1),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    firmadigitalizada character varying(100),
    flagsmf character varying(1),
    flagtrabajadorpensionista character varying(1),
    flagsctrsalud character varying(1),
    flagsctrpension character varying(1),
    flagdiscapacidad character varying(1),
    flagsujetocontrol character varying(1),
    flagsindicalizado character varying(1),
    flagdomiciliado character varying(1),
    niveleducativortps character varying(2),
    flagregimenalternativo character varying(1),
    flagjornadamaxima character varying(1),
    flaghorarionocturno character varying(1),
    flagotrosquinta character varying(1),
    flagquintaexonerada character varying(1),
    situacionespecial character varying(1),
    flagmadreresponsabilidad character varying(1),
    flagcentroformacion character varying(1),
    tipomodalidadformativa character varying(2),
    prestadorservicio character varying(1),
    flagasegurapension character varying(1),
    categoriaocupacional character varying(2),
    flagconveniodobletrib character varying(1),
    tipocomisionafp character varying(1),
    flageducacioncompletaiep character varying(1) NOT NULL,
    codigounidad integer,
    division character varying(4),
    fechabajaeps timestamp without time zone,
    fechavacaciones timestamp without time zone,
    flagdeconfianza character varying(1),
    flagtransferido character varying(1),
    oficina character varying(10),
    unidadoperativa character varying(4),
    jeferesponsable integer,
    orden_organigrama character varying(200),
    unidadtrabajo character varying(4),
    codigodiscapacidad character varying(30),
    flageducacioniep character varying(1),
    tiempo_servicio character varying(12),
    tiempo_contrato_total character varying(12),
    CONSTRAINT "PK_empleadomast" PRIMARY KEY (empleado, companiasocio)
);


CREATE TABLE hr_capacitacion (
    companyowner character varying(8) NOT NULL,
    capacitacion character varying(10) NOT NULL,
    curso integer,
    cursodescripcion character varying(255),
    numeroparticipantes integer,
    numerovacantes integer,
    estado character varying(1),
    flaglogistica character varying(1),
    anioplan integer,
    tipocapacitacion character varying(1),
    flagprogramado character varying(1),
    fechasolicitud timestamp without time zone,
    flagevaluacion character varying(1),
    codigoproceso character varying(2),
    numeroproceso integer,
    centrocosto character varying(10),
    costototal double precision,
    costototalestimadolocal double precision,
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_hr_capacitacion" PRIMARY KEY (companyowner, capacitacion)
);


CREATE TABLE hr_detalleevaluacion (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    empleado integer NOT NULL,
    empleadoevaluador integer NOT NULL,
    tipo character varying(1) NOT NULL,
    secuencia integer NOT NULL,
    factor integer,
    descripcion character varying(255),
    calificacion real,
    unidadnegocio character varying(4),
    factorsecuencia integer,
    plantilla character varying(5),
    areaponderacion numeric,
    factorponderacion numeric,
    factorparticipacion numeric,
    comentarios character varying(255),
    ordenfactor integer,
    respaldaobjetivos character varying(100),
    ejecuciondesde timestamp without time zone,
    ejecucionhasta timestamp without time zone,
    cursosdesarrollo integer,
    calificacionponderada numeric,
    valorrequerido real,
    brecha numeric,
    percentil numeric,
    flagcapacitacion character varying(1),
    comentario character varying(1000),
    factorcompetencia integer,
    secuenciacompetencia integer,
    valorcompetencia numeric,
    valorhastacompetencia numeric,
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_hr_detalleevaluacion" PRIMARY KEY (companyowner, secuenciaeval, empleado, empleadoevaluador, tipo, secuencia)
);


CREATE TABLE hr_detalleevaluacionconduc (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    empleado integer NOT NULL,
    empleadoevaluador integer NOT NULL,
    factor integer NOT NULL,
    conducta integer NOT NULL,
    calificacion numeric,
    orden numeric,
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_hr_detalleevaluacionconduc" PRIMARY KEY (companyowner, secuenciaeval, empleado, empleadoevaluador, factor, conducta)
);


CREATE TABLE hr_empleado_objetivos (
    companyowner character varying(8) NOT NULL,
    empleado integer NOT NULL,
    secuencia integer NOT NULL,
    descripcion character varying(4000),
    evaluacion character varying(4000),
    peso numeric,
    estado character varying(1),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_hr_empleado_objetivos" PRIMARY KEY (companyowner, empleado, secuencia)
);


CREATE TABLE hr_empleadoacciones (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    empleado integer NOT NULL,
    empleadoevaluador integer NOT NULL,
    secuencia integer NOT NULL,
    accionesamejorar character varying(800),
    propuesta character varying(800),
    plazo character varying(60),
    cumplio character varying(1),
    CONSTRAINT "PK_hr_empleadoacciones" PRIMARY KEY (companyowner, secuenciaeval, empleado, empleadoevaluador, secuencia)
);


CREATE TABLE hr_empleadocapacitacion (
    companyowner character varying(8) NOT NULL,
    capacitacion character varying(10) NOT NULL,
    empleado integer NOT NULL,
    companiaempleado character varying(8),
    importegastoemp numeric,
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_hr_empleadocapacitacion" PRIMARY KEY (companyowner, capacitacion, empleado)
);


CREATE TABLE hr_empleadodesempeno (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    empleado integer NOT NULL,
    empleadoevaluador integer NOT NULL,
    secuencia integer NOT NULL,
    tipo character varying(2),
    descripcion character varying(100),
    CONSTRAINT "PK_hr_empleadodesempeno" PRIMARY KEY (companyowner, secuenciaeval, empleado, empleadoevaluador, secuencia)
);


CREATE TABLE hr_empleadofuncion (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    empleado integer NOT NULL,
    empleadoevaluador integer NOT NULL,
    secuencia integer NOT NULL,
    funcion character varying(2000),
    alcanzado numeric,
    comentarios character varying(100),
    calificacion numeric,
    factorsecuencia integer,
    factorparticipacion numeric,
    CONSTRAINT "PK_hr_empleadofuncion" PRIMARY KEY (companyowner, secuenciaeval, empleado, empleadoevaluador, secuencia)
);


CREATE TABLE hr_empleadometas (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    empleado integer NOT NULL,
    empleadoevaluador integer NOT NULL,
    secuencia integer NOT NULL,
    periodo character varying(6),
    descripcion character varying(300),
    secuenciaevalpos integer,
    alcanzado numeric,
    comentarios character varying(4000),
    factorsecuencia integer,
    calificacion numeric,
    factorparticipacion numeric,
    plazo character varying(60),
    CONSTRAINT "PK_hr_empleadometas" PRIMARY KEY (companyowner, secuenciaeval, empleado, empleadoevaluador, secuencia)
);


CREATE TABLE hr_empleadonecesidadcapacita (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    empleado integer NOT NULL,
    empleadoevaluador integer NOT NULL,
    secuencia integer NOT NULL,
    prioridad integer,
    curso integer,
    objetivo character varying(100),
    necesidad character varying(100),
    capacitacion character varying(10),
    CONSTRAINT "PK_hr_empleadonecesidadcapacita" PRIMARY KEY (companyowner, secuenciaeval, empleado, empleadoevaluador, secuencia)
);


CREATE TABLE hr_empleadorevision (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    empleado integer NOT NULL,
    empleadoevaluador integer NOT NULL,
    secuencia integer NOT NULL,
    descripcion character varying(800),
    periodo character varying(6),
    observacion character varying(800),
    cumplio character varying(1),
    CONSTRAINT "PK_hr_empleadorevision" PRIMARY KEY (companyowner, secuenciaeval, empleado, empleadoevaluador, secuencia)
);


CREATE TABLE hr_eval_empleado_objetivos (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    empleado integer NOT NULL,
    empleadoevaluador integer NOT NULL,
    objetivo integer NOT NULL,
    descripcion character varying(5000) NOT NULL,
    peso numeric,
    calificacion numeric,
    comentarios character varying(4000),
    CONSTRAINT "PK_hr_eval_empleado_objetivos" PRIMARY KEY (companyowner, secuenciaeval, empleado, empleadoevaluador, objetivo)
);


CREATE TABLE hr_evaluacionempleado (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    empleado integer NOT NULL,
    empleadoevaluador integer NOT NULL,
    fechaevaluacion timestamp without time zone,
    periodo character varying(6),
    totalpuntos real,
    unidadreplicacion character varying(4) NOT NULL,
    unidadnegocio character varying(4),
    centrocostos character varying(10),
    comentario character varying(4000),
    codigopuesto integer,
    fechadesde timestamp without time zone,
    fechahasta timestamp without time zone,
    tiempopuesto character varying(20),
    gradosalario character varying(3),
    comentarioevaluado character varying(4000),
    deptoorganizacion character varying(3),
    estado character varying(2),
    empleadogerente integer,
    totalpuntosfuncion numeric,
    datoevaluacionintegral integer,
    totalpuntosmetas real,
    relacionempleadoevaluador character varying(50),
    totalpuntospotencial numeric,
    empleadosupervisor integer,
    comentariosupervisor character varying(255),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    flagpresento character varying(1),
    tipoevaluador character varying(3),
    porcentaje numeric,
    companiaempleado character varying(8),
    companiaevaluador character varying(8),
    CONSTRAINT "PK_hr_evaluacionempleado" PRIMARY KEY (companyowner, secuenciaeval, empleado, empleadoevaluador)
);


CREATE TABLE hr_evaluacionperiodo (
    companyowner character varying(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    periodo character varying(6),
    descripcion character varying(255),
    fechainicio timestamp without time zone,
    fechafin timestamp without time zone,
    estado character varying(1),
    secuenciaevalant integer,
    estadoproceso character varying(2),
    fechaplaninicio timestamp without time zone,
    fechaplanfin timestamp without time zone,
    fecharealinicio timestamp without time zone,
    fecharealfin timestamp without time zone,
    tipocodigo character varying(2),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    codigoproceso character varying(2),
    nivelaprobacion integer,
    numeroproceso integer NOT NULL,
    flagevaluacion character varying(1),
    CONSTRAINT "PK_hr_evaluacionperiodo" PRIMARY KEY (companyowner, secuenciaeval)
);


CREATE TABLE hr_factoresevaluacion (
    factor integer NOT NULL,
    plantilla character varying(5),
    area character varying(3),
    descripcion character varying(255),
    descripcioningles character varying(255),
    flagconcepto character varying(1),
    tipovalor character varying(1),
    valorminimo integer,
    valormaximo integer,
    estado character varying(1),
    unidadnegocio character varying(4),
    flagplantilla character varying(1),
    ordenplantilla integer,
    flagdesempenio character varying(1),
    flagcapacitacion character varying(1),
    flagreclutamiento character varying(1),
    flagpuntajegeneral character varying(1),
    explicacion character varying(16),
    flagpotencial character varying(1),
    tipocompetencia character varying(1),
    nivelcompetencia character varying(1),
    valorrequerido real,
    valorminimoesperado real,
    flagentrevista character varying(1),
    flagcompetencia character varying(15),
    flagcalificacion character varying(1),
    companyowner character varying(8),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    tipo character varying(1),
    porcentaje real,
    descripcionabreviada character varying(35),
    CONSTRAINT "PK_hr_factoresevaluacion" PRIMARY KEY (factor)
);


CREATE TABLE hr_meritosfaltas (
    companyowner character varying(8) NOT NULL,
    empleado integer NOT NULL,
    tipo character varying(1) NOT NULL,
    secuencia integer NOT NULL,
    descripcion character varying(200),
    fecha timestamp without time zone,
    responsable integer,
    clasificacion character varying(2),
    documento character varying(30),
    fechainicio timestamp without time zone,
    fechafin timestamp without time zone,
    flagsoloenevaluacion character varying(1),
    diassuspension integer,
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_hr_meritosfaltas" PRIMARY KEY (companyowner, empleado, tipo, secuencia)
);


CREATE TABLE hr_organigrama_hist_cab (
    companyowner character varying(8) NOT NULL,
    ano integer NOT NULL,
    unidadnegocio character varying(8) NOT NULL,
    secuencia integer NOT NULL,
    fecha timestamp without time zone NOT NULL,
    CONSTRAINT "PK_hr_organigrama_hist_cab" PRIMARY KEY (companyowner, ano, unidadnegocio, secuencia, fecha)
);


CREATE TABLE hr_puestoempresa (
    codigopuesto integer NOT NULL,
    gradosalario character varying(3),
    plantillatecnico character varying(5),
    descripcion character varying(500),
    descripcioningles character varying(60),
    comentarios character varying(1000),
    unidadnegocio character varying(4),
    unidadreplicacion character varying(4),
    tipopuesto integer,
    categoriafuncional character varying(4),
    puestosuperior integer,
    plantillaevaluacion character varying(5),
    plantilladocumento integer,
    codanterior character varying(10),
    codigocap character varying(100),
    descripcioncap character varying(60),
    grupoocupacional numeric,
    plantillapotencial character varying(5),
    codigortps character varying(6),
    plantillaentregas character varying(3),
    lineacarrera character varying(10),
    plantillacompetencias character varying(5),
    edaddesde integer,
    edadhasta integer,
    sexo character varying(1),
    otrosdatos character varying(500),
    observaciones character varying(500),
    gerenciasuperior integer,
    estado character varying(1),
    oficina character varying(4),
    division character varying(4),
    departamentooperacional character varying(10),
    cargoreemplazo integer,
    tiemporeclutar integer,
    peso integer,
    puestoapublicar character varying(100),
    flagdiscapacidad character varying(1),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_hr_puestoempresa" PRIMARY KEY (codigopuesto)
);


CREATE TABLE hr_puestofunciones (
    codigopuesto numeric NOT NULL,
    codigofuncion numeric NOT NULL,
    funcion character varying(10),
    descripcion character varying(40),
    descripcioningles character varying(40),
    comentarios character varying(500),
    estado character varying(1),
    factorparticipacion numeric,
    unidadreplicacion character varying(4),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    criteriomedicion character varying(500),
    frecuencia character varying(1),
    CONSTRAINT "PK_hr_puestofunciones" PRIMARY KEY (codigopuesto, codigofuncion)
);


CREATE TABLE hr_tipoevaluador (
    tipoevaluador character varying(3) NOT NULL,
    descripcion character varying(100),
    estado character varying(1),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_hr_tipoevaluador" PRIMARY KEY (tipoevaluador)
);


CREATE TABLE pr_calendarioferiados (
    fechamesdia character varying(8) NOT NULL,
    feriadocompletoflag character varying(1),
    estado character varying(1),
    ultimafechamodif timestamp without time zone,
    sucursal character varying(4),
    allsucursal character varying(1) NOT NULL,
    descripcion character varying(100),
    CONSTRAINT "PK_pr_calendarioferiados" PRIMARY KEY (fechamesdia)
);


CREATE TABLE pr_cts (
    companiasocio character varying(8) NOT NULL,
    empleado integer NOT NULL,
    numerocts integer NOT NULL,
    regimen character varying(1),
    tipocancelacion character varying(3),
    tipoplanilla character varying(2),
    fechapago timestamp without time zone,
    fechainicio timestamp without time zone,
    fechafin timestamp without time zone,
    remuneracion numeric,
    iml numeric,
    indemnizacionanual numeric,
    tiempoacancelar character varying(6),
    tiempovalorizado numeric,
    inasistencias integer,
    manejolocalcts character varying(1),
    banco character varying(3),
    tipocuentacts character varying(3),
    monedacuentacts character varying(2),
    numerocuentacts character varying(20),
    estadocts character varying(1),
    tipocambio numeric,
    montolocal numeric,
    montodolar numeric,
    monedacts character varying(2),
    flagtienedetalle character varying(1),
    retencionjudicial numeric,
    montointeres numeric,
    interes numeric,
    fechacalculo timestamp without time zone,
    tasaefectivaanual numeric,
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_pr_cts" PRIMARY KEY (companiasocio, empleado, numerocts)
);


CREATE TABLE pr_cuentacorriente (
    companiasocio character varying(8) NOT NULL,
    empleado integer NOT NULL,
    periodo character varying(8) NOT NULL,
    tipoprestamo character varying(4) NOT NULL,
    nroprestamo integer NOT NULL,
    cuotapago numeric,
    saldoinicial numeric,
    montodescuento numeric,
    montoefectivo numeric,
    saldofinal numeric,
    cuotafindemes numeric,
    cuotagratificacion numeric,
    cuotaquincena numeric,
    cuotautilidades numeric,
    estado character varying(1),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    flagtipoprocesocta character varying(1),
    tipoprocesocta character varying(255),
    CONSTRAINT "PK_pr_cuentacorriente" PRIMARY KEY (companiasocio, empleado, periodo, tipoprestamo, nroprestamo)
);


CREATE TABLE pr_impuestorenta (
    companiasocio character varying(8) NOT NULL,
    empleado integer NOT NULL,
    ejerciciofiscal character varying(6) NOT NULL,
    acumuladosueldo numeric,
    acumuladoretencion numeric,
    sueldoactual numeric,
    sueldoactualinterno numeric,
    estimadoimpuestomensual numeric,
    estimadosueldoanual numeric,
    estimadosueldoanualinterno numeric,
    estimadoimpuestoanual numeric,
    estimadoretencionanual numeric,
    estimadorentatrabajo numeric,
    acumuladoretencionutilizado numeric,
    periodosadescontar integer,
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_pr_impuestorenta" PRIMARY KEY (companiasocio, empleado, ejerciciofiscal)
);


CREATE TABLE pr_liquidacionempleado (
    companiasocio character varying(8) NOT NULL,
    empleado integer NOT NULL,
    fechaliquidacion timestamp without time zone NOT NULL,
    montoliquidacion numeric,
    fechaproceso timestamp without time zone,
    motivocese integer,
    razoncese character varying(30),
    periodo character varying(8),
    numerovoucher character varying(6),
    centrocostos character varying(10),
    afe character varying(15),
    unidadnegocio character varying(4),
    locaciondepago character varying(4),
    fechaingreso timestamp without time zone,
    fechacese timestamp without time zone,
    tipoplanilla character varying(2),
    afp character varying(3),
    codigocargo integer,
    tipocontrato character varying(2),
    sueldolocal numeric,
    sueldoextranjero numeric,
    totalingresos numeric,
    totaldescuentos numeric,
    totalneto numeric,
    tipocambio numeric,
    tiempoliquidado character varying(6),
    totalpatronal numeric,
    estadoliquidacion character varying(1),
    tiemponoservicio character varying(6),
    tiemposervicio character varying(6),
    tipoproceso character varying(3),
    totaldescuentosextranjera numeric,
    totalingresosextranjera numeric,
    totalnetoextranjera numeric,
    totalpatronalextranjera numeric,
    CONSTRAINT "PK_pr_liquidacionempleado" PRIMARY KEY (companiasocio, empleado, fechaliquidacion)
);


CREATE TABLE pr_planillaempleado (
    companiasocio character varying(8) NOT NULL,
    empleado integer NOT NULL,
    tipoplanilla character varying(2) NOT NULL,
    periodo character varying(8) NOT NULL,
    tipoproceso character varying(3) NOT NULL,
    centrocosto character varying(10),
    sueldobasicolocal double precision,
    sueldobasicodolar double precision,
    vacaciondesde timestamp without time zone,
    vacacionhasta timestamp without time zone,
    locaciondepago character varying(4),
    perfil integer,
    tipocontrato character varying(2),
    diastrabajados integer,
    diassubsidiados integer,
    tipocambio double precision,
    codigoafp character varying(3),
    montoafectoipss double precision,
    montoafectosnp double precision,
    montoafectoaccidentetrabajo double precision,
    montoafectoafp double precision,
    montoafectoimpuestorenta double precision,
    totalingresos double precision,
    totalegresos double precision,
    totalpatronales double precision,
    totalprovisiones double precision,
    totalneto double precision,
    CONSTRAINT "PK_pr_planillaempleado" PRIMARY KEY (companiasocio, empleado, tipoplanilla, periodo, tipoproceso)
);


CREATE TABLE pr_planillaempleadoconcepto (
    companiasocio character varying(8) NOT NULL,
    tipoplanilla character varying(2) NOT NULL,
    periodo character varying(8) NOT NULL,
    tipoproceso character varying(3) NOT NULL,
    concepto character varying(4) NOT NULL,
    empleado integer NOT NULL,
    monto double precision,
    cantidad double precision,
    saldo numeric,
    cantidadextranjera double precision,
    montoextranjera double precision,
    saldoextranjera double precision,
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_pr_planillaempleadoconcepto" PRIMARY KEY (periodo, tipoplanilla, tipoproceso, empleado, concepto, companiasocio)
);


CREATE TABLE pr_prestamo (
    companiasocio character varying(8) NOT NULL,
    empleado integer NOT NULL,
    tipoprestamo character varying(4) NOT NULL,
    nroprestamo integer NOT NULL,
    numerocuotas integer,
    periodoinicio text,
    fechasolicitud timestamp without time zone,
    fechaaprobacion timestamp without time zone,
    monedadocumento character varying(2),
    montosolicitado numeric,
    interesprestamo double precision,
    montoprestamo numeric,
    monedapago character varying(2),
    montopagado numeric,
    saldodeuda numeric,
    otorgadoflag character varying(1),
    tipopago character varying(1),
    numerocheque integer,
    cuentabancaria character varying(15),
    preparadopor integer,
    aprobadopor integer,
    motivorechazo character varying(255),
    montoprestamolocal numeric,
    montoprestamoextranjera numeric,
    saldodeudalocal numeric,
    saldodeudaextranjera numeric,
    voucher character varying(12),
    numerorecibo character varying(12),
    comentario character varying(255),
    estado character varying(1),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    tipodocumentoref character varying(5),
    documentoref character varying(20),
    concepto character varying(4),
    codigoproceso character varying(2),
    numeroproceso integer,
    nivelaprobacion integer,
    motivo_rechazo character varying(5000),
    CONSTRAINT "PK_pr_prestamo" PRIMARY KEY (companiasocio, empleado, tipoprestamo, nroprestamo)
);


CREATE TABLE pr_procesoperiodo (
    companiasocio character varying(8) NOT NULL,
    periodo character varying(8) NOT NULL,
    tipoplanilla character varying(2) NOT NULL,
    tipoproceso character varying(3) NOT NULL,
    flagprocesado character varying(1),
    flagperiodomensual character varying(1),
    fechadesde timestamp without time zone,
    fechahasta timestamp without time zone,
    fechaproceso timestamp without time zone,
    fechapago timestamp without time zone,
    estado character varying(1),
    flagaprobado character varying(1),
    fechaaprobacion timestamp without time zone,
    aprobadopor integer,
    cerradopor integer,
    fechacierre timestamp without time zone,
    nrovoucher character varying(12),
    CONSTRAINT "PK_pr_procesoperiodo" PRIMARY KEY (companiasocio, periodo, tipoplanilla, tipoproceso)
);


CREATE TABLE pr_solicitudvacacion (
    numerosolicitud integer NOT NULL,
    fecharegistro timestamp without time zone,
    empleado integer,
    numeroproceso integer,
    fechainicio timestamp without time zone,
    fechafin timestamp without time zone,
    dias integer,
    nivelaprobacion integer,
    estado character varying(2),
    comentario character varying(4000),
    ultimafechaactualizacion timestamp without time zone,
    ultimousuario character varying(20),
    companyowner character varying(20),
    CONSTRAINT "PK_pr_solicitudvacacion" PRIMARY KEY (numerosolicitud)
);


CREATE TABLE pr_vacacionpago (
    empleado integer NOT NULL,
    companiasocio character varying(8) NOT NULL,
    numeroperiodo integer NOT NULL,
    secuencia integer NOT NULL,
    periodo character varying(8) NOT NULL,
    diaspago numeric,
    fechainicio timestamp without time zone,
    fechafin timestamp without time zone,
    concepto character varying(4),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    codigoproceso character varying(2),
    numeroproceso integer NOT NULL,
    nivelaprobacion integer,
    estado character varying(1),
    motivo_rechazo character varying(5000),
    numeroproceso_utilizacion integer,
    CONSTRAINT "PK_pr_vacacionpago" PRIMARY KEY (empleado, companiasocio, numeroperiodo, secuencia, periodo)
);


CREATE TABLE pr_vacacionperiodo (
    empleado integer NOT NULL,
    companiasocio character varying(8) NOT NULL,
    numeroperiodo integer NOT NULL,
    ano character varying(4) NOT NULL,
    mes character varying(2),
    derecho numeric,
    pendienteperiodoanterior numeric,
    diasgozados numeric,
    diastrabajados numeric,
    diasnogozados numeric,
    diasperdidos numeric,
    pagosrealizados numeric,
    pendientesreales numeric,
    pendientepagoanterior numeric,
    totalutilizados numeric,
    pendientes numeric,
    estado character varying(1),
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    CONSTRAINT "PK_pr_vacacionperiodo" PRIMARY KEY (empleado, companiasocio, numeroperiodo)
);


CREATE TABLE pr_vacacionutilizacion (
    empleado integer NOT NULL,
    companiasocio character varying(8) NOT NULL,
    numeroperiodo integer NOT NULL,
    secuencia integer NOT NULL,
    fechainicio timestamp without time zone,
    fechafin timestamp without time zone,
    tipoutilizacion character varying(3),
    diasutilizacion double precision,
    ultimousuario character varying(20),
    ultimafechamodif timestamp without time zone,
    numerosolicitud integer,
    diasutiles integer,
    estado character varying(1),
    codigoproceso character varying(2),
    numeroproceso integer NOT NULL,
    nivelaprobacion integer,
    motivo_rechazo character varying(5000),
    flagvalidacion character varying(1),
    CONSTRAINT "PK_pr_vacacionutilizacion" PRIMARY KEY (empleado, companiasocio, numeroperiodo, secuencia)
);


CREATE TABLE sy_reporte (
    aplicacioncodigo character varying(2) NOT NULL,
    reportecodigo character varying(20) NOT NULL,
    descripcion character varying(100),
    archivo character varying(200),
    CONSTRAINT "PK_sy_reporte" PRIMARY KEY (aplicacioncodigo, reportecodigo)
);


CREATE TABLE sy_reportearchivo (
    url character varying(500) NOT NULL,
    archivo character varying(500),
    CONSTRAINT "PK_sy_reportearchivo" PRIMARY KEY (url)
);


