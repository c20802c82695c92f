// Stand-in for Silverlight's XAML reader: builds a page, the application or a template from the XAML
// the app embeds. Only what the app's XAML uses: x:Name, properties, event handlers on the page,
// property elements, attached properties that have a setter, resources, {StaticResource} (null for
// a phone theme style) and one-way {Binding} with Converter, ConverterParameter and StringFormat.
// Properties that only change the look (margins, fonts, brushes, rows) are not kept.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly string[] PresentationNamespaces = { "System.Windows", "System.Windows.Controls", "System.Windows.Documents" };

        public static void Load(object component, Assembly assembly, string resource)
        {
            XElement root;
            using (Stream stream = assembly.GetManifestResourceStream(resource))
                root = XDocument.Load(stream).Root;
            Dictionary<string, object> names = new Dictionary<string, object>();
            FrameworkElement element = component as FrameworkElement;
            if (element != null)
                element.NameScope = names;
            Apply(component, root, component, names);
        }

        public static object Create(XElement e, object component, Dictionary<string, object> names)
        {
            Type type = Resolve(e.Name.Namespace, e.Name.LocalName, component);
            if (type == null)
                throw new NotSupportedException("The phone stand-in has no " + e.Name);
            if (type == typeof(DataTemplate))
                return new DataTemplate { Xaml = e.Elements().FirstOrDefault(), Component = component };
            object created = Activator.CreateInstance(type);
            Apply(created, e, component, names);
            return created;
        }

        private static void Apply(object target, XElement e, object component, Dictionary<string, object> names)
        {
            Type type = target.GetType();
            foreach (XAttribute a in e.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = a.Name.LocalName;
                if (a.Name.Namespace == X)
                {
                    if (name == "Name")
                    {
                        names[a.Value] = target;
                        if (target is FrameworkElement)
                            ((FrameworkElement)target).Name = a.Value;
                    }
                    continue;
                }
                int dot = name.IndexOf('.');
                if (dot > 0)
                {
                    XNamespace owner = a.Name.Namespace == XNamespace.None ? Presentation : a.Name.Namespace;
                    MethodInfo attached = Setter(Resolve(owner, name.Substring(0, dot), component), name.Substring(dot + 1));
                    object value;
                    if (attached != null && TryConvert(a.Value, attached.GetParameters()[1].ParameterType, out value))
                        attached.Invoke(null, new[] { target, value });
                    continue;
                }
                if (a.Name.Namespace != XNamespace.None)
                    continue;
                EventInfo ev = type.GetEvent(name);
                if (ev != null)
                {
                    MethodInfo handler = component.GetType().GetMethod(a.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, component, handler));
                    continue;
                }
                // An attribute that names no event or property of the target is skipped here
                // without a word, whereas Silverlight's XAML parser raises a parse error for it.
                PropertyInfo property = type.GetProperty(name);
                if (property != null)
                    SetText(target, property, a.Value, component);
            }
            foreach (XElement child in e.Elements())
            {
                string name = child.Name.LocalName;
                int dot = name.IndexOf('.');
                if (dot > 0)
                {
                    Type owner = Resolve(child.Name.Namespace, name.Substring(0, dot), component);
                    PropertyInfo property = owner != null && owner.IsInstanceOfType(target) ? type.GetProperty(name.Substring(dot + 1)) : null;
                    MethodInfo attached = Setter(owner, name.Substring(dot + 1));
                    if (property != null)
                        Fill(target, property, child, component, names);
                    else if (attached != null)
                        attached.Invoke(null, new[] { target, Create(child.Elements().Single(), component, names) });
                    continue;
                }
                ContentPropertyAttribute content = (ContentPropertyAttribute)Attribute.GetCustomAttribute(type, typeof(ContentPropertyAttribute), true);
                if (content == null)
                    throw new NotSupportedException(type.Name + " takes no child elements in the phone stand-in");
                PropertyInfo contentProperty = type.GetProperty(content.Name);
                object value = Create(child, component, names);
                IList list = contentProperty.GetValue(target) as IList;
                if (list != null && !contentProperty.CanWrite)
                    list.Add(value);
                else
                    contentProperty.SetValue(target, value);
            }
        }

        /// <summary>A property element: one value to set, or entries for a list or a dictionary.</summary>
        private static void Fill(object target, PropertyInfo property, XElement element, object component, Dictionary<string, object> names)
        {
            if (property.CanWrite)
            {
                property.SetValue(target, Create(element.Elements().Single(), component, names));
                return;
            }
            object collection = property.GetValue(target);
            foreach (XElement item in element.Elements())
            {
                if (collection is IDictionary)
                    ((IDictionary)collection)[(string)item.Attribute(X + "Key")] = Create(item, component, names);
                else
                    ((IList)collection).Add(Create(item, component, names));
            }
        }

        /// <summary>An attached property's static setter, such as TransitionService.SetNavigationOutTransition; null when the owner has none.</summary>
        private static MethodInfo Setter(Type owner, string property)
        {
            return owner == null ? null : owner.GetMethod("Set" + property, BindingFlags.Static | BindingFlags.Public);
        }

        private static void SetText(object target, PropertyInfo property, string text, object component)
        {
            if (text.StartsWith("{") && !text.StartsWith("{}"))
            {
                object extension = Extension(text, component);
                if (extension is Binding)
                    ((DependencyObject)target).Bind(property.Name, (Binding)extension);
                else if (property.CanWrite && (extension != null || !property.PropertyType.IsValueType))
                    property.SetValue(target, extension);
                return;
            }
            // A value that starts with the {} escape reaches TryConvert with the {} still on it,
            // whereas XAML drops the escape and keeps only the text after it.
            object value;
            if (property.CanWrite && TryConvert(text, property.PropertyType, out value))
                property.SetValue(target, value);
        }

        /// <summary>
        /// Only strings, enums, bools, doubles and URIs are converted; for any other type, such as
        /// int or Thickness, the value is dropped and the property keeps its old value, where
        /// Silverlight converts these through type converters.
        /// </summary>
        private static bool TryConvert(string text, Type type, out object value)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            value = null;
            if (type == typeof(string) || type == typeof(object))
                value = text;
            else if (type.IsEnum)
                value = Enum.Parse(type, text);
            else if (type == typeof(bool))
                value = bool.Parse(text);
            else if (type == typeof(double))
                value = double.Parse(text, CultureInfo.InvariantCulture);
            else if (type == typeof(Uri))
                value = new Uri(text, UriKind.RelativeOrAbsolute);
            return value != null;
        }

        /// <summary>{StaticResource Key} or {Binding Path, Converter=..., ConverterParameter=..., StringFormat=...}.</summary>
        private static object Extension(string text, object component)
        {
            string body = text.Substring(1, text.Length - 2).Trim();
            int space = body.IndexOf(' ');
            string kind = space < 0 ? body : body.Substring(0, space);
            string rest = space < 0 ? "" : body.Substring(space + 1).Trim();
            if (kind == "StaticResource")
                return Resource(rest, component);
            if (kind != "Binding")
                throw new NotSupportedException("The phone stand-in reads no {" + kind + "}");
            Binding binding = new Binding();
            foreach (string argument in Arguments(rest))
            {
                int equals = argument.IndexOf('=');
                if (equals < 0)
                {
                    binding.Path = new PropertyPath(argument);
                    continue;
                }
                string key = argument.Substring(0, equals).Trim();
                string value = argument.Substring(equals + 1).Trim();
                if (value.StartsWith("'") && value.EndsWith("'"))
                    value = value.Substring(1, value.Length - 2);
                // Keys other than these four, such as Mode or ElementName, are read and dropped,
                // so every binding stays a one-way path binding; Silverlight applies them.
                if (key == "Path")
                    binding.Path = new PropertyPath(value);
                else if (key == "Converter")
                    binding.Converter = (IValueConverter)Extension(value, component);
                else if (key == "ConverterParameter")
                    binding.ConverterParameter = value;
                else if (key == "StringFormat")
                    binding.StringFormat = value.StartsWith("{}") ? value.Substring(2) : value;
            }
            return binding;
        }

        /// <summary>Splits on the commas that are outside quotes and braces.</summary>
        private static IEnumerable<string> Arguments(string text)
        {
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i == text.Length || (text[i] == ',' && depth == 0 && !quoted))
                {
                    string argument = text.Substring(start, i - start).Trim();
                    if (argument.Length > 0)
                        yield return argument;
                    start = i + 1;
                }
                else if (text[i] == '\'')
                    quoted = !quoted;
                else if (text[i] == '{' && !quoted)
                    depth++;
                else if (text[i] == '}' && !quoted)
                    depth--;
            }
        }

        private static object Resource(string key, object component)
        {
            FrameworkElement element = component as FrameworkElement;
            object value = element != null ? element.Resources[key] : null;
            return value ?? Application.Current.Resources[key];
        }

        private static Type Resolve(XNamespace ns, string name, object component)
        {
            Assembly stand = typeof(XamlLoader).Assembly;
            if (ns == Presentation)
                return PresentationNamespaces.Select(n => stand.GetType(n + "." + name)).FirstOrDefault(t => t != null);
            if (!ns.NamespaceName.StartsWith("clr-namespace:"))
                return null;
            string full = ns.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0] + "." + name;
            return stand.GetType(full) ?? component.GetType().Assembly.GetType(full);
        }
    }
}
