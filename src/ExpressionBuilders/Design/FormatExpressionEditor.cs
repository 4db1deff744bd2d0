/*
 * A design-time editor that, instead of evaluating a format expression, shows it as "[Format:"
 * plus the text plus "]", so X appears in the designer as [Format:X].
 */
using System;
using System.Web.UI.Design;
using System.ComponentModel.Design;
using System.Web.UI;

namespace ExpressionBuilders.Design
{
    public sealed class FormatExpressionEditor : ExpressionEditor
    {


        public override object EvaluateExpression(string expression, object parseTimeData, Type propertyType, IServiceProvider serviceProvider)
        {
            return "[Format:" + expression + "]";
        }
    }
}
