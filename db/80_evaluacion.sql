-- HR performance evaluation: tables only the named queries of src/sql/hrevaluacion*.sql read.

-- Section permissions of an evaluation form per company, period and evaluator type ("S"/"N"):
-- hrevaluacionempleado.obtenerSeguridad and the verColumna* flags of listaSr,
-- listarPorUnidadOperativa and listarConformidad.
CREATE TABLE hr_evaluacionseguridad (
    companyowner varchar(8) NOT NULL,
    secuenciaeval integer NOT NULL,
    tipoevaluador varchar(3) NOT NULL,
    accionver varchar(1),
    capacitacionver varchar(1),
    desempenover varchar(1),
    faltaver varchar(1),
    objetivover varchar(1),
    metaver varchar(1),
    funcionver varchar(1),
    competenciaver varchar(1),
    competenciatecnicaver varchar(1),
    revisionver varchar(1),
    competenciahabilitar varchar(1),
    competenciatecnicahabilitar varchar(1),
    funcionhabilitar varchar(1),
    metahabilitar varchar(1),
    objetivohabilitar varchar(1),
    desempenohabilitar varchar(1),
    capacitacionhabilitar varchar(1),
    accionhabilitar varchar(1),
    faltahabilitar varchar(1),
    revisionhabilitar varchar(1),
    PRIMARY KEY (companyowner, secuenciaeval, tipoevaluador)
);

-- Colour bands of a result type per period and position (hrevaluacionperiodo.obtenerListaRangoColores).
CREATE TABLE hr_rangocolores (
    tipo integer NOT NULL,
    secuenciaeval integer NOT NULL,
    codigopuesto integer NOT NULL,
    secuenciatipo integer NOT NULL,
    descripcion varchar(100),
    valorinicial numeric,
    valor numeric,
    color integer,
    comentarios varchar(255),
    PRIMARY KEY (tipo, secuenciaeval, codigopuesto, secuenciatipo)
);

-- Band names of a score per scale (hrfactoresevaluacion.obtenerNombreCalificacion with
-- flagcompetencia 'N', obtenerNombreCalificacionCompetencia with 'S'); valor is the band's upper
-- bound, the lower bound is the previous band's upper bound plus 0.01.
CREATE TABLE hr_escalacalificacion (
    tipo integer NOT NULL,
    flagcompetencia varchar(1) NOT NULL,
    secuencia integer NOT NULL,
    nombre varchar(100),
    valor numeric NOT NULL,
    PRIMARY KEY (tipo, flagcompetencia, secuencia)
);

-- Rating scale (levels) of a competency factor (obtenerFactoresCompetencia, dsFactores*, listarCompetencias).
CREATE TABLE hr_factoresvalores (
    factor integer NOT NULL,
    valor integer NOT NULL,
    nombre varchar(100),
    descripcion varchar(500),
    valornumerico numeric,
    valorreal numeric,
    PRIMARY KEY (factor, valor)
);

-- Behaviours of a competency factor per company (dw_conductacalificacion, listarCompetenciasValor).
CREATE TABLE hr_conducta (
    companyowner varchar(8) NOT NULL,
    factor integer NOT NULL,
    conducta integer NOT NULL,
    grupoconducta varchar(10),
    descripcion varchar(500),
    explicacion varchar(1000),
    orden integer,
    unidadnegocio varchar(4),
    estado varchar(1),
    PRIMARY KEY (companyowner, factor, conducta)
);

-- Rating options of a behaviour (obtenerFactoresCompetenciaPorConducta).
CREATE TABLE hr_conductavalores (
    factor integer NOT NULL,
    conducta integer NOT NULL,
    valor integer NOT NULL,
    nombre varchar(100),
    descripcion varchar(500),
    valornumerico numeric,
    valorreal numeric,
    label varchar(100),
    PRIMARY KEY (factor, conducta, valor)
);

-- Goals of a position, "objetivos del puesto" (dsMetas).
CREATE TABLE hr_puestometas (
    codigopuesto integer NOT NULL,
    secuencia integer NOT NULL,
    descripcion varchar(300),
    factorparticipacion numeric,
    resultado numeric,
    PRIMARY KEY (codigopuesto, secuencia)
);

-- Merit and fault classifications (listarMeritos).
CREATE TABLE hr_clasificacionmerito (
    clasificacion varchar(2) NOT NULL PRIMARY KEY,
    descripcion varchar(200),
    peso numeric
);

-- General result scale 1 and competency scale 1.
INSERT INTO hr_escalacalificacion (tipo, flagcompetencia, secuencia, nombre, valor) VALUES
  (1, 'N', 1, 'NO CUMPLE', 60), (1, 'N', 2, 'CUMPLE PARCIALMENTE', 80), (1, 'N', 3, 'CUMPLE', 100),
  (1, 'S', 1, 'EN DESARROLLO', 2), (1, 'S', 2, 'COMPETENTE', 3), (1, 'S', 3, 'DESTACADO', 4);
