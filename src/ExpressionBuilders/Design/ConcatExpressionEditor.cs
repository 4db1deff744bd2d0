/*
 * Gives designers placeholder text for Concat expressions by wrapping the raw, unevaluated
 * expression in a bracketed label.
 */
using System;
using System.Web.UI.Design;

namespace ExpressionBuilders.Design
{
    public sealed class ConcatExpressionEditor : ExpressionEditor
    {
        public override object EvaluateExpression(string expression, object parseTimeData, Type propertyType, IServiceProvider serviceProvider)
        {
            // For example, "a,b" yields "[Concat:a,b]", and null yields "[Concat:]".
            return "[Concat:" + expression + "]";
        }
    }
}
