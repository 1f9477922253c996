-- Income-tax certificate, settlements and profit-sharing certificate (primpuestorenta.*,
-- prliquidacionempleado.*): the tables only their named queries read, and the reference rows.

-- Income-tax brackets of a fiscal year: from montodesde to montotope (NULL = no ceiling) at tasa %.
CREATE TABLE pr_impuestorentatramo (
    ejerciciofiscal varchar(6) NOT NULL,
    tramo integer NOT NULL,
    montodesde numeric NOT NULL,
    montotope numeric,
    tasa numeric NOT NULL,
    PRIMARY KEY (ejerciciofiscal, tramo)
);

-- The preformatted text lines of a settlement, in line order.
CREATE TABLE pr_liquidacionreporte (
    companiasocio varchar(8) NOT NULL,
    empleado integer NOT NULL,
    fechaliquidacion timestamp without time zone NOT NULL,
    linea integer NOT NULL,
    texto varchar(500),
    PRIMARY KEY (companiasocio, empleado, fechaliquidacion, linea)
);

-- Profit sharing of a company for a payout period (yyyyMM): net income, %, amount distributed,
-- total pay and total days of all employees, person in charge.
CREATE TABLE pr_utilidad (
    companiasocio varchar(8) NOT NULL,
    periodo varchar(6) NOT NULL,
    rentaneta numeric,
    porcentaje double precision,
    montodistribuido double precision,
    totalremuneracion double precision,
    totaldias double precision,
    encargado varchar(200),
    PRIMARY KEY (companiasocio, periodo)
);

-- Profit sharing of one employee: days worked, pay, amount by days, amount by pay, total.
CREATE TABLE pr_utilidadempleado (
    companiasocio varchar(8) NOT NULL,
    periodo varchar(6) NOT NULL,
    empleado integer NOT NULL,
    diastrabajados double precision,
    remuneracion double precision,
    montodias numeric,
    montoremuneracion double precision,
    montototal double precision,
    PRIMARY KEY (companiasocio, periodo, empleado)
);

-- Brackets in UIT (5, 20, 35, 45): 2023 UIT = 4950, 2024 UIT = 5150.
INSERT INTO pr_impuestorentatramo VALUES
    ('2023', 1, 0, 24750, 8), ('2023', 2, 24750, 99000, 14), ('2023', 3, 99000, 173250, 17),
    ('2023', 4, 173250, 222750, 20), ('2023', 5, 222750, NULL, 30),
    ('2024', 1, 0, 25750, 8), ('2024', 2, 25750, 103000, 14), ('2024', 3, 103000, 180250, 17),
    ('2024', 4, 180250, 231750, 20), ('2024', 5, 231750, NULL, 30);

INSERT INTO ma_miscelaneosdetalle VALUES
    ('PR', 'DOMICILIO', '1', 'DOMICILIADO', 'A'), ('PR', 'DOMICILIO', '2', 'NO DOMICILIADO', 'A');

INSERT INTO parametrosmast (aplicacioncodigo, parametroclave, companyowner, descripcionparametro, numero, explicacion) VALUES
    ('PR', 'DIRECERT', '999999', 'Lugar de emision de los certificados', NULL, 'Lima'),
    ('PR', 'RESPONSIR', '999999', 'Responsable que firma el certificado de renta', 0, NULL),
    ('PR', 'RESPONSUTI', '999999', 'Responsable que firma el certificado de utilidades', 0, NULL);

INSERT INTO sy_reporte (aplicacioncodigo, reportecodigo, descripcion, archivo) VALUES
    ('SN', 'IMPUESTO', 'Certificado de rentas y retenciones de quinta categoria', 'impuesto.html'),
    ('SN', 'LIQUIDACION', 'Liquidacion de beneficios sociales', 'liquidacion.html'),
    ('SN', 'UTILIDAD', 'Certificado de participacion en las utilidades', 'utilidad.html');
