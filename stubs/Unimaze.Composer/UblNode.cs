// Replacement of the UBL composer library, written for this project from the calls that BelnoVik makes;
// it is not the vendor's library. It reads UBL 2.1 XML through the interfaces of Ubl21.Interfaces and
// Ubl21.Structures, and writes invoices through Tools.InvoiceCreator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Unimaze.Composer.Ubl21.Utils
{
    // The XML-backed base: every member of a UBL interface is answered from the element it wraps, by the member's name.
    //   XSet                 whether the child element X is there
    //   GetXCount(), GetX(i) how many X children there are, and the i-th
    //   XList                all X children
    //   X of an interface    the child X, or null when it is missing
    //   Value                the element's text (or its child Value, as in ItemProperty)
    //   X of type string     the attribute x (schemeID, currencyID, unitCode, ...)
    //   X of another type    the text of the child X as a number, date or boolean
    public class UblNode : DispatchProxy
    {
        static readonly Dictionary<string, string> ElementNames = new Dictionary<string, string>
        {
            ["AdditionalDocumentRef"] = "AdditionalDocumentReference"
        };

        public XElement Element { get; private set; }

        public static T Wrap<T>(XElement element) => (T)Wrap(typeof(T), element);

        public static object Wrap(Type type, XElement element)
        {
            object proxy = Create(type, typeof(UblNode));
            ((UblNode)proxy).Element = element;
            return proxy;
        }

        public static XElement ElementOf(object node) => (node as UblNode)?.Element;

        protected override object Invoke(MethodInfo method, object[] args) =>
            Read(Element, method.Name.StartsWith("get_") ? method.Name.Substring(4) : method.Name, method.ReturnType, args);

        public static IEnumerable<XElement> Children(XElement element, string name)
        {
            if (ElementNames.TryGetValue(name, out string elementName)) name = elementName;
            return element?.Elements().Where(c => c.Name.LocalName == name) ?? Enumerable.Empty<XElement>();
        }

        public static object Read(XElement element, string member, Type type, object[] args)
        {
            if (type == typeof(bool) && member.EndsWith("Set")) return Children(element, member[..^3]).Any();
            if (type == typeof(int) && member.StartsWith("Get") && member.EndsWith("Count")) return Children(element, member[3..^5]).Count();
            if (member.StartsWith("Get") && args?.Length == 1) return Wrap(type, Children(element, member[3..]).ElementAt((int)args[0]));
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var child in Children(element, member[..^4])) list.Add(Wrap(type.GetGenericArguments()[0], child));
                return list;
            }
            if (type.IsInterface) return Children(element, member).Select(c => Wrap(type, c)).FirstOrDefault();
            if (member == "Value") return Parse((Children(element, "Value").FirstOrDefault() ?? element)?.Value, type);
            if (type == typeof(string)) return (string)element?.Attribute(char.ToLowerInvariant(member[0]) + member[1..]) ?? "";
            return Parse(Children(element, member).FirstOrDefault()?.Value, type);
        }

        static object Parse(string text, Type type)
        {
            text = text?.Trim();
            if (type == typeof(string)) return text ?? "";
            if (type == typeof(byte[])) return Convert.FromBase64String(text ?? "");
            if (string.IsNullOrEmpty(text)) return Activator.CreateInstance(type);
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(bool)) return text == "true" || text == "1";
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
