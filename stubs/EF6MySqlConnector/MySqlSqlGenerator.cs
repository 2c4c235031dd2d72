// Stand-in EF6 provider for MariaDB over MySqlConnector: no EF6 provider for MariaDB or MySQL is served here.
// This writes MariaDB SQL for the command trees of the report module's (005 Output) queries, saves and procedure
// calls. Relational nodes are added to one SELECT (FROM, WHERE, GROUP BY, ORDER BY, LIMIT) where SQL allows, so a
// correlated subquery stays one level deep (MariaDB sees no outer alias inside a derived table); otherwise the
// input becomes a derived table with columns C1..Cn, a nested row's columns kept by their path ("Var.Prop"), and
// its sort keys carried as columns _k1.. so that the outermost SELECT orders the rows as EF expects. Constants
// other than integers and booleans go in as parameters. Only the nodes and functions the module's queries produce are
// written; another (an APPLY, which MariaDB lacks, among them) is refused with NotSupportedException.
namespace EF6MySqlConnector
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Globalization;
    using System.Linq;
    using MySqlConnector;

    internal sealed class MySqlSqlGenerator
    {
        /// <summary>
        /// One SELECT being built: FROM, WHERE, GROUP BY, ORDER BY, LIMIT and its columns by path, each an
        /// expression over the FROM's aliases. A node adds to its input's SELECT where SQL allows it, else
        /// the input becomes a derived table (Wrap), whose sort keys come along as columns _k1...
        /// </summary>
        private sealed class Select
        {
            public string From, Where, GroupBy, Limit;
            public bool Distinct, IsTable;
            public List<KeyValuePair<string, string>> Cols = new List<KeyValuePair<string, string>>();
            public List<KeyValuePair<string, bool>> Order = new List<KeyValuePair<string, bool>>();
            public bool IsBare { get { return Where == null && GroupBy == null && Limit == null && !Distinct && Order.Count == 0; } }
        }

        private readonly MySqlCommand _command;
        private readonly Dictionary<string, List<KeyValuePair<string, string>>> _scope = new Dictionary<string, List<KeyValuePair<string, string>>>();
        private int _alias, _key, _constant;

        public MySqlSqlGenerator(MySqlCommand command)
        {
            _command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            if (tree is DbQueryCommandTree query) return Render(Rel(query.Query), false);
            if (tree is DbInsertCommandTree insert) return Insert(insert);
            if (tree is DbUpdateCommandTree update) return Update(update);
            if (tree is DbDeleteCommandTree delete) return Delete(delete);
            if (tree is DbFunctionCommandTree function) return Call(function);
            throw new NotSupportedException("EF6MySqlConnector: " + tree.CommandTreeKind);
        }

        /// <summary>The SELECT statement; as a derived table (keys) its sort keys are columns too.</summary>
        private string Render(Select s, bool keys)
        {
            var select = new List<string>();
            for (int i = 0; i < s.Cols.Count; i++) select.Add(s.Cols[i].Value + " AS " + Q("C" + (i + 1)));
            var order = new List<string>();
            foreach (var o in s.Order)
            {
                string expr = o.Key;
                if (keys)
                {
                    string name = "_k" + (++_key);
                    select.Add(expr + " AS " + Q(name));
                    expr = Q(name);
                }
                order.Add(expr + (o.Value ? " ASC" : " DESC"));
            }
            return "SELECT " + (s.Distinct ? "DISTINCT " : "") + string.Join(", ", select)
                + (s.From != null ? " FROM " + s.From : "")
                + (s.Where != null ? " WHERE " + s.Where : "")
                + (!string.IsNullOrEmpty(s.GroupBy) ? " GROUP BY " + s.GroupBy : "")
                + (order.Count > 0 ? " ORDER BY " + string.Join(", ", order) : "")
                + (s.Limit ?? "");
        }

        /// <summary>The SELECT as a derived table: a new SELECT over it, keeping its columns and order.</summary>
        private Select Wrap(Select s)
        {
            int firstKey = _key + 1;
            string sql = Render(s, true);
            string alias = NewAlias();
            var w = new Select { From = "(" + sql + ") AS " + alias };
            for (int i = 0; i < s.Cols.Count; i++) w.Cols.Add(new KeyValuePair<string, string>(s.Cols[i].Key, alias + "." + Q("C" + (i + 1))));
            for (int i = 0; i < s.Order.Count; i++) w.Order.Add(new KeyValuePair<string, bool>(alias + "." + Q("_k" + (firstKey + i)), s.Order[i].Value));
            return w;
        }

        // ---- relational nodes ----

        private Select Rel(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    {
                        var set = ((DbScanExpression)e).Target;
                        string alias = NewAlias();
                        return new Select { IsTable = true, From = Table(set) + " AS " + alias, Cols = Columns(set, alias) };
                    }
                case DbExpressionKind.Filter:
                    {
                        var f = (DbFilterExpression)e;
                        var s = Rel(f.Input.Expression);
                        if (s.GroupBy != null || s.Limit != null || s.Distinct) s = Wrap(s);
                        using (Bind(f.Input.VariableName, s.Cols))
                        {
                            string predicate = Scalar(f.Predicate);
                            s.Where = s.Where == null ? predicate : "(" + s.Where + " AND " + predicate + ")";
                        }
                        s.IsTable = false;
                        return s;
                    }
                case DbExpressionKind.Project:
                    {
                        var p = (DbProjectExpression)e;
                        var s = Rel(p.Input.Expression);
                        if (s.Limit != null || s.Distinct) s = Wrap(s);
                        using (Bind(p.Input.VariableName, s.Cols))
                        {
                            s.Cols = Flat(p.Projection);
                        }
                        s.IsTable = false;
                        return s;
                    }
                case DbExpressionKind.Sort:
                    {
                        var o = (DbSortExpression)e;
                        var s = Rel(o.Input.Expression);
                        if (s.GroupBy != null || s.Limit != null || s.Distinct) s = Wrap(s);
                        using (Bind(o.Input.VariableName, s.Cols))
                        {
                            s.Order = o.SortOrder.Select(k => new KeyValuePair<string, bool>(Scalar(k.Expression), k.Ascending)).ToList();
                        }
                        s.IsTable = false;
                        return s;
                    }
                case DbExpressionKind.Limit:
                    {
                        var l = (DbLimitExpression)e;
                        var s = Rel(l.Argument);
                        if (s.Limit != null) s = Wrap(s);
                        s.Limit = " LIMIT " + Scalar(l.Limit);
                        s.IsTable = false;
                        return s;
                    }
                case DbExpressionKind.Distinct:
                    {
                        var s = Rel(((DbDistinctExpression)e).Argument);
                        if (s.Limit != null || s.Distinct) s = Wrap(s);
                        s.Distinct = true;
                        s.Order.Clear();
                        s.IsTable = false;
                        return s;
                    }
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                    {
                        var j = (DbJoinExpression)e;
                        return Join(new[] { j.Left, j.Right }, e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : " LEFT OUTER JOIN ", j.JoinCondition);
                    }
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.NewInstance:
                    {
                        // A collection of rows written out (EF's single-row table): one SELECT per element.
                        var rows = ((DbNewInstanceExpression)e).Arguments.Select(a => Render(new Select { Cols = Flat(a) }, false)).ToList();
                        string alias = NewAlias();
                        var s = new Select { From = "(" + string.Join(" UNION ALL ", rows) + ") AS " + alias };
                        var first = Flat(((DbNewInstanceExpression)e).Arguments[0]);
                        for (int i = 0; i < first.Count; i++) s.Cols.Add(new KeyValuePair<string, string>(first[i].Key, alias + "." + Q("C" + (i + 1))));
                        return s;
                    }
                default:
                    throw new NotSupportedException("EF6MySqlConnector: MariaDB has no SQL here for a " + e.ExpressionKind + " node");
            }
        }

        /// <summary>A join's inputs go into one FROM; an input with its own WHERE, grouping, order or limit
        /// (or, on a LEFT JOIN's right, anything but a table) becomes a derived table first.</summary>
        private Select Join(IList<DbExpressionBinding> inputs, string joinKind, DbExpression condition)
        {
            var s = new Select();
            var from = new List<string>();
            var scopes = new List<IDisposable>();
            for (int i = 0; i < inputs.Count; i++)
            {
                var input = Rel(inputs[i].Expression);
                if (!input.IsBare || (i > 0 && joinKind == " LEFT OUTER JOIN " && !input.IsTable)) input = Wrap(input);
                scopes.Add(Bind(inputs[i].VariableName, input.Cols));
                from.Add(i > 0 && input.From.Contains(" JOIN ") ? "(" + input.From + ")" : input.From);
                foreach (var c in input.Cols) s.Cols.Add(new KeyValuePair<string, string>(Path(inputs[i].VariableName, c.Key), c.Value));
            }
            s.From = string.Join(joinKind, from) + " ON " + Scalar(condition);
            scopes.ForEach(x => x.Dispose());
            return s;
        }

        private Select GroupBy(DbGroupByExpression g)
        {
            var s = Rel(g.Input.Expression);
            if (s.GroupBy != null || s.Limit != null || s.Distinct) s = Wrap(s);
            var row = (RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType;
            var cols = new List<KeyValuePair<string, string>>();
            var keys = new List<string>();
            using (Bind(g.Input.VariableName, s.Cols))
            using (Bind(g.Input.GroupVariableName, s.Cols))
            {
                foreach (var key in g.Keys)
                {
                    string sql = Scalar(key);
                    keys.Add(sql);
                    cols.Add(new KeyValuePair<string, string>(row.Properties[cols.Count].Name, sql));
                }
                foreach (var aggregate in g.Aggregates)
                {
                    var fa = aggregate as DbFunctionAggregate;
                    string name = fa == null ? null : fa.Function.Name.ToUpperInvariant();
                    // Only COUNT and MAX are written here, with or without DISTINCT; EF6's own SQL
                    // Server provider also writes SUM, MIN, AVG and the other canonical
                    // aggregates, which this generator refuses with NotSupportedException, as it
                    // does any aggregate that is not a function aggregate.
                    if (name != "COUNT" && name != "MAX") throw new NotSupportedException("EF6MySqlConnector: aggregate " + name);
                    string arg = string.Join(", ", fa.Arguments.Select(Scalar));
                    cols.Add(new KeyValuePair<string, string>(row.Properties[cols.Count].Name, name + "(" + (fa.Distinct ? "DISTINCT " : "") + arg + ")"));
                }
            }
            s.Cols = cols;
            s.GroupBy = string.Join(", ", keys); // "" for an aggregate over all rows
            s.Order.Clear();
            s.IsTable = false;
            return s;
        }

        // ---- values: a structured value flattens to its columns by path; a scalar is the one column "" ----

        private List<KeyValuePair<string, string>> Flat(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.VariableReference:
                    {
                        List<KeyValuePair<string, string>> cols;
                        string name = ((DbVariableReferenceExpression)e).VariableName;
                        if (!_scope.TryGetValue(name, out cols)) throw new InvalidOperationException("EF6MySqlConnector: unbound variable " + name);
                        return cols;
                    }
                case DbExpressionKind.Property:
                    {
                        var p = (DbPropertyExpression)e;
                        string name = p.Property.Name;
                        var cols = Flat(p.Instance)
                            .Where(c => c.Key == name || c.Key.StartsWith(name + ".", StringComparison.Ordinal))
                            .Select(c => new KeyValuePair<string, string>(c.Key == name ? "" : c.Key.Substring(name.Length + 1), c.Value)).ToList();
                        if (cols.Count == 0) throw new InvalidOperationException("EF6MySqlConnector: no column for " + name);
                        return cols;
                    }
                case DbExpressionKind.NewInstance:
                    if (e.ResultType.EdmType is StructuralType type)
                    {
                        var n = (DbNewInstanceExpression)e;
                        var cols = new List<KeyValuePair<string, string>>();
                        for (int i = 0; i < n.Arguments.Count; i++)
                        {
                            string prop = type.Members[i].Name;
                            cols.AddRange(Flat(n.Arguments[i]).Select(c => new KeyValuePair<string, string>(Path(prop, c.Key), c.Value)));
                        }
                        return cols;
                    }
                    break;
            }
            return new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("", Scalar(e)) };
        }

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant: return Literal(((DbConstantExpression)e).Value);
                case DbExpressionKind.Null: return "NULL";
                case DbExpressionKind.ParameterReference: return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.VariableReference:
                case DbExpressionKind.Property:
                    {
                        var cols = Flat(e);
                        if (cols.Count != 1 || cols[0].Key != "") throw new NotSupportedException("EF6MySqlConnector: a structured value where a scalar is needed");
                        return cols[0].Value;
                    }
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Not: return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    {
                        // A row is null when all its columns are (its key is never null otherwise).
                        var cols = Flat(((DbIsNullExpression)e).Argument);
                        return "(" + string.Join(" AND ", cols.Select(c => c.Value + " IS NULL")) + ")";
                    }
                case DbExpressionKind.Case:
                    {
                        var c = (DbCaseExpression)e;
                        string sql = "CASE";
                        for (int i = 0; i < c.When.Count; i++) sql += " WHEN " + Scalar(c.When[i]) + " THEN " + Scalar(c.Then[i]);
                        return sql + " ELSE " + Scalar(c.Else) + " END";
                    }
                case DbExpressionKind.Cast:
                    return "CAST(" + Scalar(((DbCastExpression)e).Argument) + " AS " + CastType(e.ResultType) + ")";
                case DbExpressionKind.In:
                    {
                        var i = (DbInExpression)e;
                        return i.List.Count == 0 ? "(1 = 0)" : "(" + Scalar(i.Item) + " IN (" + string.Join(", ", i.List.Select(Scalar)) + "))";
                    }
                case DbExpressionKind.Element:
                    {
                        var s = Rel(((DbElementExpression)e).Argument);
                        s.Cols = s.Cols.Take(1).ToList();
                        return "(" + Render(s, false) + ")";
                    }
                case DbExpressionKind.Function:
                    {
                        // The one canonical function the module's queries call (DbFunctions.TruncateTime).
                        var f = (DbFunctionExpression)e;
                        if (f.Function.NamespaceName == "Edm" && f.Function.Name == "TruncateTime") return "CAST(DATE(" + Scalar(f.Arguments[0]) + ") AS DATETIME)";
                        // Any other canonical function, such as Edm.Year or Edm.Concat, throws
                        // here, whereas EF6's SQL Server provider translates them.
                        throw new NotSupportedException("EF6MySqlConnector: no SQL here for the function " + f.Function.FullName);
                    }
            }
            throw new NotSupportedException("EF6MySqlConnector: no SQL here for a " + e.ExpressionKind + " expression");
        }

        private string Binary(DbExpression e, string op)
        {
            var b = (DbBinaryExpression)e;
            return "(" + Scalar(b.Left) + op + Scalar(b.Right) + ")";
        }

        private static string CastType(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean:
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.Int16:
                case PrimitiveTypeKind.Int32:
                case PrimitiveTypeKind.Int64: return "SIGNED";
                case PrimitiveTypeKind.Decimal:
                    Facet precision, scale;
                    return type.Facets.TryGetValue("Precision", false, out precision) && precision.Value != null && type.Facets.TryGetValue("Scale", false, out scale) && scale.Value != null
                        ? "DECIMAL(" + precision.Value + ", " + scale.Value + ")" : "DECIMAL(65, 30)";
                case PrimitiveTypeKind.Double:
                case PrimitiveTypeKind.Single: return "DOUBLE";
                case PrimitiveTypeKind.DateTime: return "DATETIME";
                case PrimitiveTypeKind.Time: return "TIME";
                default: return "CHAR";
            }
        }

        private string Literal(object value)
        {
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is int || value is long || value is short || value is byte) return Convert.ToString(value, CultureInfo.InvariantCulture);
            // EF6's SQL Server provider writes such constants into the SQL as literals; here each
            // becomes a new command parameter (_c1, _c2, ...), so one generator adds to its
            // command's parameter list for every constant it meets.
            string name = "_c" + (++_constant);
            _command.Parameters.Add(new MySqlParameter(name, value));
            return "@" + name;
        }

        // ---- saves and procedure calls ----

        private string Insert(DbInsertCommandTree tree)
        {
            var set = ((DbScanExpression)tree.Target.Expression).Target;
            string table = Table(set);
            var values = new Dictionary<string, string>();
            foreach (DbSetClause clause in tree.SetClauses)
            {
                values[((DbPropertyExpression)clause.Property).Property.Name] = Scalar(clause.Value);
            }
            string sql = "INSERT INTO " + table + " (" + string.Join(", ", values.Keys.Select(Q)) + ") VALUES (" + string.Join(", ", values.Values) + ")";
            if (tree.Returning == null) return sql;
            // The store-generated key is the one LAST_INSERT_ID() gives; the other keys are the values inserted.
            var where = set.ElementType.KeyMembers.Select(k => Q(k.Name) + " = " + (values.ContainsKey(k.Name) ? values[k.Name] : "LAST_INSERT_ID()"));
            using (Bind(tree.Target.VariableName, Columns(set, table)))
            {
                return sql + ";\nSELECT " + string.Join(", ", Flat(tree.Returning).Select(c => c.Value)) + " FROM " + table + " WHERE " + string.Join(" AND ", where);
            }
        }

        private string Update(DbUpdateCommandTree tree)
        {
            var set = ((DbScanExpression)tree.Target.Expression).Target;
            string table = Table(set);
            using (Bind(tree.Target.VariableName, Columns(set, table)))
            {
                var assignments = tree.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name) + " = " + Scalar(c.Value));
                return "UPDATE " + table + " SET " + string.Join(", ", assignments) + " WHERE " + Scalar(tree.Predicate);
            }
        }

        private string Delete(DbDeleteCommandTree tree)
        {
            var set = ((DbScanExpression)tree.Target.Expression).Target;
            string table = Table(set);
            using (Bind(tree.Target.VariableName, Columns(set, table)))
            {
                return "DELETE FROM " + table + " WHERE " + Scalar(tree.Predicate);
            }
        }

        private string Call(DbFunctionCommandTree tree)
        {
            var f = tree.EdmFunction;
            string name = (f.Schema != null ? Q(f.Schema) + "." : "") + Q(f.StoreFunctionNameAttribute ?? f.Name);
            return "CALL " + name + "(" + string.Join(", ", f.Parameters.Select(p => "@" + p.Name)) + ")";
        }

        // ---- names ----

        private static List<KeyValuePair<string, string>> Columns(EntitySetBase set, string alias)
        {
            return set.ElementType.Members.Select(m => new KeyValuePair<string, string>(m.Name, alias + "." + Q(m.Name))).ToList();
        }

        private static string Table(EntitySetBase set)
        {
            var es = (EntitySet)set;
            return (es.Schema != null ? Q(es.Schema) + "." : "") + Q(es.Table ?? es.Name);
        }

        private string NewAlias()
        {
            return "t" + (++_alias);
        }

        private static string Path(string prefix, string path)
        {
            return path.Length == 0 ? prefix : prefix + "." + path;
        }

        private static string Q(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        private IDisposable Bind(string variable, List<KeyValuePair<string, string>> cols)
        {
            List<KeyValuePair<string, string>> previous;
            _scope.TryGetValue(variable, out previous);
            _scope[variable] = cols;
            return new Unbind(() => { if (previous == null) _scope.Remove(variable); else _scope[variable] = previous; });
        }

        private sealed class Unbind : IDisposable
        {
            private readonly Action _action;
            public Unbind(Action action) { _action = action; }
            public void Dispose() { _action(); }
        }
    }
}
