/*
 * Builds one string from a comma-separated list of quoted literals and resource keys, for use in
 * page markup under the Concat prefix. At page compile time GetCodeExpression emits a call to the
 * static Concat with the raw expression text, so the lookup runs on each request.
 * EvaluateExpression calls the same method directly when the page is evaluated without compiling.
 */
using System;
using System.CodeDom;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Compilation;
using System.Web.UI;
using System.Globalization;
using ExpressionBuilders.Design;

namespace ExpressionBuilders {
    [ExpressionPrefix("Concat")]
    [ExpressionEditor(typeof(ConcatExpressionEditor))]
    public sealed class ConcatExpressionBuilder : ExpressionBuilder {

        public static string Concat(string values) {
            var concatenated = new StringBuilder();
            // commas inside a quoted literal belong to it
            string[] valueItems = Regex.Split(values, ",(?=(?:[^']*'[^']*')*[^']*$)");
            foreach (var item in valueItems) {
                string valueItem = item.Trim();
                // handle string literals
                if (valueItem.StartsWith("'", StringComparison.OrdinalIgnoreCase)) {
                    // A literal keeps its text up to the next quote and drops anything after it,
                    // so it needs that closing quote.
                    int secondQuote = valueItem.IndexOf('\'', 1);
                    concatenated.Append(valueItem.Substring(1, secondQuote - 1));
                } // global resource?
                else if (valueItem.Contains('.')) {
                    // GlobalResources.ResourceName
                    string[] resourceProperties = valueItem.Split('.');
                    // "Strings.Hello" looks up resource Hello in global resource class Strings;
                    // any parts after a second dot are ignored.
                    string className = resourceProperties[0];
                    string resourceName = resourceProperties[1];
                    concatenated.Append(HttpContext.GetGlobalResourceObject(className, resourceName, CultureInfo.CurrentUICulture));
                } // local resource?
                else {
                    // Local resource expressions are in the format of "ResourceName"
                    string resourceName = valueItem;
                    // Names without a dot are looked up among the local resources of the current
                    // request path, in the current UI culture.
                    concatenated.Append(HttpContext.GetLocalResourceObject(HttpContext.Current.Request.Path, resourceName, 
                                                CultureInfo.CurrentUICulture));
                }
            }
            return concatenated.ToString();
        }

        public override object EvaluateExpression(object target, BoundPropertyEntry entry, object parsedData, ExpressionBuilderContext context) {
            return Concat(entry.Expression);
        }

        public override CodeExpression GetCodeExpression(BoundPropertyEntry entry, object parsedData, ExpressionBuilderContext context) {
            // An empty expression compiles to a constant empty string instead of a call.
            if (string.IsNullOrEmpty(entry.Expression)) {
                return new CodePrimitiveExpression(string.Empty);
            }

            return new CodeMethodInvokeExpression(
                new CodeMethodReferenceExpression(
                    new CodeTypeReferenceExpression(this.GetType()), "Concat"),
                new CodeExpression[] {
                        new CodePrimitiveExpression(entry.Expression)
                }
                );
        }

        /// <summary>
        /// Returning true lets EvaluateExpression serve pages that are not compiled.
        /// </summary>
        public override bool SupportsEvaluate {
            get {
                return true;
            }
        }
    }
}
