-- Audit log (issue 7): names of the audited processes and functions that the audit listing of
-- src/sql/bpauditoria.sql shows, with the entries the pay-slip jobs record.

CREATE TABLE bp_proceso (
    id_proceso varchar(15) NOT NULL PRIMARY KEY,
    descripcion varchar(100)
);

CREATE TABLE bp_funcionalidad (
    id_proceso varchar(15) NOT NULL,
    id_funcionalidad varchar(50) NOT NULL,
    descripcion varchar(100),
    PRIMARY KEY (id_proceso, id_funcionalidad)
);

INSERT INTO bp_proceso VALUES ('BOLETAPAG', 'BOLETA DE PAGO');
INSERT INTO bp_funcionalidad VALUES ('BOLETAPAG', 'VERDETBOL', 'VER DETALLE DE BOLETA'), ('BOLETAPAG', 'IMPBOLETA', 'IMPRIMIR BOLETA');
