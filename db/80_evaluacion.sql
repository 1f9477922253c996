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
