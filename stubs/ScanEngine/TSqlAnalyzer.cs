// Stand-in for the native scan engine: finds SQL statements in source text and classifies them by their text (no optimizer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace QTScanLib
{
    internal enum TTokenKind { Word, Identifier, Text, Number, Symbol }

    internal class TToken
    {
        public TTokenKind Kind;
        public string Text;
        public string Upper;
        public int Start;
        public int End;
        public bool Unterminated;
        public bool Is(string aUpper) { return Upper == aUpper; }
    }

    /// <summary>
    /// One statement found in a source: its text, position (1-based, -1 = none) and tokens.
    /// </summary>
    internal class TFoundStatement
    {
        public string Text;
        public int Line = -1;
        public int Column = -1;
        public List<TToken> Tokens;
    }

    /// <summary>
    /// What the analysis of one statement found.
    /// </summary>
    internal class TSqlAnalysis
    {
        public string Kind = "";                 // SELECT, INSERT, UPDATE, DELETE, MERGE
        public string Classification = "SIMPLE"; // SIMPLE, COMPLEX, PROBLEMATIC, INVALID
        public string RuleTitle = "";
        public string RuleDesc = "";
        public List<string> Tables = new List<string>();
        public List<string> Features = new List<string>();
        public bool HasJoin;
        public bool HasWhere;
    }

    internal static class TSqlAnalyzer
    {
        private static readonly HashSet<string> CStartWords = new HashSet<string> { "SELECT", "INSERT", "UPDATE", "DELETE", "MERGE", "WITH" };
        private static readonly HashSet<string> CStartAfter = new HashSet<string> { ";", "(", "/", "BEGIN", "THEN", "ELSE", "LOOP", "IS", "AS", "FOR" };
        private static readonly HashSet<string> CNoStartAtLineAfter = new HashSet<string> { "OR", "BEFORE", "AFTER", "OF", ",", "INSTEAD" };
        private static readonly HashSet<string> CKeywords = new HashSet<string> {
            "SELECT", "INSERT", "UPDATE", "DELETE", "MERGE", "WITH", "FROM", "WHERE", "GROUP", "ORDER", "HAVING", "BY",
            "CONNECT", "START", "UNION", "INTERSECT", "MINUS", "EXCEPT", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "OUTER",
            "CROSS", "NATURAL", "ON", "USING", "SET", "VALUES", "INTO", "AND", "OR", "NOT", "IN", "AS", "WHEN", "THEN",
            "ELSE", "END", "CASE", "IS", "NULL", "LIKE", "BETWEEN", "EXISTS", "DISTINCT", "ALL", "FOR", "RETURNING", "FETCH", "OFFSET", "MODEL", "PIVOT" };
        private static readonly HashSet<string> CClauseEnd = new HashSet<string> {
            "WHERE", "GROUP", "ORDER", "HAVING", "CONNECT", "START", "UNION", "INTERSECT", "MINUS", "EXCEPT", "ON", "USING",
            "SET", "VALUES", "SELECT", "RETURNING", "FOR", "WHEN", "FETCH", "OFFSET", "MODEL", "PIVOT" };
        private static readonly HashSet<string> CBadLast = new HashSet<string> {
            ",", "AND", "OR", "WHERE", "FROM", "SET", "=", "(", "SELECT", "BY", "ON", "JOIN", "VALUES", "INTO", "||", "NOT",
            "IN", "LIKE", "USING", "UNION", "INTERSECT", "MINUS", "EXCEPT", "HAVING", "<", ">", "<=", ">=", "<>", "!=", "+", "-", "/" };
        private static readonly HashSet<string> CSetOperators = new HashSet<string> { "UNION", "INTERSECT", "MINUS", "EXCEPT" };

        #region Tokens and statements

        public static List<TToken> Tokenize(string aText)
        {
            List<TToken> vTokens = new List<TToken>();
            int i = 0, n = aText.Length;
            while (i < n)
            {
                char c = aText[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && aText[i + 1] == '-')
                {
                    while (i < n && aText[i] != '\n') i++;
                    continue;
                }
                if (c == '/' && i + 1 < n && aText[i + 1] == '*')
                {
                    int vClose = aText.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = vClose < 0 ? n : vClose + 2;
                    continue;
                }
                TToken t = new TToken() { Start = i };
                if (c == '\'' || ((c == 'q' || c == 'Q') && i + 2 < n && aText[i + 1] == '\''))
                {
                    t.Kind = TTokenKind.Text;
                    if (c == '\'')
                    {
                        i++;
                        while (true)
                        {
                            if (i >= n) { t.Unterminated = true; break; }
                            if (aText[i] == '\'')
                            {
                                if (i + 1 < n && aText[i + 1] == '\'') { i += 2; continue; }
                                i++;
                                break;
                            }
                            i++;
                        }
                    }
                    else
                    {
                        char vOpen = aText[i + 2];
                        char vClose = vOpen == '[' ? ']' : vOpen == '(' ? ')' : vOpen == '{' ? '}' : vOpen == '<' ? '>' : vOpen;
                        int vEnd = aText.IndexOf(vClose.ToString() + "'", i + 3, StringComparison.Ordinal);
                        if (vEnd < 0) { t.Unterminated = true; i = n; }
                        else i = vEnd + 2;
                    }
                }
                else if (c == '"')
                {
                    t.Kind = TTokenKind.Identifier;
                    int vEnd = aText.IndexOf('"', i + 1);
                    if (vEnd < 0) { t.Unterminated = true; i = n; }
                    else i = vEnd + 1;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    t.Kind = TTokenKind.Word;
                    while (i < n && (char.IsLetterOrDigit(aText[i]) || aText[i] == '_' || aText[i] == '$' || aText[i] == '#')) i++;
                }
                else if (char.IsDigit(c))
                {
                    t.Kind = TTokenKind.Number;
                    while (i < n && (char.IsDigit(aText[i]) || aText[i] == '.')) i++;
                }
                else
                {
                    t.Kind = TTokenKind.Symbol;
                    string vTwo = i + 1 < n ? aText.Substring(i, 2) : "";
                    i += (vTwo == "<=" || vTwo == ">=" || vTwo == "<>" || vTwo == "!=" || vTwo == "||" || vTwo == ":=" || vTwo == "=>") ? 2 : 1;
                }
                t.End = i;
                t.Text = aText.Substring(t.Start, t.End - t.Start);
                t.Upper = t.Kind == TTokenKind.Word ? t.Text.ToUpperInvariant() : t.Text;
                vTokens.Add(t);
            }
            return vTokens;
        }

        private static int[] LineStarts(string aText)
        {
            List<int> vStarts = new List<int> { 0 };
            for (int i = 0; i < aText.Length; i++)
                if (aText[i] == '\n') vStarts.Add(i + 1);
            return vStarts.ToArray();
        }

        private static int LineOf(int[] aStarts, int aOffset)
        {
            int vIndex = Array.BinarySearch(aStarts, aOffset);
            return vIndex >= 0 ? vIndex : ~vIndex - 1;
        }

        private static bool IsStatementStart(List<TToken> aTokens, int aIndex, int[] aStarts)
        {
            if (aIndex == 0)
                return true;
            TToken vPrev = aTokens[aIndex - 1];
            if (CStartAfter.Contains(vPrev.Upper))
                return true;
            // The first word of a line starts a statement, except inside trigger headers (AFTER INSERT OR UPDATE ...).
            return LineOf(aStarts, vPrev.Start) < LineOf(aStarts, aTokens[aIndex].Start) && !CNoStartAtLineAfter.Contains(vPrev.Upper);
        }

        private static bool IsSlashLine(List<TToken> aTokens, int aIndex, int[] aStarts)
        {
            if (aTokens[aIndex].Text != "/")
                return false;
            int vLine = LineOf(aStarts, aTokens[aIndex].Start);
            bool vPrevOther = aIndex > 0 && LineOf(aStarts, aTokens[aIndex - 1].Start) == vLine;
            bool vNextOther = aIndex + 1 < aTokens.Count && LineOf(aStarts, aTokens[aIndex + 1].Start) == vLine;
            return !vPrevOther && !vNextOther;
        }

        /// <summary>
        /// Every SELECT, INSERT, UPDATE, DELETE, MERGE or WITH statement of a SQL*Plus script or
        /// PL/SQL source. A statement ends at ';', at a line holding only '/', at the ')' closing
        /// the parenthesis it was opened in, or at the end of the text.
        /// </summary>
        public static List<TFoundStatement> FindStatements(string aText)
        {
            List<TFoundStatement> vFound = new List<TFoundStatement>();
            List<TToken> vTokens = Tokenize(aText);
            int[] vStarts = LineStarts(aText);
            int i = 0;
            while (i < vTokens.Count)
            {
                TToken t = vTokens[i];
                if (t.Kind != TTokenKind.Word || !CStartWords.Contains(t.Upper) || !IsStatementStart(vTokens, i, vStarts))
                {
                    i++;
                    continue;
                }
                bool vInParen = i > 0 && vTokens[i - 1].Text == "(";
                int vDepth = 0, j = i;
                while (j < vTokens.Count)
                {
                    TToken u = vTokens[j];
                    if (u.Text == ";" || IsSlashLine(vTokens, j, vStarts)) break;
                    if (u.Text == "(") vDepth++;
                    if (u.Text == ")")
                    {
                        if (vDepth == 0 && vInParen) break;
                        vDepth--;
                    }
                    j++;
                }
                int vLine = LineOf(vStarts, t.Start);
                vFound.Add(new TFoundStatement()
                {
                    Text = aText.Substring(t.Start, vTokens[j - 1].End - t.Start),
                    Line = vLine + 1,
                    Column = t.Start - vStarts[vLine] + 1,
                    Tokens = vTokens.GetRange(i, j - i)
                });
                i = j;
            }
            return vFound;
        }

        /// <summary>
        /// COBOL source: only the text between EXEC SQL and END-EXEC is read (the rest is blanked
        /// so lines and columns stay those of the file); END-EXEC ends a statement.
        /// </summary>
        public static string MaskCobol(string aText)
        {
            StringBuilder vMasked = new StringBuilder(Blank(aText));
            foreach (Match m in Regex.Matches(aText, @"EXEC\s+SQL\b(.*?)END-EXEC", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                Group g = m.Groups[1];
                for (int k = 0; k < g.Length; k++)
                    vMasked[g.Index + k] = aText[g.Index + k];
                vMasked[g.Index + g.Length] = ';';
            }
            return vMasked.ToString();
        }

        private static string Blank(string aText)
        {
            char[] vChars = aText.ToCharArray();
            for (int k = 0; k < vChars.Length; k++)
                if (vChars[k] != '\n' && vChars[k] != '\r') vChars[k] = ' ';
            return new string(vChars);
        }

        /// <summary>
        /// A binary file: runs of at least 4 printable characters are kept, each ending a
        /// statement; everything else becomes ';'.
        /// </summary>
        public static string PrintableStrings(byte[] aBytes)
        {
            StringBuilder vText = new StringBuilder(aBytes.Length);
            int vRunStart = 0;
            for (int k = 0; k <= aBytes.Length; k++)
            {
                bool vPrintable = k < aBytes.Length && ((aBytes[k] >= 32 && aBytes[k] < 127) || aBytes[k] == 9 || aBytes[k] == 10 || aBytes[k] == 13);
                if (vPrintable)
                {
                    vText.Append((char)aBytes[k]);
                    continue;
                }
                if (vText.Length - vRunStart < 4)
                    vText.Length = vRunStart;
                if (k < aBytes.Length)
                    vText.Append(';');
                vRunStart = vText.Length;
            }
            return vText.ToString();
        }

        /// <summary>
        /// Whitespace collapsed and keywords upper-cased, to tell identical statements apart.
        /// </summary>
        public static string Normalize(TFoundStatement aStatement)
        {
            StringBuilder vText = new StringBuilder();
            foreach (TToken t in aStatement.Tokens)
                vText.Append(t.Upper).Append(' ');
            return vText.ToString();
        }

        #endregion

        #region Analysis

        public static TSqlAnalysis Analyze(List<TToken> aTokens)
        {
            TSqlAnalysis a = new TSqlAnalysis();
            string vError = ParseError(aTokens);
            int vMain = MainStart(aTokens);
            a.Kind = vMain < aTokens.Count ? aTokens[vMain].Upper : (aTokens.Count > 0 ? aTokens[0].Upper : "");
            CollectTables(aTokens, a);
            if (vError != null)
            {
                a.Classification = "INVALID";
                a.RuleTitle = "Statement does not parse";
                a.RuleDesc = vError;
                return a;
            }

            int vDepth = 0;
            for (int k = 0; k < aTokens.Count; k++)
            {
                TToken t = aTokens[k];
                if (t.Text == "(") vDepth++;
                if (t.Text == ")") vDepth--;
                if (t.Is("SELECT") && vDepth > 0 && !a.Features.Contains("subquery")) a.Features.Add("subquery");
                if (CSetOperators.Contains(t.Upper) && !a.Features.Contains("set operator")) a.Features.Add("set operator");
                if (t.Is("WHERE") && vDepth == 0) a.HasWhere = true;
            }
            if (aTokens[0].Is("WITH")) a.Features.Add("WITH clause");
            if (a.Kind == "MERGE") a.HasJoin = true;
            if (a.HasJoin) a.Features.Insert(0, "join");

            // Rules, first match wins.
            int vTopTables = CountTopLevelTables(aTokens, vMain);
            bool vDual = a.Tables.Count == 1 && a.Tables[0].ToUpperInvariant().EndsWith("DUAL");
            if (a.HasJoin && !a.HasWhere && vTopTables > 1 && !HasAnsiJoin(aTokens))
            {
                a.Classification = "PROBLEMATIC";
                a.RuleTitle = "Cartesian product";
                a.RuleDesc = "The FROM clause lists several tables and no WHERE clause joins them, so every row of one table is combined with every row of the others.";
            }
            else if ((a.Kind == "SELECT" || a.Kind == "UPDATE" || a.Kind == "DELETE") && !a.HasWhere && !a.HasJoin
                     && vTopTables == 1 && !vDual)
            {
                a.Classification = "PROBLEMATIC";
                a.RuleTitle = "Table read without WHERE clause";
                a.RuleDesc = a.Kind == "SELECT"
                    ? "The statement reads every row of " + a.Tables[0] + ": it has no WHERE clause and no join."
                    : "The " + a.Kind + " works on every row of " + a.Tables[0] + ": it has no WHERE clause.";
            }
            else if (HasSelectStar(aTokens))
            {
                a.Classification = "PROBLEMATIC";
                a.RuleTitle = "SELECT * used";
                a.RuleDesc = "The statement selects every column (SELECT *): it reads and returns columns it may not need and changes its result when the table changes.";
            }
            else if (a.Features.Count > 0)
            {
                a.Classification = "COMPLEX";
            }
            return a;
        }

        /// <summary>
        /// Index of the main statement keyword (after a WITH clause's subqueries).
        /// </summary>
        private static int MainStart(List<TToken> aTokens)
        {
            if (aTokens.Count == 0 || !aTokens[0].Is("WITH"))
                return 0;
            int vDepth = 0;
            for (int k = 1; k < aTokens.Count; k++)
            {
                if (aTokens[k].Text == "(") vDepth++;
                if (aTokens[k].Text == ")") vDepth--;
                if (vDepth == 0 && k > 0 && aTokens[k - 1].Text == ")" && CStartWords.Contains(aTokens[k].Upper) && !aTokens[k].Is("WITH"))
                    return k;
            }
            return aTokens.Count;
        }

        private static bool IsName(TToken t)
        {
            return t.Kind == TTokenKind.Identifier || (t.Kind == TTokenKind.Word && !CKeywords.Contains(t.Upper));
        }

        /// <summary>
        /// The reason the statement does not parse, or null.
        /// </summary>
        private static string ParseError(List<TToken> t)
        {
            if (t.Count == 0)
                return "The statement is empty.";
            int vDepth = 0;
            foreach (TToken u in t)
            {
                if (u.Unterminated)
                    return u.Kind == TTokenKind.Identifier ? "Unterminated quoted identifier." : "Unterminated quoted string.";
                if (u.Text == "(") vDepth++;
                if (u.Text == ")" && --vDepth < 0)
                    return "Unbalanced parentheses: ')' without '('.";
            }
            if (vDepth != 0)
                return "Unbalanced parentheses: " + vDepth + " '(' not closed.";
            if (CBadLast.Contains(t[t.Count - 1].Upper) || t.Count == 1)
                return "The statement ends unexpectedly after '" + t[t.Count - 1].Text + "'.";
            for (int k = 0; k + 1 < t.Count; k++)
            {
                if (t[k].Text == "," && (t[k + 1].Text == "," || t[k + 1].Text == ")" || t[k + 1].Is("FROM") || t[k + 1].Is("WHERE")))
                    return "Unexpected ',' before '" + t[k + 1].Text + "'.";
                if (t[k].Is("FROM") && (CClauseEnd.Contains(t[k + 1].Upper) || t[k + 1].Text == ")" || t[k + 1].Text == ","))
                    return "FROM is not followed by a table.";
                if (t[k].Is("WHERE") && (CClauseEnd.Contains(t[k + 1].Upper) || t[k + 1].Text == ")"))
                    return "WHERE is not followed by a condition.";
                if (t[k].Is("SET") && (CClauseEnd.Contains(t[k + 1].Upper) || t[k + 1].Text == ")" || t[k + 1].Text == ","))
                    return "SET is not followed by a column.";
            }
            int vMain = MainStart(t);
            if (vMain >= t.Count)
                return "The WITH clause is not followed by a query.";
            if (vMain > 0 && !Contains(t, 0, vMain, "AS"))
                return "The WITH clause has no AS (subquery).";

            // Every SELECT needs a select list and a FROM at its own level.
            for (int k = 0; k < t.Count; k++)
            {
                if (!t[k].Is("SELECT")) continue;
                if (k + 1 >= t.Count || t[k + 1].Is("FROM"))
                    return "SELECT has no select list.";
                int d = 0;
                bool vFrom = false;
                for (int m = k + 1; m < t.Count && d >= 0; m++)
                {
                    if (t[m].Text == "(") d++;
                    else if (t[m].Text == ")") d--;
                    else if (d == 0 && t[m].Is("FROM")) { vFrom = true; break; }
                    else if (d == 0 && (CSetOperators.Contains(t[m].Upper) || t[m].Is("SELECT"))) break;
                }
                if (!vFrom)
                    return "SELECT without FROM.";
            }

            TToken vFirst = t[vMain];
            int n = vMain + 1;
            switch (vFirst.Upper)
            {
                case "INSERT":
                    if (n >= t.Count || !(t[n].Is("INTO") || t[n].Is("ALL") || t[n].Is("FIRST")))
                        return "INSERT is not followed by INTO.";
                    if (t[n].Is("INTO") && (n + 1 >= t.Count || !IsName(t[n + 1])))
                        return "INSERT INTO is not followed by a table.";
                    if (!Contains(t, n, t.Count, "VALUES") && !Contains(t, n, t.Count, "SELECT"))
                        return "INSERT has neither VALUES nor a query.";
                    break;
                case "UPDATE":
                    if (n >= t.Count || !IsName(t[n]))
                        return "UPDATE is not followed by a table.";
                    if (!ContainsAtDepth0(t, n, "SET"))
                        return "UPDATE without SET.";
                    break;
                case "DELETE":
                    if (n < t.Count && t[n].Is("FROM")) n++;
                    if (n >= t.Count || !(IsName(t[n]) || t[n].Text == "("))
                        return "DELETE FROM is not followed by a table.";
                    break;
                case "MERGE":
                    foreach (string vWord in new[] { "INTO", "USING", "ON", "WHEN" })
                        if (!ContainsAtDepth0(t, n, vWord))
                            return "MERGE without " + vWord + ".";
                    break;
            }
            return null;
        }

        private static bool Contains(List<TToken> t, int aFrom, int aTo, string aUpper)
        {
            for (int k = aFrom; k < aTo; k++)
                if (t[k].Is(aUpper)) return true;
            return false;
        }

        private static bool ContainsAtDepth0(List<TToken> t, int aFrom, string aUpper)
        {
            int d = 0;
            for (int k = aFrom; k < t.Count; k++)
            {
                if (t[k].Text == "(") d++;
                if (t[k].Text == ")") d--;
                if (d == 0 && t[k].Is(aUpper)) return true;
            }
            return false;
        }

        private static bool HasAnsiJoin(List<TToken> t)
        {
            return Contains(t, 0, t.Count, "JOIN");
        }

        private static bool HasSelectStar(List<TToken> t)
        {
            for (int k = 0; k + 1 < t.Count; k++)
                if (t[k].Is("SELECT") && (t[k + 1].Text == "*" || (t[k + 1].Is("DISTINCT") && k + 2 < t.Count && t[k + 2].Text == "*")))
                    return true;
            return false;
        }

        /// <summary>
        /// Tables named after FROM (and its commas), JOIN, INTO, UPDATE, DELETE and USING; a
        /// comma-separated FROM list or a JOIN counts as a join.
        /// </summary>
        private static void CollectTables(List<TToken> t, TSqlAnalysis a)
        {
            HashSet<int> vFromLevels = new HashSet<int>();
            bool vExpect = false;
            int d = 0;
            for (int k = 0; k < t.Count; k++)
            {
                TToken u = t[k];
                if (u.Text == "(") { d++; vExpect = false; continue; }
                if (u.Text == ")") { vFromLevels.Remove(d); d--; continue; }
                if (u.Is("FROM")) { vFromLevels.Add(d); vExpect = true; continue; }
                if (u.Is("JOIN")) { a.HasJoin = true; vExpect = true; continue; }
                bool vIntoTable = u.Is("INTO") && k > 0 && (t[k - 1].Is("INSERT") || t[k - 1].Is("MERGE") || t[k - 1].Is("ALL") || t[k - 1].Is("FIRST"));
                if (vIntoTable || u.Is("USING") || (u.Is("UPDATE") && (k == 0 || !t[k - 1].Is("FOR"))) || (u.Is("DELETE") && k + 1 < t.Count && !t[k + 1].Is("FROM")))
                {
                    vExpect = true;
                    continue;
                }
                if (u.Text == "," && vFromLevels.Contains(d)) { a.HasJoin = true; vExpect = true; continue; }
                if (CClauseEnd.Contains(u.Upper)) vFromLevels.Remove(d);
                if (vExpect && IsName(u))
                {
                    string vName = u.Text;
                    if (k + 2 < t.Count && t[k + 1].Text == "." && IsName(t[k + 2]))
                    {
                        vName += "." + t[k + 2].Text;
                        k += 2;
                    }
                    if (!a.Tables.Exists(x => string.Equals(x, vName, StringComparison.OrdinalIgnoreCase)))
                        a.Tables.Add(vName);
                }
                vExpect = false;
            }
        }

        private static int CountTopLevelTables(List<TToken> t, int aMain)
        {
            int d = 0, vCount = 0;
            bool vInFrom = false, vExpect = false;
            for (int k = aMain; k < t.Count; k++)
            {
                TToken u = t[k];
                if (u.Text == "(") { d++; vExpect = false; continue; }
                if (u.Text == ")") { d--; continue; }
                if (d != 0) continue;
                if (u.Is("FROM") || u.Is("JOIN")) { vInFrom = true; vExpect = true; continue; }
                if (k == aMain && (u.Is("UPDATE") || u.Is("DELETE"))) { vExpect = true; continue; }
                if (u.Text == "," && vInFrom) { vExpect = true; continue; }
                if (CClauseEnd.Contains(u.Upper)) vInFrom = false;
                if (vExpect && IsName(u)) vCount++;
                vExpect = false;
            }
            return vCount;
        }

        #endregion

        #region Plan and information pages

        private static string Qualified(string aTable, string aSchema)
        {
            if (aTable.Contains(".") || string.IsNullOrEmpty(aSchema) || aTable.Equals("DUAL", StringComparison.OrdinalIgnoreCase))
                return aTable.ToUpperInvariant();
            return (aSchema + "." + aTable).ToUpperInvariant();
        }

        /// <summary>
        /// Plan rows (depth, operation, options, object) derived from the statement's tables.
        /// </summary>
        private static List<string[]> PlanRows(TSqlAnalysis a, string aSchema)
        {
            List<string[]> vRows = new List<string[]>();
            vRows.Add(new[] { "0", a.Kind + " STATEMENT", "", "" });
            List<string> vTables = new List<string>(a.Tables);
            int vDepth = 1;
            if ((a.Kind == "UPDATE" || a.Kind == "DELETE" || a.Kind == "INSERT" || a.Kind == "MERGE") && vTables.Count > 0)
            {
                vRows.Add(new[] { "1", a.Kind == "INSERT" ? "LOAD TABLE CONVENTIONAL" : a.Kind, "", Qualified(vTables[0], aSchema) });
                if (a.Kind == "INSERT" || a.Kind == "MERGE")
                    vTables.RemoveAt(0);
                vDepth = 2;
            }
            if (vTables.Count > 1)
            {
                vRows.Add(new[] { vDepth.ToString(), "HASH JOIN", "", "" });
                vDepth++;
            }
            foreach (string vTable in vTables)
            {
                if (vTable.Equals("DUAL", StringComparison.OrdinalIgnoreCase))
                    vRows.Add(new[] { vDepth.ToString(), "FAST DUAL", "", "" });
                else
                    vRows.Add(new[] { vDepth.ToString(), "TABLE ACCESS", "FULL", Qualified(vTable, aSchema) });
            }
            return vRows;
        }

        /// <summary>
        /// The plan XML (Plan/Step, nested by depth); empty for an invalid statement.
        /// </summary>
        public static string PlanXml(TSqlAnalysis a, string aSchema)
        {
            if (a.Classification == "INVALID")
                return "";
            StringBuilder vXml = new StringBuilder();
            XmlWriterSettings vSettings = new XmlWriterSettings() { OmitXmlDeclaration = true, Indent = true };
            using (XmlWriter w = XmlWriter.Create(vXml, vSettings))
            {
                w.WriteStartElement("Plan");
                int vOpen = 0, vID = 0;
                foreach (string[] vRow in PlanRows(a, aSchema))
                {
                    int vDepth = int.Parse(vRow[0]);
                    while (vOpen > vDepth) { w.WriteEndElement(); vOpen--; }
                    w.WriteStartElement("Step");
                    w.WriteAttributeString("ID", (vID++).ToString(CultureInfo.InvariantCulture));
                    w.WriteAttributeString("Operation", vRow[1]);
                    w.WriteAttributeString("Options", vRow[2]);
                    w.WriteAttributeString("Object", vRow[3]);
                    w.WriteAttributeString("Cost", "");
                    w.WriteAttributeString("Cardinality", "");
                    vOpen = vDepth + 1;
                }
                while (vOpen-- > 0) w.WriteEndElement();
                w.WriteEndElement();
            }
            return vXml.ToString();
        }

        /// <summary>
        /// The same plan as plain text in the layout of a DBMS_XPLAN table.
        /// </summary>
        public static string PlanText(TSqlAnalysis a, string aSchema)
        {
            if (a.Classification == "INVALID")
                return "Plan not available: the statement does not parse (" + a.RuleDesc + ")";
            List<string[]> vRows = PlanRows(a, aSchema);
            List<string> vOps = new List<string>();
            int vOpWidth = "Operation".Length, vNameWidth = "Name".Length;
            foreach (string[] r in vRows)
            {
                string vOp = new string(' ', int.Parse(r[0])) + r[1] + (r[2] != "" ? " " + r[2] : "");
                vOps.Add(vOp);
                vOpWidth = Math.Max(vOpWidth, vOp.Length);
                vNameWidth = Math.Max(vNameWidth, r[3].Length);
            }
            string vLine = new string('-', vOpWidth + vNameWidth + 14);
            StringBuilder s = new StringBuilder();
            s.AppendLine("Plan derived from the statement's tables (no optimizer: no cost or cardinality)");
            s.AppendLine(vLine);
            s.AppendLine("| Id  | " + "Operation".PadRight(vOpWidth) + " | " + "Name".PadRight(vNameWidth) + " |");
            s.AppendLine(vLine);
            for (int k = 0; k < vRows.Count; k++)
                s.AppendLine("| " + k.ToString(CultureInfo.InvariantCulture).PadLeft(3) + " | " + vOps[k].PadRight(vOpWidth) + " | " + vRows[k][3].PadRight(vNameWidth) + " |");
            s.Append(vLine);
            return s.ToString();
        }

        private static string H(string aText)
        {
            return WebUtility.HtmlEncode(aText ?? "");
        }

        private static string Row(string aName, string aValue)
        {
            return "<tr><th align=\"left\">" + H(aName) + "</th><td>" + H(aValue) + "</td></tr>";
        }

        /// <summary>
        /// The information pages (title, html) of one SQL.
        /// </summary>
        public static List<KeyValuePair<string, string>> InfoPages(TSqlAnalysis a, int aLine, int aColumn, string aSchema, string aSource)
        {
            StringBuilder g = new StringBuilder("<html><body><h3>SQL information</h3><table>");
            g.Append(Row("Classification", a.Classification));
            if (a.RuleTitle != "") g.Append(Row("Rule", a.RuleTitle));
            if (a.RuleDesc != "") g.Append(Row("Description", a.RuleDesc));
            g.Append(Row("Statement type", a.Kind));
            g.Append(Row("Features", a.Features.Count == 0 ? "none" : string.Join(", ", a.Features.ToArray())));
            g.Append(Row("Position", aLine < 0 ? "not available" : "line " + aLine + ", column " + aColumn));
            g.Append(Row("Source", aSource));
            g.Append(Row("Parsing schema", aSchema));
            g.Append("</table></body></html>");

            StringBuilder t = new StringBuilder("<html><body><h3>Tables</h3>");
            if (a.Tables.Count == 0)
                t.Append("<p>No table found.</p>");
            else
            {
                t.Append("<ul>");
                foreach (string vTable in a.Tables)
                    t.Append("<li>").Append(H(Qualified(vTable, aSchema))).Append("</li>");
                t.Append("</ul>");
            }
            t.Append("</body></html>");
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("General", g.ToString()),
                new KeyValuePair<string, string>("Tables", t.ToString())
            };
        }

        #endregion
    }
}
