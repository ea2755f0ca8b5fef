// Stand-in for System.Data.OracleClient: turns the Oracle-only parts of the project's SQL into
// their PostgreSQL + orafce form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.OracleClient
{
    /// <summary>
    /// Rewrites, each in the query block where it stands: (+) outer joins into LEFT JOINs, ROWNUM
    /// conditions into LIMIT (taken before any ORDER BY, as Oracle does), DECODE into CASE, bare
    /// SYSDATE into sysdate(), SEQ.NEXTVAL into nextval('SEQ'), :name into @name, and cuts the INTO
    /// list off RETURNING .. INTO (its parameter names are given back). Comments are dropped.
    /// </summary>
    internal static class OracleSql
    {
        private static readonly Regex MaisExterno = new Regex(@"\G\(\s*\+\s*\)");
        private static readonly string[] Operadores = { "<=", ">=", "<>", "!=", "||", "::", "=>" };

        public static string Traduzir(string sql, out List<string> destinos)
        {
            List<string> t = Decode(Consulta(Tokens(sql)));
            var r = new List<string>();
            destinos = new List<string>();
            int nivel = 0;
            for (int i = 0; i < t.Count; i++)
            {
                string s = t[i];
                nivel += s == "(" ? 1 : s == ")" ? -1 : 0;
                if (nivel == 0 && Eh(s, "INTO") && r.Any(x => Eh(x, "RETURNING")))
                {
                    destinos = t.Skip(i + 1).Where(Parametro).Select(x => x.Substring(1)).ToList();
                    break;
                }

                if (Parametro(s))
                    r.Add("@" + s.Substring(1));
                else if (Eh(s, "SYSDATE") && Seguinte(t, i) != "(")
                    r.Add("sysdate()");
                else if (Eh(s, "NEXTVAL") && r.Count >= 2 && r[r.Count - 1] == ".")
                {
                    r.RemoveAt(r.Count - 1);
                    r[r.Count - 1] = "nextval('" + r[r.Count - 1] + "')";
                }
                else
                    r.Add(s);
            }

            return string.Concat(r);
        }

        private static List<string> Tokens(string sql)
        {
            var t = new List<string>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                char d = i + 1 < n ? sql[i + 1] : '\0';
                int j = i + 1;
                if (char.IsWhiteSpace(c))
                {
                    while (j < n && char.IsWhiteSpace(sql[j]))
                        j++;
                }
                else if ((c == '-' && d == '-') || (c == '/' && d == '*'))
                {
                    j = c == '-' ? sql.IndexOf('\n', i) : sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    j = j < 0 ? n : c == '-' ? j : j + 2;
                    t.Add(" ");
                    i = j;
                    continue;
                }
                else if (c == '\'' || c == '"')
                {
                    // A doubled quote stays inside the literal.
                    while (j < n && !(sql[j] == c && (j + 1 == n || sql[j + 1] != c)))
                        j += sql[j] == c ? 2 : 1;
                    j = Math.Min(j + 1, n);
                }
                else if (char.IsLetter(c) || c == '_' || (c == ':' && (char.IsLetterOrDigit(d) || d == '_')))
                {
                    while (j < n && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_' || sql[j] == '$' || sql[j] == '#'))
                        j++;
                }
                else if (char.IsDigit(c))
                {
                    while (j < n && (char.IsDigit(sql[j]) || sql[j] == '.'))
                        j++;
                }
                else if (c == '(' && MaisExterno.IsMatch(sql, i))
                {
                    j = i + MaisExterno.Match(sql, i).Length;
                    t.Add("(+)");
                    i = j;
                    continue;
                }
                else if (Operadores.Contains(sql.Substring(i, Math.Min(2, n - i))))
                    j = i + 2;

                t.Add(sql.Substring(i, j - i));
                i = j;
            }

            return t;
        }

        /// <summary>
        /// A query: its subqueries first, then each block of a UNION.
        /// </summary>
        private static List<string> Consulta(List<string> t)
        {
            t = Subconsultas(t);
            var r = new List<string>();
            int inicio = 0, nivel = 0;
            for (int i = 0; i <= t.Count; i++)
            {
                if (i < t.Count)
                {
                    nivel += t[i] == "(" ? 1 : t[i] == ")" ? -1 : 0;
                    if (nivel != 0 || !(Eh(t[i], "UNION") || Eh(t[i], "INTERSECT") || Eh(t[i], "MINUS")))
                        continue;
                }

                r.AddRange(Bloco(t.GetRange(inicio, i - inicio)));
                if (i < t.Count)
                    r.Add(t[i]);
                inicio = i + 1;
            }

            return r;
        }

        private static List<string> Subconsultas(List<string> t)
        {
            var r = new List<string>();
            for (int i = 0; i < t.Count; i++)
            {
                r.Add(t[i]);
                if (t[i] != "(")
                    continue;

                int fim = Fecha(t, i);
                List<string> dentro = t.GetRange(i + 1, fim - i - 1);
                r.AddRange(Eh(Seguinte(t, i), "SELECT") ? Consulta(dentro) : Subconsultas(dentro));
                r.Add(")");
                i = fim;
            }

            return r;
        }

        /// <summary>
        /// One SELECT block with no UNION: the FROM items outer-joined with (+) move to LEFT JOINs
        /// after the other items (CROSS JOINed, so that every ON may name them), each with all its
        /// (+) conditions; a ROWNUM condition becomes a LIMIT, inside a subquery when the block
        /// is ordered.
        /// </summary>
        private static List<string> Bloco(List<string> t)
        {
            int de = Palavra(t, 0, "FROM");
            int onde = Palavra(t, 0, "WHERE");
            if (de < 0 || onde < de)
                return t;

            int fim = onde + 1;
            for (int nivel = 0; fim < t.Count; fim++)
            {
                nivel += t[fim] == "(" ? 1 : t[fim] == ")" ? -1 : 0;
                if (nivel == 0 && (Eh(t[fim], "GROUP") || Eh(t[fim], "HAVING") || Eh(t[fim], "ORDER")))
                    break;
            }

            List<List<string>> itens = Partes(t, de + 1, onde, ",");
            var externos = new Dictionary<int, List<List<string>>>();
            var condicoes = new List<List<string>>();
            List<string> limite = null;
            foreach (List<string> condicao in Partes(t, onde + 1, fim, "AND"))
            {
                List<string> s = condicao.Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
                int marca = condicao.IndexOf("(+)");
                if (marca >= 0)
                {
                    string dono = Qualificador(condicao, marca);
                    int item = itens.FindIndex(x => Eh(Nome(x), dono));
                    if (item < 0)
                        throw new NotSupportedException("Junção externa (+) com tabela fora do FROM: " + dono);
                    if (!externos.ContainsKey(item))
                        externos[item] = new List<List<string>>();
                    externos[item].Add(condicao.Where(x => x != "(+)").ToList());
                }
                else if (s.Count == 3 && Eh(s[0], "ROWNUM"))
                {
                    limite = new List<string> { " LIMIT " };
                    // Oracle accepts any comparison on ROWNUM, for example ROWNUM > 1 (which
                    // returns no rows) or ROWNUM = 2. This stub turns only three forms into a
                    // LIMIT: <= n, < with a number literal, and = 1. Any other form with ROWNUM
                    // first throws. A form with ROWNUM on the right, such as 5 >= ROWNUM, is left
                    // in the WHERE as written.
                    if (s[1] == "<=")
                        limite.Add(s[2]);
                    else if (s[1] == "<" && char.IsDigit(s[2][0]))
                        limite.Add((int.Parse(s[2], CultureInfo.InvariantCulture) - 1).ToString(CultureInfo.InvariantCulture));
                    else if (s[1] == "=" && s[2] == "1")
                        limite.Add("1");
                    else
                        throw new NotSupportedException("Condição ROWNUM não suportada: " + string.Concat(condicao));
                }
                else if (s.Count > 0)
                    condicoes.Add(condicao);
            }

            if (externos.Count == 0 && limite == null)
                return t;

            var r = t.GetRange(0, de + 1);
            if (externos.Count == 0)
                r.AddRange(t.GetRange(de + 1, onde - de - 1));
            else
            {
                var postos = new List<string>();
                foreach (int item in Enumerable.Range(0, itens.Count).Where(k => !externos.ContainsKey(k)))
                {
                    r.Add(postos.Count == 0 ? " " : " CROSS JOIN ");
                    r.AddRange(itens[item]);
                    postos.Add(Nome(itens[item]));
                }

                var pendentes = externos.Keys.OrderBy(k => k).ToList();
                while (pendentes.Count > 0)
                {
                    // An outer item whose conditions name another outer item comes after it.
                    int item = pendentes.First(k => externos[k].SelectMany(Qualificadores).All(q =>
                        Eh(q, Nome(itens[k])) || postos.Any(p => Eh(p, q)) || !pendentes.Any(p => Eh(Nome(itens[p]), q))));
                    r.Add(" LEFT JOIN ");
                    r.AddRange(itens[item]);
                    r.Add(" ON ");
                    r.AddRange(Juntar(externos[item]));
                    postos.Add(Nome(itens[item]));
                    pendentes.Remove(item);
                }

                r.Add(" ");
            }

            if (condicoes.Count > 0)
            {
                r.Add("WHERE ");
                r.AddRange(Juntar(condicoes));
                r.Add(" ");
            }

            List<string> cauda = t.GetRange(fim, t.Count - fim);
            int ordem = Palavra(cauda, 0, "ORDER");
            if (limite == null)
            {
                r.AddRange(cauda);
                return r;
            }

            if (ordem < 0)
            {
                r.AddRange(cauda);
                r.AddRange(limite);
                return r;
            }

            // Oracle numbers the rows before sorting them: take the rows, then sort. The outer
            // ORDER BY sees only the subquery's columns, so its names lose their qualifier.
            var envolto = new List<string> { "SELECT * FROM (" };
            envolto.AddRange(r);
            envolto.AddRange(cauda.GetRange(0, ordem));
            envolto.AddRange(limite);
            envolto.Add(") ROWNUM_ ");
            List<string> ordenacao = cauda.GetRange(ordem, cauda.Count - ordem);
            envolto.AddRange(ordenacao.Where((x, k) => x != "." && Seguinte(ordenacao, k) != "."));
            return envolto;
        }

        /// <summary>
        /// DECODE(e, s1, r1, ..., default) as CASE e WHEN s1 THEN r1 ... ELSE default END.
        /// </summary>
        private static List<string> Decode(List<string> t)
        {
            var r = new List<string>();
            for (int i = 0; i < t.Count; i++)
            {
                if (!Eh(t[i], "DECODE") || Seguinte(t, i) != "(")
                {
                    r.Add(t[i]);
                    continue;
                }

                int abre = t.IndexOf("(", i);
                int fecha = Fecha(t, abre);
                List<List<string>> argumentos = Partes(t, abre + 1, fecha, ",").Select(Decode).ToList();
                // Oracle's DECODE counts a NULL expression as matching a NULL search value. The
                // CASE e WHEN s form built here compares with =, so a NULL never matches and the
                // ELSE branch (or NULL) is returned instead.
                r.Add("CASE ");
                r.AddRange(argumentos[0]);
                for (int k = 1; k + 1 < argumentos.Count; k += 2)
                {
                    r.Add(" WHEN ");
                    r.AddRange(argumentos[k]);
                    r.Add(" THEN ");
                    r.AddRange(argumentos[k + 1]);
                }

                if (argumentos.Count % 2 == 0)
                {
                    r.Add(" ELSE ");
                    r.AddRange(argumentos[argumentos.Count - 1]);
                }

                r.Add(" END");
                i = fecha;
            }

            return r;
        }

        /// <summary>
        /// The tokens between inicio and fim split at the separator (a keyword or a comma) outside
        /// parentheses; the AND of a BETWEEN does not split. Each part without its outer blanks.
        /// </summary>
        private static List<List<string>> Partes(List<string> t, int inicio, int fim, string separador)
        {
            var partes = new List<List<string>> { new List<string>() };
            int nivel = 0;
            bool entre = false;
            for (int i = inicio; i < fim; i++)
            {
                nivel += t[i] == "(" ? 1 : t[i] == ")" ? -1 : 0;
                if (nivel == 0 && Eh(t[i], "BETWEEN"))
                    entre = true;
                else if (nivel == 0 && Eh(t[i], separador) && !(entre && Eh(t[i], "AND")))
                {
                    partes.Add(new List<string>());
                    continue;
                }
                else if (nivel == 0 && entre && Eh(t[i], "AND"))
                    entre = false;

                partes[partes.Count - 1].Add(t[i]);
            }

            return partes.Select(p => p.SkipWhile(string.IsNullOrWhiteSpace).Reverse().SkipWhile(string.IsNullOrWhiteSpace).Reverse().ToList()).ToList();
        }

        private static List<string> Juntar(List<List<string>> condicoes)
        {
            var r = new List<string>();
            foreach (List<string> condicao in condicoes)
            {
                if (r.Count > 0)
                    r.Add(" AND ");
                r.AddRange(condicao);
            }

            return r;
        }

        /// <summary>
        /// The table or alias before COLUMN(+).
        /// </summary>
        private static string Qualificador(List<string> t, int marca)
        {
            var antes = t.Take(marca).Where(x => !string.IsNullOrWhiteSpace(x)).Reverse().Take(3).ToList();
            // Oracle accepts a (+) column that has no table qualifier when the column name is
            // unambiguous. This stub needs the TABLE.COLUMN(+) form and throws
            // NotSupportedException otherwise.
            if (antes.Count < 3 || antes[1] != ".")
                throw new NotSupportedException("Junção externa (+) sem tabela: " + string.Concat(t));
            return antes[2];
        }

        private static IEnumerable<string> Qualificadores(List<string> t)
        {
            return t.Where((x, i) => Seguinte(t, i) == "." && (char.IsLetter(x[0]) || x[0] == '_'));
        }

        /// <summary>
        /// The name a FROM item is known by: its alias, or the table's name.
        /// </summary>
        private static string Nome(List<string> item)
        {
            return item.LastOrDefault(x => !string.IsNullOrWhiteSpace(x));
        }

        private static int Palavra(List<string> t, int inicio, string palavra)
        {
            for (int i = inicio, nivel = 0; i < t.Count; i++)
            {
                nivel += t[i] == "(" ? 1 : t[i] == ")" ? -1 : 0;
                if (nivel == 0 && Eh(t[i], palavra))
                    return i;
            }

            return -1;
        }

        private static int Fecha(List<string> t, int abre)
        {
            for (int i = abre, nivel = 0; i < t.Count; i++)
            {
                nivel += t[i] == "(" ? 1 : t[i] == ")" ? -1 : 0;
                if (nivel == 0)
                    return i;
            }

            throw new InvalidOperationException("Parêntese sem fechamento no SQL.");
        }

        private static string Seguinte(List<string> t, int i)
        {
            return t.Skip(i + 1).FirstOrDefault(x => !string.IsNullOrWhiteSpace(x));
        }

        private static bool Parametro(string token)
        {
            return token.Length > 1 && token[0] == ':' && token[1] != ':';
        }

        private static bool Eh(string token, string palavra)
        {
            return string.Equals(token, palavra, StringComparison.OrdinalIgnoreCase);
        }
    }
}
