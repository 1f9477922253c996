/*
 * Gives each DAO two routes to the database through one GenericoDbContext. EF set operations on T
 * handle keyed reads and saves. Raw ADO.NET commands run SQL blocks that are loaded from a file
 * once and then cached. Raw commands use the context's own connection, opened on demand, and join
 * its current transaction, so the transaccion methods cover both routes. Each query method first
 * disposes the previous reader, so a caller must finish reading before running the next query on
 * the same DAO.
 */
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.dao;

namespace net.ralbezo.spring.framework.web.dao.impl
{
    /// <summary>
    /// Base of every DAO: EF reads and writes of T, and the named queries "prefijo.nombre" kept in
    /// sql/prefijo.sql as blocks headed "-- name: nombre", with ":p_name" parameters bound from the list.
    /// Every query method assigns the shared _reader, which dispose() releases.
    /// </summary>
    public class GenericoDaoImpl<T> where T : class
    {
        /// <summary>
        /// The static field exists once per closed type T, so all DAOs of the same T share the
        /// parsed files. It is keyed by file name, and each entry maps a block name to its SQL
        /// text.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Dictionary<string, string>> consultas = new();

        protected readonly GenericoDbContext context;
        protected readonly string prefijo;
        /// <summary>
        /// Holds the reader from the last listing query; the next query method, or dispose(),
        /// closes it.
        /// </summary>
        protected DbDataReader _reader;

        public GenericoDaoImpl(GenericoDbContext context, string prefijo)
        {
            this.context = context;
            this.prefijo = prefijo;
        }

        /// <summary>
        /// Tracked set of T that derived DAOs filter with LINQ; nothing runs until it is
        /// enumerated.
        /// </summary>
        protected IQueryable<T> getCriteria()
        {
            return context.Set<T>();
        }

        /// <summary>
        /// One page of an ordered query: RegistroEncontrados is its total and ListaResultado the page.
        /// </summary>
        protected ParametroPaginacionGenerico paginar(IQueryable<T> criteria, ParametroPaginacionGenerico paginacion)
        {
            // The total is counted in its own query before the page is read, so the query must be
            // ordered for Skip/Take to give stable pages. With RegistroInicio 20,
            // CantidadRegistrosDevolver 10 and 57 matching rows, rows 21 to 30 are returned and
            // the total is 57. A null size returns every remaining row.
            paginacion.RegistroEncontrados = criteria.Count();
            paginacion.ListaResultado = criteria.Skip(paginacion.RegistroInicio ?? 0).Take(paginacion.CantidadRegistrosDevolver ?? int.MaxValue).ToList();
            return paginacion;
        }

        public T obtenerPorId(object[] llave)
        {
            // Find returns an already tracked entity without querying; the values must follow the
            // key order set by GenericoDbContext.
            return context.Set<T>().Find(llave);
        }

        public List<T> listarTodos()
        {
            return context.Set<T>().ToList();
        }

        public T registrar(T entidad)
        {
            context.Set<T>().Add(entidad);
            context.SaveChanges();
            return entidad;
        }

        public void actualizar(T entidad)
        {
            // The key lookup selects one of three cases. If a different loaded copy exists, the
            // new values are copied onto it, so two tracked instances never share one key. If no
            // row is found, entidad is attached as modified. If entidad itself is the tracked
            // instance, its pending changes are simply saved.
            T existente = obtenerPorId(llaveDe(entidad));
            if (existente != null && !ReferenceEquals(existente, entidad))
            {
                context.Entry(existente).CurrentValues.SetValues(entidad);
            }
            else if (existente == null)
            {
                context.Set<T>().Update(entidad);
            }
            context.SaveChanges();
        }

        public void eliminar(T entidad)
        {
            // The loaded copy is preferred so that Remove does not attach a second instance with
            // the same key; when nothing is found, the given object is removed as passed.
            T existente = obtenerPorId(llaveDe(entidad)) ?? entidad;
            context.Set<T>().Remove(existente);
            context.SaveChanges();
        }

        private object[] llaveDe(T entidad)
        {
            // Reads the key values in the model's primary-key order, the same order Find expects.
            return context.Model.FindEntityType(typeof(T)).FindPrimaryKey().Properties
                .Select(p => p.PropertyInfo.GetValue(entidad)).ToArray();
        }

        public IDisposable transaccionIniciar()
        {
            // The caller disposes the returned transaction; raw commands join it through
            // CurrentTransaction in crearComando.
            return context.Database.BeginTransaction();
        }

        public void transaccionFinalizar()
        {
            context.Database.CommitTransaction();
        }

        public void transaccionCancelar()
        {
            // The guard lets cancellation run on an error path even when no transaction was
            // started or it has already ended.
            if (context.Database.CurrentTransaction != null)
            {
                context.Database.RollbackTransaction();
            }
        }

        public bool estavivo()
        {
            // Goes through crearComando, so it also opens the connection when it is closed.
            using (DbCommand comando = crearComando("SELECT 1", new List<ParametroPersistenciaGenerico>()))
            {
                return Convert.ToInt32(comando.ExecuteScalar()) == 1;
            }
        }

        protected DbDataReader listarPorQuery(string claveQuery, IList<ParametroPersistenciaGenerico> parametros)
        {
            return listarPorSentenciaSQL(obtenerSentencia(claveQuery), parametros);
        }

        protected DbDataReader listarPorSentenciaSQL(string sql, IList<ParametroPersistenciaGenerico> parametros)
        {
            // Closing the previous reader first makes any reader this DAO returned earlier
            // unusable.
            this.dispose();
            _reader = crearComando(sql, parametros).ExecuteReader();
            return _reader;
        }

        /// <summary>
        /// One page of the named query, which carries its ORDER BY: RegistroInicio rows are skipped and
        /// at most CantidadRegistrosDevolver are read.
        /// </summary>
        protected DbDataReader listarConPaginacion(ParametroPaginacionGenerico paginacion, IList<ParametroPersistenciaGenerico> parametros, string claveQuery)
        {
            List<ParametroPersistenciaGenerico> lista = new List<ParametroPersistenciaGenerico>(parametros);
            // The trailing semicolon is removed so the paging clause stays inside the statement:
            // "SELECT ... ORDER BY x;" becomes "SELECT ... ORDER BY x OFFSET :p_fila_inicio ROWS".
            string sql = obtenerSentencia(claveQuery).TrimEnd().TrimEnd(';');
            sql += " OFFSET :p_fila_inicio ROWS";
            // A null paginacion or start gives offset 0. Start 40 with size 20 reads rows 41 to
            // 60, and without a size every remaining row is read. If the caller already passed
            // p_fila_inicio, crearComando keeps the caller's value, because the caller's
            // parameters come first.
            lista.Add(new ParametroPersistenciaGenerico("p_fila_inicio", ConstanteUtil.TipoDato.INT, paginacion?.RegistroInicio ?? 0));
            if (paginacion?.CantidadRegistrosDevolver != null)
            {
                sql += " FETCH NEXT :p_fila_cantidad ROWS ONLY";
                lista.Add(new ParametroPersistenciaGenerico("p_fila_cantidad", ConstanteUtil.TipoDato.INT, paginacion.CantidadRegistrosDevolver));
            }
            return listarPorSentenciaSQL(sql, lista);
        }

        /// <summary>
        /// Column 0 of the first row of the named query, as an int (0 when there is none).
        /// </summary>
        protected int contar(string claveQuery, IList<ParametroPersistenciaGenerico> parametros)
        {
            this.dispose();
            using (DbCommand comando = crearComando(obtenerSentencia(claveQuery), parametros))
            {
                object valor = comando.ExecuteScalar();
                // Null stands for an empty result and DBNull for a NULL value; both count as 0.
                return valor == null || valor == DBNull.Value ? 0 : Convert.ToInt32(valor);
            }
        }

        protected void ejecutarPorQuery(string claveQuery, IList<ParametroPersistenciaGenerico> parametros)
        {
            this.dispose();
            using (DbCommand comando = crearComando(obtenerSentencia(claveQuery), parametros))
            {
                comando.ExecuteNonQuery();
            }
        }

        protected void dispose()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }

        private DbCommand crearComando(string sql, IList<ParametroPersistenciaGenerico> parametros)
        {
            DbConnection conexion = context.Database.GetDbConnection();
            // Opened through the context so the connection it tracks is the one the command uses;
            // it stays open for later commands.
            if (conexion.State != ConnectionState.Open)
            {
                context.Database.OpenConnection();
            }
            DbCommand comando = conexion.CreateCommand();
            // The command joins the EF transaction when one is open and otherwise runs without
            // one.
            comando.Transaction = context.Database.CurrentTransaction?.GetDbTransaction();
            foreach (ParametroPersistenciaGenerico parametro in parametros ?? new List<ParametroPersistenciaGenerico>())
            {
                // A name may be written as ":x", "@x" or "x"; all three bind the same parameter.
                string nombre = parametro.Campo.TrimStart(':', '@');
                // When a name repeats, the first value is kept and later ones are skipped.
                if (comando.Parameters.Contains(nombre)) { continue; }
                // Rewrites each ":name" to "@name" but leaves "::" casts and colons inside words
                // alone; \b stops ":p_id" from matching ":p_idx". For example, "id = :p_id AND
                // x::text" becomes "id = @p_id AND x::text".
                sql = Regex.Replace(sql, @"(?<![:\w]):" + Regex.Escape(nombre) + @"\b", "@" + nombre);
                DbParameter p = comando.CreateParameter();
                p.ParameterName = nombre;
                p.DbType = tipoDe(parametro);
                // A StringBuilder is sent as its text, and null is sent as DBNull.
                p.Value = parametro.Valor == null ? DBNull.Value : parametro.Valor is System.Text.StringBuilder ? parametro.Valor.ToString() : parametro.Valor;
                comando.Parameters.Add(p);
            }
            comando.CommandText = sql;
            return comando;
        }

        /// <summary>
        /// The value's own type when there is one, else the declared TipoDato, so a null still binds typed.
        /// DateTime binds as DateTime2 (timestamp without time zone on PostgreSQL, as the tables are).
        /// </summary>
        private static DbType tipoDe(ParametroPersistenciaGenerico parametro)
        {
            // The runtime type wins over Tipo: a boxed long declared as INT still binds as Int64.
            // A null value falls through to the declared Tipo.
            switch (parametro.Valor)
            {
                case int: return DbType.Int32;
                case long: return DbType.Int64;
                case decimal: return DbType.Decimal;
                case double: return DbType.Double;
                case float: return DbType.Single;
                case DateTime: return DbType.DateTime2;
                case bool: return DbType.Boolean;
                case string: return DbType.String;
            }
            switch (parametro.Tipo)
            {
                case ConstanteUtil.TipoDato.INT: case ConstanteUtil.TipoDato.INTEGER: case ConstanteUtil.TipoDato.INT32:
                case ConstanteUtil.TipoDato.ENTERO: case ConstanteUtil.TipoDato.NUMEROSNATURALES:
                    return DbType.Int32;
                case ConstanteUtil.TipoDato.INT64: return DbType.Int64;
                case ConstanteUtil.TipoDato.NUMERO: case ConstanteUtil.TipoDato.Numeric: case ConstanteUtil.TipoDato.TIPO_NUMERO:
                case ConstanteUtil.TipoDato.EnteroPresicion18: case ConstanteUtil.TipoDato.DECIMALES: case ConstanteUtil.TipoDato.Decimal:
                    return DbType.Decimal;
                case ConstanteUtil.TipoDato.Date: case ConstanteUtil.TipoDato.DATE_TIME:
                    return DbType.DateTime2;
                // When neither switch matches, for example a Guid value with an unlisted Tipo, the
                // parameter binds as String.
                default: return DbType.String;
            }
        }

        private string obtenerSentencia(string claveQuery)
        {
            int punto = claveQuery.IndexOf('.');
            string archivo = claveQuery.Substring(0, punto);
            string nombre = claveQuery.Substring(punto + 1);
            // A file is read on its first use and kept until the process ends. A missing file
            // caches an empty set, so every key that names it throws.
            Dictionary<string, string> bloques = consultas.GetOrAdd(archivo, leerArchivo);
            if (!bloques.TryGetValue(nombre, out string sql))
            {
                throw new KeyNotFoundException("No existe la consulta " + claveQuery + " en sql/" + archivo + ".sql");
            }
            return sql;
        }

        private static Dictionary<string, string> leerArchivo(string archivo)
        {
            Dictionary<string, string> bloques = new Dictionary<string, string>();
            // The sql folder is resolved next to the application's binaries.
            string ruta = Path.Combine(AppContext.BaseDirectory, "sql", archivo + ".sql");
            if (!File.Exists(ruta)) { return bloques; }
            string nombre = null;
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            // The appended header flushes the last block through the same branch as every other
            // header.
            foreach (string linea in File.ReadAllLines(ruta).Append("-- name: "))
            {
                // Text before the first header is dropped because nombre is still null. A block
                // with a repeated name replaces the earlier one, and \S* also accepts an empty
                // name.
                Match m = Regex.Match(linea, @"^--\s*name:\s*(\S*)");
                if (!m.Success) { sql.AppendLine(linea); continue; }
                if (nombre != null) { bloques[nombre] = sql.ToString().Trim(); }
                nombre = m.Groups[1].Value;
                sql.Clear();
            }
            return bloques;
        }
    }
}
