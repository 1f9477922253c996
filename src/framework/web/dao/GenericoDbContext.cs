/*
 * Builds the EF model by reflection when the model is created. It finds every concrete [Table]
 * class in this assembly and maps the writable properties of simple types, ignoring the rest. It
 * then sets the primary key in the order given by ordenLlave. Key values are never generated by
 * the database, so every insert must supply them. The exact PostgreSQL provider name switches on
 * lower-case table and column names and the timestamp column type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;
using Microsoft.EntityFrameworkCore;

namespace net.ralbezo.spring.framework.web.dao
{
    /// <summary>
    /// Maps every [Table] class of the program. A composite key is declared from the [Key]
    /// properties in the order of the key class's obtenerArreglo(), which positional lookups use.
    /// On PostgreSQL, table and column names are lower case and DateTime is a timestamp without time zone.
    /// </summary>
    public class GenericoDbContext : DbContext
    {
        public GenericoDbContext(DbContextOptions<GenericoDbContext> options) : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The provider name is compared exactly; any other provider keeps EF's default names
            // and column types.
            bool postgres = Database.ProviderName == "Npgsql.EntityFrameworkCore.PostgreSQL";
            foreach (Type tipo in typeof(GenericoDbContext).Assembly.GetTypes()
                         .Where(t => t.IsClass && !t.IsAbstract && t.GetCustomAttribute<TableAttribute>(false) != null))
            {
                var entidad = modelBuilder.Entity(tipo);
                foreach (PropertyInfo propiedad in tipo.GetProperties())
                {
                    // Nullable<T> is unwrapped so that an int? property is judged as int.
                    Type basico = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
                    if (propiedad.GetCustomAttribute<NotMappedAttribute>() != null) { continue; }
                    // Any other type, such as Guid, a navigation or a collection, is left out of
                    // the model, as is any property without a setter.
                    if (!(basico.IsPrimitive || basico.IsEnum || basico == typeof(string) || basico == typeof(decimal)
                          || basico == typeof(DateTime) || basico == typeof(byte[])) || !propiedad.CanWrite)
                    {
                        entidad.Ignore(propiedad.Name);
                        continue;
                    }
                    if (postgres)
                    {
                        // An explicit [Column] name is lower-cased too, so [Column("FechaInicio")]
                        // maps to fechainicio.
                        string columna = propiedad.GetCustomAttribute<ColumnAttribute>()?.Name ?? propiedad.Name;
                        entidad.Property(propiedad.Name).HasColumnName(columna.ToLowerInvariant());
                        if (basico == typeof(DateTime))
                        {
                            entidad.Property(propiedad.Name).HasColumnType("timestamp without time zone");
                        }
                    }
                }
                string[] llave = ordenLlave(tipo);
                entidad.HasKey(llave);
                foreach (string parte in llave)
                {
                    // Key columns are filled by the program on insert, not by an identity or a
                    // sequence.
                    entidad.Property(parte).ValueGeneratedNever();
                }
                if (postgres)
                {
                    // Only PostgreSQL gets an explicit table name; on other providers the [Table]
                    // name applies through EF's conventions as written.
                    entidad.ToTable(tipo.GetCustomAttribute<TableAttribute>(false).Name.ToLowerInvariant());
                }
            }
        }

        /// <summary>
        /// The [Key] properties in the order obtenerArreglo() returns them; without that method, in
        /// declaration order from the base class down.
        /// </summary>
        private static string[] ordenLlave(Type tipo)
        {
            List<PropertyInfo> llaves = new List<PropertyInfo>();
            // Walking up the base types with DeclaredOnly and inserting each level at the front
            // puts inherited keys before the keys the class declares itself.
            for (Type t = tipo; t != null && t != typeof(object); t = t.BaseType)
            {
                llaves.InsertRange(0, t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Where(p => p.GetCustomAttribute<KeyAttribute>() != null));
            }
            MethodInfo arreglo = tipo.GetMethod("obtenerArreglo", Type.EmptyTypes);
            if (arreglo == null || tipo.GetConstructor(Type.EmptyTypes) == null)
            {
                return llaves.Select(p => p.Name).ToArray();
            }
            // A throwaway instance is filled with a distinct marker per key so the values
            // obtenerArreglo returns can be mapped back to property names. For example, keys
            // Empleado (int) and Companiasocio (string) get 1 and "k2"; if obtenerArreglo returns
            // {"k2", 1}, the key order is Companiasocio, Empleado.
            object muestra = Activator.CreateInstance(tipo);
            Dictionary<object, string> marcas = new Dictionary<object, string>();
            int n = 1;
            foreach (PropertyInfo p in llaves)
            {
                Type basico = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                object marca = basico == typeof(string) ? "k" + n
                    : basico == typeof(DateTime) ? new DateTime(2000, 1, n)
                    : Convert.ChangeType(n, basico);
                p.SetValue(muestra, marca);
                marcas[marca] = p.Name;
                n++;
            }
            // Boxed markers compare by value in the dictionary, so obtenerArreglo must return the
            // key values exactly as set; a converted or computed value is not found and the lookup
            // throws.
            return ((object[])arreglo.Invoke(muestra, null)).Select(v => marcas[v]).ToArray();
        }
    }
}
