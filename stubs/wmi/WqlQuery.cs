/*
 * A stand-in for WMI playing the monitored Windows server: evaluates one WQL query on the instances of a host
 * file's namespace (see Management.cs). SELECT * or a property list, FROM one class, WHERE comparisons of a
 * property with a 'string' or number literal, joined by AND and OR, with parentheses. An unknown class or
 * property fails as WMI does ("Invalid class", "Invalid query").
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace System.Management
{
    /// <summary>
    /// Splits the query into tokens once in the constructor. Run then parses them by recursive
    /// descent (OR over AND over comparisons or parenthesised groups) into a predicate and applies
    /// it to each instance element of the class. Because the tokens are used up, a second Run fails
    /// with "Invalid query". A class's properties are the union of the element names its instances
    /// use, and each instance is first built with all of them, typed by its type attribute, so a
    /// WHERE can test a property that the SELECT leaves out. A null value fails every comparison,
    /// &lt;&gt; included. WMI returns an empty collection for a class with no instances, but here
    /// such a class gives "Invalid class". LIKE, IS NULL and NOT, which WQL accepts, give "Invalid
    /// query" here.
    /// </summary>
    internal class WqlQuery
    {
        private static readonly string[] operators = { "=", "<>", "!=", "<", ">", "<=", ">=" };
        private readonly List<string> tokens = new List<string>();
        private int at;
        private List<string> classProperties;

        internal WqlQuery(string text)
        {
            // Words and numbers, string literals (kept with their opening quote), two-character operators, single characters.
            for (int i = 0; i < text.Length;)
            {
                int start = i;
                if (char.IsWhiteSpace(text[i]))
                {
                    i++;
                    continue;
                }
                if (text[i] == '\'' || text[i] == '"')
                {
                    i = text.IndexOf(text[i], i + 1);
                    if (i < 0)
                    {
                        throw new ManagementException("Invalid query ");
                    }
                    tokens.Add(text.Substring(start, i++ - start));
                    continue;
                }
                while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.'))
                {
                    i++;
                }
                if (i == start)
                {
                    i += i + 1 < text.Length && operators.Contains(text.Substring(i, 2)) ? 2 : 1;
                }
                tokens.Add(text.Substring(start, i - start));
            }
        }

        internal List<ManagementObject> Run(XElement nameSpace)
        {
            Expect("SELECT");
            List<string> selected = new List<string>();
            if (!Accept("*"))
            {
                do
                {
                    selected.Add(Next());
                }
                while (Accept(","));
            }
            Expect("FROM");
            string className = Next();
            List<XElement> instances = nameSpace.Elements().Where(e => string.Equals(e.Name.LocalName, className, StringComparison.OrdinalIgnoreCase)).ToList();
            if (instances.Count == 0)
            {
                throw new ManagementException("Invalid class ");
            }
            classProperties = instances.Elements().Select(p => p.Name.LocalName).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (selected.Count == 0)
            {
                selected = classProperties;
            }
            selected.ForEach(p => CheckProperty(p));
            Func<ManagementBaseObject, bool> condition = Accept("WHERE") ? ParseOr() : o => true;
            if (at != tokens.Count)
            {
                throw new ManagementException("Invalid query ");
            }

            List<ManagementObject> result = new List<ManagementObject>();
            foreach (XElement instance in instances)
            {
                ManagementObject all = new ManagementObject();
                foreach (string property in classProperties)
                {
                    XElement element = instance.Elements().FirstOrDefault(p => string.Equals(p.Name.LocalName, property, StringComparison.OrdinalIgnoreCase));
                    string type = element == null ? null : (string)element.Attribute("type");
                    all.properties[property] = element == null ? null :
                        type == null ? element.Value : Convert.ChangeType(element.Value.Trim(), Type.GetType("System." + type, true), CultureInfo.InvariantCulture);
                }
                if (condition(all))
                {
                    ManagementObject row = new ManagementObject();
                    selected.ForEach(p => row.properties[p] = all.properties[p]);
                    result.Add(row);
                }
            }
            return result;
        }

        private Func<ManagementBaseObject, bool> ParseOr()
        {
            Func<ManagementBaseObject, bool> left = ParseAnd();
            while (Accept("OR"))
            {
                Func<ManagementBaseObject, bool> first = left, second = ParseAnd();
                left = o => first(o) || second(o);
            }
            return left;
        }

        private Func<ManagementBaseObject, bool> ParseAnd()
        {
            Func<ManagementBaseObject, bool> left = ParseComparison();
            while (Accept("AND"))
            {
                Func<ManagementBaseObject, bool> first = left, second = ParseComparison();
                left = o => first(o) && second(o);
            }
            return left;
        }

        private Func<ManagementBaseObject, bool> ParseComparison()
        {
            if (Accept("("))
            {
                Func<ManagementBaseObject, bool> inner = ParseOr();
                Expect(")");
                return inner;
            }
            string property = CheckProperty(Next());
            string op = Next();
            string literal = Next();
            if (!operators.Contains(op))
            {
                throw new ManagementException("Invalid query ");
            }
            bool isString = literal[0] == '\'' || literal[0] == '"';
            decimal number = 0;
            if (!isString && !decimal.TryParse(literal, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw new ManagementException("Invalid query ");
            }
            return o =>
            {
                object value = o.properties[property];
                if (value == null)
                {
                    return false;
                }
                int compared = isString
                    ? string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), literal.Substring(1), StringComparison.OrdinalIgnoreCase)
                    : Convert.ToDecimal(value, CultureInfo.InvariantCulture).CompareTo(number);
                switch (op)
                {
                    case "=": return compared == 0;
                    case "<": return compared < 0;
                    case ">": return compared > 0;
                    case "<=": return compared <= 0;
                    case ">=": return compared >= 0;
                    default: return compared != 0;
                }
            };
        }

        private string CheckProperty(string name)
        {
            string property = classProperties.FirstOrDefault(p => string.Equals(p, name, StringComparison.OrdinalIgnoreCase));
            if (property == null)
            {
                throw new ManagementException("Invalid query ");
            }
            return property;
        }

        private string Next()
        {
            if (at == tokens.Count)
            {
                throw new ManagementException("Invalid query ");
            }
            return tokens[at++];
        }

        private bool Accept(string word)
        {
            if (at < tokens.Count && string.Equals(tokens[at], word, StringComparison.OrdinalIgnoreCase))
            {
                at++;
                return true;
            }
            return false;
        }

        private void Expect(string word)
        {
            if (!Accept(word))
            {
                throw new ManagementException("Invalid query ");
            }
        }
    }
}
