// Stand-in EF6 provider for MariaDB over MySqlConnector: no EF6 provider for MariaDB or MySQL is served here.
// This writes MariaDB SQL for the command trees of the report module's (005 Output) queries, saves and procedure
// calls. Each relational node becomes one SELECT over its input as a derived table (a table scan is the table
// itself), with its columns named C1..Cn and a nested row's columns kept by their path ("Var.Prop"). A sort's
// keys ride along as extra columns (_k1..) through the projections, filters and limits above it, so the
// outermost SELECT orders the rows as EF expects (a derived table's ORDER BY alone does not). Constants other
// than integers and booleans go in as parameters. MariaDB has no APPLY/LATERAL: a tree holding one is refused.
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
        /// <summary>A SELECT (or a table): its visible columns by path and the sort key columns it carries.</summary>
        private sealed class Frag
        {
            public string Sql;
            public bool IsTable;
            public List<KeyValuePair<string, string>> Cols = new List<KeyValuePair<string, string>>();
            public List<KeyValuePair<string, bool>> Order = new List<KeyValuePair<string, bool>>();
            public string Source { get { return IsTable ? Sql : "(" + Sql + ")"; } }
            public string Statement { get { return IsTable ? "SELECT * FROM " + Sql : Sql; } }
        }

        private sealed class Binding
        {
            public string Alias;
            public List<KeyValuePair<string, string>> Cols;
        }

        private readonly MySqlCommand _command;
        private readonly Dictionary<string, Binding> _scope = new Dictionary<string, Binding>();
        private int _alias, _key, _constant;

        public MySqlSqlGenerator(MySqlCommand command)
        {
            _command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            if (tree is DbQueryCommandTree query) return Query(query.Query);
            if (tree is DbInsertCommandTree insert) return Insert(insert);
            if (tree is DbUpdateCommandTree update) return Update(update);
            if (tree is DbDeleteCommandTree delete) return Delete(delete);
            if (tree is DbFunctionCommandTree function) return Call(function);
            throw new NotSupportedException("EF6MySqlConnector: " + tree.CommandTreeKind);
        }

        private string Query(DbExpression expression)
        {
            var frag = Rel(expression);
            if (!frag.IsTable && frag.Order.Count == 0) return frag.Sql;
            string alias = NewAlias();
            return "SELECT " + string.Join(", ", frag.Cols.Select(c => alias + "." + Q(c.Value))) + " FROM " + frag.Source + " AS " + alias + OrderBy(alias, frag.Order);
        }

        // ---- relational nodes ----

        private Frag Rel(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    {
                        var set = ((DbScanExpression)e).Target;
                        var frag = new Frag { IsTable = true, Sql = Table(set) };
                        frag.Cols = Columns(set);
                        return frag;
                    }
                case DbExpressionKind.Filter:
                    {
                        var f = (DbFilterExpression)e;
                        var input = Rel(f.Input.Expression);
                        string alias = NewAlias();
                        using (Bind(f.Input.VariableName, alias, input.Cols))
                        {
                            return PassThrough(input, alias, "", " WHERE " + Scalar(f.Predicate), true);
                        }
                    }
                case DbExpressionKind.Project:
                    {
                        var p = (DbProjectExpression)e;
                        var input = Rel(p.Input.Expression);
                        string alias = NewAlias();
                        var frag = new Frag { Order = input.Order };
                        var select = new List<string>();
                        using (Bind(p.Input.VariableName, alias, input.Cols))
                        {
                            foreach (var c in Flat(p.Projection)) select.Add(Column(frag, c.Key, c.Value));
                        }
                        select.AddRange(input.Order.Select(o => alias + "." + Q(o.Key)));
                        frag.Sql = "SELECT " + string.Join(", ", select) + " FROM " + input.Source + " AS " + alias + OrderBy(alias, input.Order);
                        return frag;
                    }
                case DbExpressionKind.Sort:
                    {
                        var s = (DbSortExpression)e;
                        var input = Rel(s.Input.Expression);
                        string alias = NewAlias();
                        using (Bind(s.Input.VariableName, alias, input.Cols))
                        {
                            return Sorted(input, alias, s.SortOrder, "");
                        }
                    }
                case DbExpressionKind.Skip:
                    {
                        var s = (DbSkipExpression)e;
                        var input = Rel(s.Input.Expression);
                        string alias = NewAlias();
                        using (Bind(s.Input.VariableName, alias, input.Cols))
                        {
                            return Sorted(input, alias, s.SortOrder, " LIMIT 18446744073709551615 OFFSET " + Scalar(s.Count));
                        }
                    }
                case DbExpressionKind.Limit:
                    {
                        var l = (DbLimitExpression)e;
                        var input = Rel(l.Argument);
                        return PassThrough(input, NewAlias(), "", " LIMIT " + Scalar(l.Limit), true);
                    }
                case DbExpressionKind.Distinct:
                    return PassThrough(Rel(((DbDistinctExpression)e).Argument), NewAlias(), "DISTINCT ", "", false);
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                    {
                        var j = (DbJoinExpression)e;
                        var inputs = new[] { j.Left, j.Right };
                        return Join(inputs, e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : " LEFT OUTER JOIN ", j.JoinCondition);
                    }
                case DbExpressionKind.CrossJoin:
                    return Join(((DbCrossJoinExpression)e).Inputs, " CROSS JOIN ", null);
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.UnionAll:
                    return SetOp((DbBinaryExpression)e, " UNION ALL ");
                case DbExpressionKind.Intersect:
                    return SetOp((DbBinaryExpression)e, " INTERSECT ");
                case DbExpressionKind.Except:
                    return SetOp((DbBinaryExpression)e, " EXCEPT ");
                case DbExpressionKind.NewInstance:
                    {
                        // A collection of rows written out (EF's single-row table): one SELECT per element.
                        var rows = new List<string>();
                        Frag frag = null;
                        foreach (var element in ((DbNewInstanceExpression)e).Arguments)
                        {
                            var f = new Frag();
                            var select = Flat(element).Select(c => Column(f, c.Key, c.Value)).ToList();
                            rows.Add("SELECT " + string.Join(", ", select));
                            frag = frag ?? f;
                        }
                        frag.Sql = string.Join(" UNION ALL ", rows);
                        return frag;
                    }
                default:
                    throw new NotSupportedException("EF6MySqlConnector: MariaDB has no SQL here for a " + e.ExpressionKind + " node");
            }
        }

        /// <summary>SELECT [DISTINCT] the input's columns (and its sort keys if kept) FROM input AS alias ...</summary>
        private Frag PassThrough(Frag input, string alias, string distinct, string tail, bool keepOrder)
        {
            var frag = new Frag { Cols = input.Cols, Order = keepOrder ? input.Order : new List<KeyValuePair<string, bool>>() };
            var select = input.Cols.Select(c => alias + "." + Q(c.Value)).Concat(frag.Order.Select(o => alias + "." + Q(o.Key)));
            string where = tail.StartsWith(" WHERE") ? tail : "";
            string limit = where.Length == 0 ? tail : "";
            frag.Sql = "SELECT " + distinct + string.Join(", ", select) + " FROM " + input.Source + " AS " + alias + where + OrderBy(alias, frag.Order) + limit;
            return frag;
        }

        private Frag Sorted(Frag input, string alias, IList<DbSortClause> keys, string limit)
        {
            var frag = new Frag { Cols = input.Cols };
            var select = input.Cols.Select(c => alias + "." + Q(c.Value)).ToList();
            foreach (var key in keys)
            {
                string name = "_k" + (++_key);
                select.Add(Scalar(key.Expression) + " AS " + Q(name));
                frag.Order.Add(new KeyValuePair<string, bool>(name, key.Ascending));
            }
            frag.Sql = "SELECT " + string.Join(", ", select) + " FROM " + input.Source + " AS " + alias
                + " ORDER BY " + string.Join(", ", frag.Order.Select(o => Q(o.Key) + (o.Value ? " ASC" : " DESC"))) + limit;
            return frag;
        }

        private Frag Join(IList<DbExpressionBinding> inputs, string joinKind, DbExpression condition)
        {
            var frag = new Frag();
            var select = new List<string>();
            var from = new List<string>();
            var scopes = new List<IDisposable>();
            foreach (var binding in inputs)
            {
                var input = Rel(binding.Expression);
                string alias = NewAlias();
                scopes.Add(Bind(binding.VariableName, alias, input.Cols));
                from.Add(input.Source + " AS " + alias);
                foreach (var c in input.Cols) select.Add(Column(frag, Path(binding.VariableName, c.Key), alias + "." + Q(c.Value)));
            }
            frag.Sql = "SELECT " + string.Join(", ", select) + " FROM " + string.Join(joinKind, from) + (condition == null ? "" : " ON " + Scalar(condition));
            scopes.ForEach(s => s.Dispose());
            return frag;
        }

        private Frag GroupBy(DbGroupByExpression g)
        {
            var input = Rel(g.Input.Expression);
            string alias = NewAlias();
            var frag = new Frag();
            var select = new List<string>();
            var keys = new List<string>();
            var row = (RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType;
            int i = 0;
            using (Bind(g.Input.VariableName, alias, input.Cols))
            using (Bind(g.Input.GroupVariableName, alias, input.Cols))
            {
                foreach (var key in g.Keys)
                {
                    string sql = Scalar(key);
                    keys.Add(sql);
                    select.Add(Column(frag, row.Properties[i++].Name, sql));
                }
                foreach (var aggregate in g.Aggregates)
                {
                    var fa = aggregate as DbFunctionAggregate;
                    if (fa == null) throw new NotSupportedException("EF6MySqlConnector: group aggregate");
                    string name = fa.Function.Name.ToUpperInvariant();
                    if (name == "BIGCOUNT") name = "COUNT";
                    if (name == "STDEV" || name == "VAR") throw new NotSupportedException("EF6MySqlConnector: " + name);
                    string arg = string.Join(", ", fa.Arguments.Select(Scalar));
                    select.Add(Column(frag, row.Properties[i++].Name, name + "(" + (fa.Distinct ? "DISTINCT " : "") + arg + ")"));
                }
            }
            frag.Sql = "SELECT " + string.Join(", ", select) + " FROM " + input.Source + " AS " + alias + (keys.Count > 0 ? " GROUP BY " + string.Join(", ", keys) : "");
            return frag;
        }

        private Frag SetOp(DbBinaryExpression e, string op)
        {
            var left = Rel(e.Left);
            var right = Rel(e.Right);
            string la = NewAlias(), ra = NewAlias();
            var frag = new Frag();
            var ls = new List<string>();
            var rs = new List<string>();
            foreach (var c in left.Cols)
            {
                ls.Add(Column(frag, c.Key, la + "." + Q(c.Value)));
                rs.Add(ra + "." + Q(right.Cols.First(r => r.Key == c.Key).Value));
            }
            frag.Sql = "SELECT " + string.Join(", ", ls) + " FROM " + left.Source + " AS " + la + op
                + "SELECT " + string.Join(", ", rs) + " FROM " + right.Source + " AS " + ra;
            return frag;
        }

        private string Column(Frag frag, string path, string sql)
        {
            string name = "C" + (frag.Cols.Count + 1);
            frag.Cols.Add(new KeyValuePair<string, string>(path, name));
            return sql + " AS " + Q(name);
        }

        private static string OrderBy(string alias, List<KeyValuePair<string, bool>> order)
        {
            return order.Count == 0 ? "" : " ORDER BY " + string.Join(", ", order.Select(o => alias + "." + Q(o.Key) + (o.Value ? " ASC" : " DESC")));
        }

        // ---- values: a structured value flattens to its columns by path; a scalar is the one column "" ----

        private List<KeyValuePair<string, string>> Flat(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.VariableReference:
                    {
                        Binding b;
                        string name = ((DbVariableReferenceExpression)e).VariableName;
                        if (!_scope.TryGetValue(name, out b)) throw new InvalidOperationException("EF6MySqlConnector: unbound variable " + name);
                        return b.Cols.Select(c => new KeyValuePair<string, string>(c.Key, b.Alias + "." + Q(c.Value))).ToList();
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
                case DbExpressionKind.Plus: return Arithmetic(e, " + ");
                case DbExpressionKind.Minus: return Arithmetic(e, " - ");
                case DbExpressionKind.Multiply: return Arithmetic(e, " * ");
                case DbExpressionKind.Divide:
                    return Arithmetic(e, IsInteger(e.ResultType) ? " DIV " : " / ");
                case DbExpressionKind.Modulo: return Arithmetic(e, " % ");
                case DbExpressionKind.UnaryMinus: return "(-" + Scalar(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.Case:
                    {
                        var c = (DbCaseExpression)e;
                        string sql = "CASE";
                        for (int i = 0; i < c.When.Count; i++) sql += " WHEN " + Scalar(c.When[i]) + " THEN " + Scalar(c.Then[i]);
                        return sql + " ELSE " + Scalar(c.Else) + " END";
                    }
                case DbExpressionKind.Cast:
                    return "CAST(" + Scalar(((DbCastExpression)e).Argument) + " AS " + CastType(e.ResultType) + ")";
                case DbExpressionKind.Like:
                    {
                        var l = (DbLikeExpression)e;
                        return "(" + Scalar(l.Argument) + " LIKE " + Scalar(l.Pattern) + (l.Escape.ExpressionKind == DbExpressionKind.Null ? "" : " ESCAPE " + Scalar(l.Escape)) + ")";
                    }
                case DbExpressionKind.In:
                    {
                        var i = (DbInExpression)e;
                        return i.List.Count == 0 ? "(1 = 0)" : "(" + Scalar(i.Item) + " IN (" + string.Join(", ", i.List.Select(Scalar)) + "))";
                    }
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + Rel(((DbIsEmptyExpression)e).Argument).Statement + "))";
                case DbExpressionKind.Element:
                    {
                        var input = Rel(((DbElementExpression)e).Argument);
                        string alias = NewAlias();
                        return "(SELECT " + alias + "." + Q(input.Cols[0].Value) + " FROM " + input.Source + " AS " + alias + " LIMIT 1)";
                    }
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
            }
            throw new NotSupportedException("EF6MySqlConnector: no SQL here for a " + e.ExpressionKind + " expression");
        }

        private string Binary(DbExpression e, string op)
        {
            var b = (DbBinaryExpression)e;
            return "(" + Scalar(b.Left) + op + Scalar(b.Right) + ")";
        }

        private string Arithmetic(DbExpression e, string op)
        {
            var a = ((DbArithmeticExpression)e).Arguments;
            return "(" + Scalar(a[0]) + op + Scalar(a[1]) + ")";
        }

        /// <summary>The EDM canonical functions the report module's queries produce, in MariaDB's names.</summary>
        private string Function(DbFunctionExpression f)
        {
            var args = f.Arguments.Select(Scalar).ToList();
            if (f.Function.NamespaceName != "Edm")
            {
                return Q(f.Function.StoreFunctionNameAttribute ?? f.Function.Name) + "(" + string.Join(", ", args) + ")";
            }
            switch (f.Function.Name)
            {
                case "TruncateTime": return "CAST(DATE(" + args[0] + ") AS DATETIME)";
                case "CurrentDateTime": return "NOW()";
                case "CurrentUtcDateTime": return "UTC_TIMESTAMP()";
                case "Year": case "Month": case "Day": case "Hour": case "Minute": case "Second":
                case "Abs": case "Floor": case "Round": case "Left": case "Right": case "Replace": case "Reverse": case "Concat":
                case "Substring": case "Trim": case "LTrim": case "RTrim":
                    return f.Function.Name.ToUpperInvariant() + "(" + string.Join(", ", args) + ")";
                case "Ceiling": return "CEILING(" + args[0] + ")";
                case "ToLower": return "LOWER(" + args[0] + ")";
                case "ToUpper": return "UPPER(" + args[0] + ")";
                case "Length": return "CHAR_LENGTH(" + args[0] + ")";
                case "IndexOf": return "LOCATE(" + args[0] + ", " + args[1] + ")";
                case "Contains": return "(LOCATE(" + args[1] + ", " + args[0] + ") > 0)";
                case "StartsWith": return "(LEFT(" + args[0] + ", CHAR_LENGTH(" + args[1] + ")) = " + args[1] + ")";
                case "EndsWith": return "(RIGHT(" + args[0] + ", CHAR_LENGTH(" + args[1] + ")) = " + args[1] + ")";
            }
            throw new NotSupportedException("EF6MySqlConnector: no SQL here for the function Edm." + f.Function.Name);
        }

        private static bool IsInteger(TypeUsage type)
        {
            var kind = ((PrimitiveType)type.EdmType).PrimitiveTypeKind;
            return kind == PrimitiveTypeKind.Byte || kind == PrimitiveTypeKind.Int16 || kind == PrimitiveTypeKind.Int32 || kind == PrimitiveTypeKind.Int64;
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
            using (Bind(tree.Target.VariableName, table, Columns(set)))
            {
                return sql + ";\nSELECT " + string.Join(", ", Flat(tree.Returning).Select(c => c.Value)) + " FROM " + table + " WHERE " + string.Join(" AND ", where);
            }
        }

        private string Update(DbUpdateCommandTree tree)
        {
            var set = ((DbScanExpression)tree.Target.Expression).Target;
            string table = Table(set);
            using (Bind(tree.Target.VariableName, table, Columns(set)))
            {
                var assignments = tree.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name) + " = " + Scalar(c.Value)).ToList();
                if (assignments.Count == 0)
                {
                    string key = Q(set.ElementType.KeyMembers[0].Name);
                    assignments.Add(key + " = " + key);
                }
                string where = Scalar(tree.Predicate);
                string sql = "UPDATE " + table + " SET " + string.Join(", ", assignments) + " WHERE " + where;
                if (tree.Returning == null) return sql;
                return sql + ";\nSELECT " + string.Join(", ", Flat(tree.Returning).Select(c => c.Value)) + " FROM " + table + " WHERE " + where + " AND ROW_COUNT() > 0";
            }
        }

        private string Delete(DbDeleteCommandTree tree)
        {
            var set = ((DbScanExpression)tree.Target.Expression).Target;
            string table = Table(set);
            using (Bind(tree.Target.VariableName, table, Columns(set)))
            {
                return "DELETE FROM " + table + " WHERE " + Scalar(tree.Predicate);
            }
        }

        private string Call(DbFunctionCommandTree tree)
        {
            var f = tree.EdmFunction;
            if (f.CommandTextAttribute != null) return f.CommandTextAttribute;
            string name = (f.Schema != null ? Q(f.Schema) + "." : "") + Q(f.StoreFunctionNameAttribute ?? f.Name);
            return "CALL " + name + "(" + string.Join(", ", f.Parameters.Select(p => "@" + p.Name)) + ")";
        }

        // ---- names ----

        private static List<KeyValuePair<string, string>> Columns(EntitySetBase set)
        {
            return set.ElementType.Members.Select(m => new KeyValuePair<string, string>(m.Name, m.Name)).ToList();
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

        private IDisposable Bind(string variable, string alias, List<KeyValuePair<string, string>> cols)
        {
            Binding previous;
            _scope.TryGetValue(variable, out previous);
            _scope[variable] = new Binding { Alias = alias, Cols = cols };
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
