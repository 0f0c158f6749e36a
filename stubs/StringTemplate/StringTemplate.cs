// Stand-in for Antlr.StringTemplate.StringTemplate (StringTemplate 3 for .NET), which is not served.
// Written from the Sdk's caller (TemplatingUtils.FillTemplate): a template from text with
// $attr$ expressions, SetAttribute and ToString. The work is handed on to StringTemplate 4
// (package Domemtech.StringTemplate4, namespace Antlr4.StringTemplate) with '$' delimiters.
namespace Antlr.StringTemplate
{
    public class StringTemplate
    {
        private readonly Antlr4.StringTemplate.Template template;

        public StringTemplate(string template)
        {
            this.template = new Antlr4.StringTemplate.Template(template, '$', '$');
        }

        /// <summary>
        /// Sets an attribute; setting the same name again adds the value to a list.
        /// </summary>
        public void SetAttribute(string name, object value)
        {
            template.Add(name, value);
        }

        /// <summary>
        /// The template rendered with the attributes set; an attribute never set renders empty,
        /// without an error message (as in StringTemplate 3).
        /// </summary>
        public override string ToString()
        {
            var writer = new System.IO.StringWriter();
            template.Write(writer, new Antlr4.StringTemplate.Misc.ErrorBuffer());
            return writer.ToString();
        }
    }
}
