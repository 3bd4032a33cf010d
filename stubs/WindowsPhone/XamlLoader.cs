// Stand-in for the phone's XAML reader (part of the Microsoft.Phone stand-in): reads the XAML that
// the build embeds, creates each element, sets its attributes (string, number, bool, enum), hooks
// its events to the component's methods, registers its name and adds its children. A DataTemplate
// is kept unread; an element or attribute that it does not know is an error.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        private static XElement Read(Assembly assembly, Uri uri)
        {
            string path = uri.OriginalString.TrimStart('/');
            path = path.Substring(path.IndexOf(";component/") + 1).Replace("component/", "");
            using (IO.Stream stream = assembly.GetManifestResourceStream(path))
                return XElement.Load(stream ?? throw new IO.FileNotFoundException("No XAML for " + uri));
        }

        /// <summary>The x:Class of the XAML at uri in the app's assembly.</summary>
        internal static string ClassOf(Assembly assembly, Uri uri)
        {
            return (string)Read(assembly, uri).Attribute(X + "Class");
        }

        internal static void Load(object component, Uri uri)
        {
            Fill(component, Read(component.GetType().Assembly, uri), component);
        }

        private static void Fill(object target, XElement element, object component)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.IsNamespaceDeclaration || attribute.Name == X + "Class")
                    continue;
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)component).Names[attribute.Value] = target;
                    ((FrameworkElement)target).Name = attribute.Value;
                }
                else if (type.GetEvent(name) is EventInfo eventInfo)
                {
                    MethodInfo handler = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, component, handler));
                }
                else
                {
                    PropertyInfo property = type.GetProperty(name) ?? throw new InvalidOperationException(type.Name + " has no attribute " + name);
                    Type valueType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    // Values go only through Enum.Parse or Convert.ChangeType, so markup
                    // extensions such as {Binding} or {StaticResource} and values needing a type
                    // converter, such as brushes or thicknesses, fail here, while the phone's XAML
                    // parser resolves them.
                    property.SetValue(target, valueType.IsEnum ? Enum.Parse(valueType, attribute.Value)
                        : Convert.ChangeType(attribute.Value, valueType, CultureInfo.InvariantCulture));
                }
            }

            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    // A property element, such as Application.ApplicationLifetimeObjects.
                    PropertyInfo property = type.GetProperty(parts[1]) ?? throw new InvalidOperationException(type.Name + " has no property " + parts[1]);
                    foreach (XElement value in child.Elements())
                    {
                        if (property.GetValue(target) is IList list)
                            list.Add(Create(value, component));
                        else
                            property.SetValue(target, Create(value, component));
                    }
                }
                else if (target is StackPanel panel)
                    panel.Children.Add((FrameworkElement)Create(child, component));
                else if (target is ItemsControl itemsControl)
                    itemsControl.Items.Add(Create(child, component));
                else
                    ((ContentControl)target).Content = Create(child, component);
            }
        }

        private static object Create(XElement element, object component)
        {
            string space = element.Name.NamespaceName, name = element.Name.LocalName;
            Assembly phone = typeof(Application).Assembly;
            Type type = space == Presentation
                ? phone.GetType("System.Windows.Controls." + name) ?? phone.GetType("System.Windows." + name)
                : Type.GetType(space.Replace("clr-namespace:", "").Replace(";assembly=", "." + name + ", "));
            object created = Activator.CreateInstance(type ?? throw new InvalidOperationException("Unknown element " + element.Name));
            if (!(created is DataTemplate))
                Fill(created, element, component);
            return created;
        }
    }
}
