/*
 * Converts one math region's terms to a LaTeX equation body. Terms arrive in postfix order and are
 * evaluated on a stack of LaTeX strings: each term pops its arguments, is rendered by type through
 * the operator, operand or function helpers, and its result is pushed back. Names, strings and
 * numbers go through the operand helper, which adds subscripts and escapes quoted text, and
 * matrices and line blocks lay out their elements with the rows helper. Any expressions still on
 * the stack at the end are joined side by side.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SMath.Manager;

#endregion

namespace DataExchange
{
    /// <summary>
    /// Functions that the export formats share.
    /// </summary>
    public static class SharedFunctions
    {
        /// <summary>
        /// Translates the terms of one math region, stored in postfix order, to LaTeX for an equation
        /// environment under the preamble that XeLaTeX writes (\defeq, the colour SMathTextVar, relsize).
        /// </summary>
        public static string LaTeX_GenerateEquation(Term[] terms)
        {
            // Example: a, b, 2, "^" (2 args), "/" (2 args) pushes a, b, 2; "^" pops to "{b}^{2}";
            // "/" pops to "\frac{a}{{b}^{2}}".
            var stkLaTeX = new Stack<string>();
            foreach (Term term in terms)
            {
                // An operand takes no arguments whatever its ArgsCount says.
                int iArgsCount = (term.Type == TermType.Operand) ? 0 : term.ArgsCount;
                var sArgs = new string[iArgsCount];
                // Popping fills the array from the end, so sArgs[0] is the argument pushed first;
                // too few items on the stack makes Pop throw.
                for (int i = iArgsCount - 1; i >= 0; i--)
                {
                    sArgs[i] = stkLaTeX.Pop();
                }
                stkLaTeX.Push(LaTeX_Term(term, sArgs));
            }
            // Stack enumerates top first, so Reverse restores left-to-right order; empty input
            // gives an empty string.
            return String.Join(" \\quad ", stkLaTeX.Reverse());
        }

        /// <summary>
        /// One term, its arguments already in LaTeX.
        /// </summary>
        private static string LaTeX_Term(Term term, string[] sArgs)
        {
            string sText = term.Text;
            switch (term.Type)
            {
                case TermType.Operand:
                    return LaTeX_Operand(sText);
                case TermType.Bracket:
                    return "\\left( " + String.Join(", ", sArgs) + " \\right)";
                case TermType.Operator:
                    // One argument means a prefix operator, e.g. "-" over a gives "-a".
                    if (sArgs.Length == 1)
                    {
                        return LaTeX_Operator(sText) + sArgs[0]; // unary minus
                    }
                    switch (sText)
                    {
                        case "/":
                            return "\\frac{" + sArgs[0] + "}{" + sArgs[1] + "}";
                        case "^":
                            // The base is braced so a composite base such as "{b}^{2}" stays one
                            // group.
                            return "{" + sArgs[0] + "}^{" + sArgs[1] + "}";
                        default:
                            return sArgs[0] + " " + LaTeX_Operator(sText) + " " + sArgs[1];
                    }
                default:
                    // Function terms, and any type not matched above, are rendered by name.
                    return LaTeX_Function(sText, sArgs);
            }
        }

        private static string LaTeX_Operator(string sOperator)
        {
            switch (sOperator)
            {
                case ":":
                    return "\\defeq";
                case "*":
                    return "\\cdot";
                case "≤":
                    return "\\leq";
                case "≥":
                    return "\\geq";
                case "≠":
                    return "\\neq";
                default:
                    // Symbols without a case here pass through unchanged.
                    return sOperator; // = + - < > and other Unicode symbols that unicode-math sets
            }
        }

        /// <summary>
        /// A number, a name ("." starts its subscript) or a quoted string.
        /// </summary>
        private static string LaTeX_Operand(string sOperand)
        {
            if (sOperand.StartsWith("\""))
            {
                // Backslash, tilde and caret need text commands; the other special characters are
                // escaped with a backslash, so "50%" becomes "50\%". The surrounding quotes are
                // kept.
                string sText = Regex.Replace(sOperand, @"[\\{}_$%&#~^]", m =>
                    (m.Value == "\\") ? "\\textbackslash{}" :
                    (m.Value == "~") ? "\\textasciitilde{}" :
                    (m.Value == "^") ? "\\textasciicircum{}" : "\\" + m.Value);
                return "\\textcolor{SMathTextVar}{\\text{" + sText + "}}";
            }
            int iDot = sOperand.IndexOf('.');
            // Only a name whose first character is not a digit gets a subscript, so "2.5" stays as
            // is and "x.max" becomes "x_{max}"; only the first dot splits, and a leading dot does
            // not.
            if (iDot > 0 && !Char.IsDigit(sOperand[0]))
            {
                return sOperand.Substring(0, iDot) + "_{" + sOperand.Substring(iDot + 1) + "}";
            }
            return sOperand;
        }

        private static string LaTeX_Function(string sName, string[] sArgs)
        {
            switch (sName)
            {
                case "sqrt":
                    return "\\sqrt{" + sArgs[0] + "}";
                case "nthroot":
                    return "\\sqrt[" + sArgs[0] + "]{" + sArgs[1] + "}";
                case "abs":
                    return "\\left| " + sArgs[0] + " \\right|";
                case "el":
                    // The first argument is the base and all others are indices, e.g. M, i, j
                    // gives "{M}_{i,j}".
                    return "{" + sArgs[0] + "}_{" + String.Join(",", sArgs.Skip(1)) + "}";
                case "transpose":
                    return "{" + sArgs[0] + "}^{\\mathsmaller{T}}";
                case "mat":
                    return "\\begin{pmatrix} " + LaTeX_Rows(sArgs) + " \\end{pmatrix}";
                case "line":
                    // The last argument, the column count, also sets one "l" column per element
                    // column.
                    return "\\left| " + LaTeX_Array(new String('l', int.Parse(sArgs[sArgs.Length - 1])), LaTeX_Rows(sArgs)) + " \\right.";
                case "if":
                    return LaTeX_Array("l", "\\mathbf{if} \\; " + sArgs[0] + " \\\\ \\quad " + sArgs[1] + " \\\\ \\mathbf{else} \\\\ \\quad " + sArgs[2]);
                case "for":
                    return LaTeX_Array("l", "\\mathbf{for} \\; " + sArgs[0] + " \\in " + sArgs[1] + " \\\\ \\quad " + sArgs[2]);
                case "while":
                    return LaTeX_Array("l", "\\mathbf{while} \\; " + sArgs[0] + " \\\\ \\quad " + sArgs[1]);
                case "range":
                    return String.Join(" .. ", sArgs);
                default:
                    // The name goes through the operand rules, so "f.1" renders as
                    // "\mathrm{f_{1}}".
                    return "\\mathrm{" + LaTeX_Operand(sName) + "}\\left( " + String.Join(", ", sArgs) + " \\right)";
            }
        }

        private static string LaTeX_Array(string sColumns, string sRows)
        {
            return "\\begin{array}{" + sColumns + "} " + sRows + " \\end{array}";
        }

        /// <summary>
        /// The elements row by row; the last two arguments are the numbers of rows and columns.
        /// </summary>
        private static string LaTeX_Rows(string[] sArgs)
        {
            int iRows = int.Parse(sArgs[sArgs.Length - 2]);
            int iColumns = int.Parse(sArgs[sArgs.Length - 1]);
            var sRows = new string[iRows];
            for (int i = 0; i < iRows; i++)
            {
                // Row i takes iColumns elements from index i*iColumns; e.g. 1..6 with 2 rows and 3
                // columns gives "1 & 2 & 3 \\ 4 & 5 & 6", and the two trailing counts are never
                // reached.
                sRows[i] = String.Join(" & ", sArgs, i * iColumns, iColumns);
            }
            return String.Join(" \\\\ ", sRows);
        }
    }
}
