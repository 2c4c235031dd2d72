// Stand-in EF6 provider for MariaDB over MySqlConnector: no EF6 provider for MariaDB or MySQL is served here
// (MySql.Data.EntityFramework, MySql.Data.Entity are not; the MySql.Data 6.9.12 DLL holds none). It gives the
// report module's context (005 Output, OutputEntity) its provider services: the provider manifest (the MariaDB
// store types of its model) and commands holding the SQL that MySqlSqlGenerator writes for its command trees.
// Registered in the config: <entityFramework><providers><provider invariantName="MySqlConnector"
// type="EF6MySqlConnector.MySqlProviderServices, EF6MySqlConnector" /> and the MySqlConnector DbProviderFactory.
namespace EF6MySqlConnector
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.Entity.Core;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Infrastructure;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml;
    using MySqlConnector;

    public sealed class MySqlProviderServices : DbProviderServices
    {
        public static readonly MySqlProviderServices Instance = new MySqlProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Returns the fixed token without looking at the connection. MySql.Data's provider, by
            // contrast, builds its manifest token from the server version of the connection.
            return "MariaDB";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new MySqlProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new MySqlCommand();
            command.CommandText = new MySqlSqlGenerator(command).Generate(commandTree);
            foreach (var p in commandTree.Parameters)
            {
                command.Parameters.Add(new MySqlParameter { ParameterName = p.Key, DbType = DbTypeOf(p.Value) });
            }
            return CreateCommandDefinition(command);
        }

        /// <summary>
        /// MariaDB runs one command at a time on a connection (no MARS), and the module reads one set while another
        /// is open (joins of AsEnumerable() sets, lazy loading): an execution strategy that says it retries makes
        /// EF read each result whole before the next command. It runs each operation once.
        /// </summary>
        public override object GetService(Type type, object key)
        {
            if (type == typeof(Func<IDbExecutionStrategy>)) return (Func<IDbExecutionStrategy>)(() => new BufferingExecutionStrategy());
            return base.GetService(type, key);
        }

        private sealed class BufferingExecutionStrategy : IDbExecutionStrategy
        {
            public bool RetriesOnFailure { get { return true; } }
            public void Execute(Action operation) { operation(); }
            public TResult Execute<TResult>(Func<TResult> operation) { return operation(); }
            public Task ExecuteAsync(Func<Task> operation, CancellationToken cancellationToken) { return operation(); }
            public Task<TResult> ExecuteAsync<TResult>(Func<Task<TResult>> operation, CancellationToken cancellationToken) { return operation(); }
        }

        internal static DbType DbTypeOf(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte: return DbType.Byte;
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Time: return DbType.Time;
                case PrimitiveTypeKind.Guid: return DbType.Guid;
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                default: return DbType.String;
            }
        }
    }

    /// <summary>The store types (ProviderManifest.xml) and how the model's EDM types map to them.</summary>
    public sealed class MySqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public MySqlProviderManifest()
            : base(XmlReader.Create(typeof(MySqlProviderManifest).Assembly.GetManifestResourceStream("EF6MySqlConnector.ProviderManifest.xml")))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var store = (PrimitiveType)storeType.EdmType;
            var edm = PrimitiveType.GetEdmPrimitiveType(store.PrimitiveTypeKind);
            switch (store.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    Facet maxLength;
                    return storeType.Facets.TryGetValue(MaxLengthFacetName, false, out maxLength) && !maxLength.IsUnbounded && maxLength.Value != null
                        ? TypeUsage.CreateStringTypeUsage(edm, true, store.Name == "char", (int)maxLength.Value)
                        : TypeUsage.CreateStringTypeUsage(edm, true, store.Name == "char");
                case PrimitiveTypeKind.Decimal:
                    Facet precision, scale;
                    return storeType.Facets.TryGetValue(PrecisionFacetName, false, out precision) && storeType.Facets.TryGetValue(ScaleFacetName, false, out scale)
                        ? TypeUsage.CreateDecimalTypeUsage(edm, (byte)precision.Value, (byte)scale.Value)
                        : TypeUsage.CreateDecimalTypeUsage(edm);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            switch (kind)
            {
                case PrimitiveTypeKind.String:
                    Facet maxLength;
                    bool bounded = edmType.Facets.TryGetValue(MaxLengthFacetName, false, out maxLength) && !maxLength.IsUnbounded && maxLength.Value != null && (int)maxLength.Value <= 65535;
                    return bounded
                        ? TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["varchar"], true, false, (int)maxLength.Value)
                        : TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["longtext"], true, false);
                case PrimitiveTypeKind.Decimal:
                    Facet precision, scale;
                    return edmType.Facets.TryGetValue(PrecisionFacetName, false, out precision) && precision.Value != null
                        && edmType.Facets.TryGetValue(ScaleFacetName, false, out scale) && scale.Value != null
                        ? TypeUsage.CreateDecimalTypeUsage(StoreTypeNameToStorePrimitiveType["decimal"], (byte)precision.Value, (byte)scale.Value)
                        : TypeUsage.CreateDecimalTypeUsage(StoreTypeNameToStorePrimitiveType["decimal"], 18, 2);
                case PrimitiveTypeKind.Int32: return Store("int");
                case PrimitiveTypeKind.Int64: return Store("bigint");
                case PrimitiveTypeKind.Int16: return Store("smallint");
                case PrimitiveTypeKind.Byte: return Store("tinyint");
                case PrimitiveTypeKind.Boolean: return Store("bool");
                case PrimitiveTypeKind.Double: return Store("double");
                case PrimitiveTypeKind.Single: return Store("float");
                case PrimitiveTypeKind.DateTime: return Store("datetime");
                case PrimitiveTypeKind.Time: return Store("time");
                default: throw new NotSupportedException("EF6MySqlConnector: no store type for " + kind);
            }
        }

        /// <summary>A list's Contains becomes IN (...), not a chain of ORs.</summary>
        public override bool SupportsInExpression()
        {
            return true;
        }

        private TypeUsage Store(string name)
        {
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[name]);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Throws for every information type. EF6 providers normally return their store schema
            // definition and mapping XML here when these are requested.
            throw new ProviderIncompatibleException("EF6MySqlConnector: no " + informationType);
        }
    }
}
