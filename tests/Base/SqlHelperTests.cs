/*
 * Checks SqlHelper.ResolveConditionals, which expands a template's if, else and endif blocks and
 * its value placeholders from the given parameters; a non-null parameter counts as true. The
 * default marker is $, and an optional last argument replaces it, as the # case shows.
 */
using System;
using System.Globalization;
using SOLRALOR.Q7.Base;
using Xunit;

namespace SOLRALOR.Q7.Tests.Base
{
    public class SqlHelperTests
    {
        /// <summary>
        /// Static and shared by both tests. Country is non-null and MinAmount stays null, which
        /// decides every condition below.
        /// </summary>
        private static readonly ParameterBase[] Parameters =
        {
            new ParameterString("Country", CultureInfo.InvariantCulture) { Value = "D'E" },
            new ParameterInt32Nullable("MinAmount", CultureInfo.InvariantCulture),
        };

        [Fact]
        public void ResolvesNestedConditionalsAndValues()
        {
            string sql = "SELECT * FROM T WHERE 1=1{$if Country} AND Country={$value Country}{$if MinAmount} AND Amount>{$value MinAmount}{$else} AND Amount>0{$endif}{$endif}";
            // Country is set, so its block is kept and its value is rendered as 'D''E'. MinAmount
            // is null, so the inner else branch adds " AND Amount>0".
            Assert.Equal("SELECT * FROM T WHERE 1=1 AND Country='D''E' AND Amount>0", SqlHelper.ResolveConditionals(sql, false, Parameters));
            // Country && !MinAmount is true, and the leading ! makes it false, so the else text x
            // is chosen.
            Assert.Equal("x", SqlHelper.ResolveConditionals("{#if !(Country && !MinAmount)}y{#else}x{#endif}", false, Parameters, "#"));
            Assert.Equal("NULL", SqlHelper.ResolveConditionals("{$value MinAmount}", false, Parameters));
        }

        [Fact]
        public void RejectsInvalidTemplates()
        {
            // Two operands with no operator between them form an invalid expression. An unclosed
            // if, a stray endif and an unknown parameter name are rejected too.
            Assert.Contains("Invalid expression", Assert.Throws<ArgumentException>(() => SqlHelper.ResolveConditionals("{$if Country Country}x{$endif}", false, Parameters)).Message);
            Assert.Throws<ArgumentException>(() => SqlHelper.ResolveConditionals("{$if Country}x", false, Parameters));
            Assert.Throws<ArgumentException>(() => SqlHelper.ResolveConditionals("x{$endif}", false, Parameters));
            Assert.Throws<ArgumentException>(() => SqlHelper.ResolveConditionals("{$value Unknown}", false, Parameters));
        }
    }
}
