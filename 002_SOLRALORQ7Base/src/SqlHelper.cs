/*
 * Expands SQL templates that mix plain text with the markers {$if expr}, {$else}, {$endif} and
 * {$value name}, where "$" is the default escape sequence. ResolveConditionals first splits the
 * text into a flat list of fragments. It uses a stack to link each else and endif to its opening
 * if, and it rejects unbalanced markers. A second pass emits the text fragments and skips any
 * branch whose condition EvalBoolExpression judges false. ResolveParamValues then replaces the
 * value markers in the emitted text with literals taken from the parameter dictionary.
 */
namespace SOLRALOR.Q7.Base
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;

    public static class SqlHelper
    {
        enum Condition
        {
            Unconditional = 0,
            If = 1,
            Else = 2,
            Endif = 3,
        }

        /// <summary>
        /// Text holds literal SQL for unconditional pieces, the trimmed condition for an if marker,
        /// and null for else and endif. RefIf points from else and endif markers to their opening
        /// if and is null elsewhere; the skipping loops search on it. HasElse is set on an if once
        /// its else is seen.
        /// </summary>
        class Fragment
        {
            public Condition Condition { get; set; }
            public string Text { get; set; }
            public Fragment RefIf { get; set; }
            public bool HasElse { get; set; }
        }

        /// <summary>
        /// Each identifier (a letter followed by letters, digits or underscores) becomes "1" when
        /// its name, or the "*" key, is found with a non-null value that is not a null
        /// ParameterBase, and "0" otherwise. The digits and operators left are then rewritten down
        /// to one digit. For example, "a &amp;&amp; !b" with only a present becomes
        /// "1&amp;&amp;!0", then "1&amp;&amp;1", then "1". Anything else throws.
        /// </summary>
        static bool EvalBoolExpression(string expression, Dictionary<string, object> parameters, bool treatLowercase)
        {
            // replace params by true/false and remove white-spaces
            string s = expression.Trim();
            bool replaced;
            // Each pass replaces only the first identifier; replacements are digits, so the loop
            // ends once no letters remain.
            do
            {
                replaced = false;
                int i0 = -1, len = 0;
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    if (replaced)
                    {
                        if (!(Char.IsLetterOrDigit(c) || c == '_')) break;
                        len++;
                    }
                    else
                    {
                        if (Char.IsLetter(c))
                        {
                            i0 = i;
                            len = 1;
                            replaced = true;
                        }
                    }

                }
                if (replaced)
                {
                    string paramName = s.Substring(i0, len);
                    if (treatLowercase) paramName = paramName.ToLowerInvariant();
                    object p;
                    if (!parameters.TryGetValue(paramName, out p) && !parameters.TryGetValue("*", out p))
                    {
                        p = null;
                    }
                    else if (p is ParameterBase && ((ParameterBase)p).IsNull)
                    {
                        p = null;
                    }
                    s = s.Remove(i0, len).Insert(i0, (p == null ? "0" : "1"));
                }
            }
            while (replaced);
            s = s.Trim().Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
            Dictionary<string, string> exprRepl = new Dictionary<string, string>
                {
                    { "(0)", "0"}, {"(1)", "1" },
                    { "!0", "1"}, {"!1", "0" },
                    { "0&&0", "0"}, { "0&&1", "0" }, { "1&&0", "0" }, { "1&&1", "1" },
                    { "0||0", "0"}, { "0||1", "1" }, { "1||0", "1" }, { "1||1", "1" },
                };
            // Reduction happens only through these literal patterns; the loop stops at one
            // character or after a pass that matched nothing.
            while (s.Length > 1)
            {
                bool foundExpr = false;
                foreach (string key in exprRepl.Keys)
                {
                    if (s.Contains(key))
                    {
                        s = s.Replace(key, exprRepl[key]);
                        foundExpr = true;
                    }
                }
                if (!foundExpr) break;
            }
            if (s == "0") return false;
            if (s == "1") return true;
            throw new System.ArgumentException("Invalid expression: " + expression);
        }

        /// <summary>
        /// A ParameterBase becomes GetCurrentValueAsSqlLiteral, with the flag set when not building
        /// a test command; a null value becomes NULL, and any other value its ToString. An unknown
        /// name with no "*" entry throws, and so does a marker without a closing brace.
        /// </summary>
        static string ResolveParamValues(string text, bool forTestCommand, Dictionary<string, object> parameters, bool treatLowercase, string escapeSequence)
        {
            string valueQuery = "{" + escapeSequence + "value";
            for (int i = 0; i < text.Length; )
            {
                i = text.IndexOf(valueQuery, i);
                if (i >= 0)
                {
                    int end = text.IndexOf('}', i);
                    if (end < 0)
                    {
                        throw new System.ArgumentException("Curly bracket not closed in value expression");
                    }
                    // Skips "{", the escape sequence and "value" (escape length plus 6), so
                    // "{$value Id}" yields "Id".
                    string pname = text.Substring(i + escapeSequence.Length + 6, end - i - escapeSequence.Length - 6).Trim();
                    string pnameSearch = pname;
                    if (treatLowercase) pnameSearch = pnameSearch.ToLowerInvariant();
                    object p;
                    if (!parameters.TryGetValue(pnameSearch, out p) && !parameters.TryGetValue("*", out p))
                    {
                        throw new System.ArgumentException("Token undefined: " + pname);
                    }
                    String pstr = (p is ParameterBase) ? ((ParameterBase)p).GetCurrentValueAsSqlLiteral(!forTestCommand) : (p == null ? "NULL" : p.ToString());
                    text = text.Remove(i, end - i + 1).Insert(i, pstr);
                    // Resuming after the inserted text means substituted values are never scanned
                    // for markers.
                    i += pstr.Length;
                }
                if (i < 0) break;
            }
            return text;
        }

        /// <summary>
        /// Throws ArgumentException for else or endif without an open if, a second else, an
        /// unclosed brace, or an if still open at the end.
        /// </summary>
        public static string ResolveConditionals(string sql, bool forTestCommand, Dictionary<string, object> parameters, bool treatLowercase, string escapeSequence = "$")
        {
            // Names read from the template are lower-cased before lookup, so an upper-case key
            // could never match.
            if (treatLowercase && parameters.Keys.Any(k => !k.Equals(k.ToLowerInvariant())))
            {
                throw new System.ArgumentException("When treatLowercase is true, all parameter key names must be provided in lower case");
            }
            List<Fragment> fragments = new List<Fragment>();
            Stack<Fragment> ifStack = new Stack<Fragment>();
            // Each step finds the nearest marker, stores the text before it as an unconditional
            // fragment, adds the marker, and resumes after it; with no marker left, the rest
            // becomes the last fragment.
            for (int i = 0; i < sql.Length; )
            {
                int markerPos, textLength, nextPos;
                int ifpos = sql.IndexOf("{" + escapeSequence + "if", i);
                int elsepos = sql.IndexOf("{" + escapeSequence + "else}", i);
                int endifpos = sql.IndexOf("{" + escapeSequence + "endif}", i);
                if (ifpos < 0) ifpos = int.MaxValue;
                if (elsepos < 0) elsepos = int.MaxValue;
                if (endifpos < 0) endifpos = int.MaxValue;
                string exprIf = null;
                Fragment ifFrag = null;
                if (ifpos < elsepos && ifpos < endifpos)
                {
                    markerPos = ifpos;
                    int closingBrace = sql.IndexOf('}', markerPos);
                    if (closingBrace < 0)
                    {
                        throw new System.ArgumentException("Curly bracket not closed in if-condition");
                    }
                    // For "{$if a}", skipping "{", the escape and "if" (escape length plus 3) up
                    // to the brace gives "a".
                    exprIf = sql.Substring(markerPos + escapeSequence.Length + 3, closingBrace - markerPos - escapeSequence.Length - 3).Trim();
                    textLength = markerPos - i;
                    nextPos = closingBrace + 1;
                }
                else if (elsepos < ifpos && elsepos < endifpos)
                {
                    markerPos = elsepos;
                    textLength = markerPos - i;
                    // "{$else}" is the escape length plus 6 characters long.
                    nextPos = markerPos + escapeSequence.Length + 6;
                    if (ifStack.Count == 0)
                    {
                        throw new System.ArgumentException("else without if");
                    }
                    // Peek rather than pop, since the later endif must still find this if.
                    ifFrag = ifStack.Peek();
                    if (ifFrag.HasElse)
                    {
                        throw new System.ArgumentException("multiple else after if");
                    }
                }
                else if (endifpos < ifpos && endifpos < elsepos)
                {
                    markerPos = endifpos;
                    textLength = markerPos - i;
                    // "{$endif}" is the escape length plus 7 characters long.
                    nextPos = markerPos + escapeSequence.Length + 7;
                    if (ifStack.Count == 0)
                    {
                        throw new System.ArgumentException("endif without if");
                    }
                    // Popping matches each endif with the innermost open if, so nested blocks link
                    // correctly.
                    ifFrag = ifStack.Pop();
                }
                else
                {
                    markerPos = -1;
                    textLength = sql.Length - i;
                    nextPos = sql.Length;
                }
                if (textLength > 0)
                    fragments.Add(new Fragment { Condition = Condition.Unconditional, Text = sql.Substring(i, textLength) });

                if (markerPos >= 0)
                {
                    Fragment marker = new Fragment { Condition = (markerPos == ifpos ? Condition.If : (markerPos == elsepos ? Condition.Else : Condition.Endif)), Text = exprIf, RefIf = ifFrag };
                    fragments.Add(marker);
                    switch (marker.Condition)
                    {
                        case Condition.If:
                            ifStack.Push(marker);
                            break;
                        case Condition.Else:
                            marker.RefIf.HasElse = true;
                            break;
                    }
                }

                i = nextPos;
            }
            if (ifStack.Count > 0)
            {
                throw new System.ArgumentException("endif missing");
            }
            StringBuilder sb = new StringBuilder();
            // Markers inside a skipped branch point at their own ifs, so the skip loops pass over
            // whole nested blocks.
            for (int i = 0; i < fragments.Count; i++)
            {
                Fragment f = fragments[i];
                switch (f.Condition)
                {
                    case Condition.Unconditional:
                        sb.Append(ResolveParamValues(f.Text, forTestCommand, parameters, treatLowercase, escapeSequence));
                        break;
                    case Condition.If:
                        // A false condition jumps to this if's own else or endif. On an else, the
                        // loop increment steps past it and the else text is emitted; on an endif,
                        // the block ends.
                        if (!EvalBoolExpression(f.Text, parameters, treatLowercase))
                        {
                            do
                            {
                                i++;
                            } while (fragments[i].RefIf != f);
                            if (fragments[i].Condition == Condition.Else)
                            {
                                continue;
                            }
                        }
                        break;
                    case Condition.Else:
                        // This point is reached only after a true branch, so the else branch is
                        // skipped up to the matching endif.
                        do
                        {
                            i++;
                        } while (fragments[i].RefIf != f.RefIf);
                        break;
                    case Condition.Endif:
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Keys are lower-cased parameter names with lowercase matching enabled; names differing
        /// only in case make ToDictionary throw.
        /// </summary>
        public static string ResolveConditionals(string sql, bool forTestCommand, ParameterBase[] parameters, string escapeSequence = "$")
        {
            Dictionary<string, object> paramDic = parameters.Cast<object>().ToDictionary(p => ((ParameterBase)p).Name.ToLowerInvariant());
            return ResolveConditionals(sql, forTestCommand, paramDic, true, escapeSequence);
        }

    }
}
