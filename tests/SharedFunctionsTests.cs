/*
 * Tests the postfix-to-LaTeX translation through LaTeX_GenerateEquation using a compact token
 * syntax. The helper turns strings such as "+|o2" into Terms, and each theory lists the expected
 * LaTeX followed by the tokens in postfix order. Cases cover operands, operators and brackets,
 * plain and named functions, and the programming blocks.
 */
using System.Linq;
using DataExchange;
using SMath.Manager;
using Xunit;

namespace Tests
{
    public class SharedFunctionsTests
    {
        /// <summary>
        /// Converts terms in postfix order; "text|o2" is an operator with two arguments,
        /// "|f" a function, "|b" a bracket, anything else an operand.
        /// </summary>
        private static string LaTeX(string[] postfix)
        {
            Term[] terms = postfix.Select(token =>
            {
                // The last bar splits text from kind, so text may hold bars; e.g. "f.1|f2" gives
                // text "f.1", a function with 2 arguments. Any kind letter other than o or f gives
                // a bracket.
                int bar = token.LastIndexOf('|');
                if (bar < 0) return new Term(token, TermType.Operand, 0);
                char kind = token[bar + 1];
                var type = (kind == 'o') ? TermType.Operator : (kind == 'f') ? TermType.Function : TermType.Bracket;
                return new Term(token.Substring(0, bar), type, int.Parse(token.Substring(bar + 2)));
            }).ToArray();
            return SharedFunctions.LaTeX_GenerateEquation(terms);
        }

        [Theory]
        [InlineData("2.5", "2.5")]
        [InlineData("x_{max}", "x.max")]
        [InlineData("\\textcolor{SMathTextVar}{\\text{\"50\\% a\\_b \\{c\\} \\&\\#\\$ \\textasciitilde{}\\textasciicircum{}\\textbackslash{}\"}}",
            "\"50% a_b {c} &#$ ~^\\\"")]
        public void Operands(string expected, params string[] postfix)
        {
            Assert.Equal(expected, LaTeX(postfix));
        }

        [Theory]
        [InlineData("x \\defeq 2", "x", "2", ":|o2")]
        [InlineData("a = b + c - d", "a", "b", "c", "+|o2", "d", "-|o2", "=|o2")]
        [InlineData("-a \\cdot b", "a", "-|o1", "b", "*|o2")]
        [InlineData("\\frac{a}{{b}^{2}}", "a", "b", "2", "^|o2", "/|o2")]
        [InlineData("a \\leq b", "a", "b", "≤|o2")]
        [InlineData("a \\geq b", "a", "b", "≥|o2")]
        [InlineData("a \\neq b", "a", "b", "≠|o2")]
        [InlineData("\\left( a < b \\right)", "a", "b", "<|o2", "(|b1")]
        public void OperatorsAndBrackets(string expected, params string[] postfix)
        {
            Assert.Equal(expected, LaTeX(postfix));
        }

        [Theory]
        [InlineData("\\mathrm{f_{1}}\\left( a, b \\right)", "a", "b", "f.1|f2")]
        [InlineData("\\sqrt{x}", "x", "sqrt|f1")]
        [InlineData("\\sqrt[3]{x}", "3", "x", "nthroot|f2")]
        [InlineData("\\left| x \\right|", "x", "abs|f1")]
        [InlineData("{M}_{i,j}", "M", "i", "j", "el|f3")]
        [InlineData("{M}^{\\mathsmaller{T}}", "M", "transpose|f1")]
        [InlineData("\\begin{pmatrix} 1 & 2 & 3 \\\\ 4 & 5 & 6 \\end{pmatrix}", "1", "2", "3", "4", "5", "6", "2", "3", "mat|f8")]
        public void Functions(string expected, params string[] postfix)
        {
            Assert.Equal(expected, LaTeX(postfix));
        }

        [Theory]
        [InlineData("\\left| \\begin{array}{l} a \\defeq 1 \\\\ b \\defeq 2 \\end{array} \\right.",
            "a", "1", ":|o2", "b", "2", ":|o2", "2", "1", "line|f4")]
        [InlineData("\\begin{array}{l} \\mathbf{if} \\; x > 0 \\\\ \\quad a \\\\ \\mathbf{else} \\\\ \\quad b \\end{array}",
            "x", "0", ">|o2", "a", "b", "if|f3")]
        [InlineData("\\begin{array}{l} \\mathbf{for} \\; i \\in 1 .. n \\\\ \\quad s \\defeq s + i \\end{array}",
            "i", "1", "n", "range|f2", "s", "s", "i", "+|o2", ":|o2", "for|f3")]
        [InlineData("\\begin{array}{l} \\mathbf{while} \\; i < n \\\\ \\quad i \\defeq i + 1 \\end{array}",
            "i", "n", "<|o2", "i", "i", "1", "+|o2", ":|o2", "while|f2")]
        public void ProgrammingFunctions(string expected, params string[] postfix)
        {
            Assert.Equal(expected, LaTeX(postfix));
        }
    }
}
