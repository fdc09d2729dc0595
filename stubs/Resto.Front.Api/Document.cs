// Stand-in for the front host's plug-in API: only the types and members that the plug-ins call.
using System.Xml.Linq;

namespace Resto.Front.Api.Data.Print
{
    /// <summary>
    /// A formatted print document; its markup's root holds the receipt's elements.
    /// </summary>
    public sealed class Document
    {
        private Document(XElement markup)
        {
            Markup = markup;
        }

        public XElement Markup { get; }

        public static explicit operator Document(XElement markup)
        {
            return new Document(markup);
        }
    }
}
