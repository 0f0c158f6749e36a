// Stand-in for the Unity configuration package's UnityConfigurationSection (not served), over the
// served Unity 5.11 container. Written from the Sdk's caller (ClassContainer):
// Containers["name"].Configure(container) registers the type mappings the host's "unity"
// section lists:
//   <unity>
//     <alias alias="IEmailClient" type="Namespace.IEmailClient, Assembly" />   (optional)
//     <container name="defaultContainer">
//       <register type="IEmailClient" mapTo="Namespace.EmailClient, Assembly" name="optional" />
//     </container>
//   </unity>
// Types are aliases or assembly-qualified type names; an xmlns attribute is ignored.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        private readonly ContainerElementCollection containers = new ContainerElementCollection();

        /// <summary>
        /// The containers of the section, by name.
        /// </summary>
        public ContainerElementCollection Containers
        {
            get { return containers; }
        }

        protected override void DeserializeSection(XmlReader reader)
        {
            reader.MoveToContent();
            XElement section = XElement.Load(reader.ReadSubtree());
            var aliases = new Dictionary<string, string>();
            foreach (XElement element in section.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "alias":
                        aliases[Attribute(element, "alias")] = Attribute(element, "type");
                        break;
                    case "container":
                        containers.Add(new ContainerElement(
                            (string)element.Attribute("name") ?? string.Empty,
                            element.Elements().Select(register => ReadRegistration(register, aliases)).ToList()));
                        break;
                    default:
                        throw new ConfigurationErrorsException("Unrecognized element '" + element.Name.LocalName + "' in the unity section.");
                }
            }
        }

        private static TypeRegistration ReadRegistration(XElement register, IDictionary<string, string> aliases)
        {
            if (register.Name.LocalName != "register")
            {
                throw new ConfigurationErrorsException("Unrecognized element '" + register.Name.LocalName + "' in a unity container.");
            }
            string type = Attribute(register, "type");
            string mapTo = (string)register.Attribute("mapTo") ?? type;
            return new TypeRegistration(ResolveName(type, aliases), ResolveName(mapTo, aliases), (string)register.Attribute("name"));
        }

        private static string ResolveName(string name, IDictionary<string, string> aliases)
        {
            string typeName;
            return aliases.TryGetValue(name, out typeName) ? typeName : name;
        }

        private static string Attribute(XElement element, string name)
        {
            var attribute = element.Attribute(name);
            if (attribute == null)
            {
                throw new ConfigurationErrorsException("The unity element '" + element.Name.LocalName + "' lacks the attribute '" + name + "'.");
            }
            return attribute.Value;
        }
    }

    public class ContainerElementCollection
    {
        private readonly List<ContainerElement> containers = new List<ContainerElement>();

        /// <summary>
        /// The container of that name; null when the section has none.
        /// </summary>
        public ContainerElement this[string name]
        {
            get { return containers.FirstOrDefault(c => c.Name == name); }
        }

        internal void Add(ContainerElement container)
        {
            containers.Add(container);
        }
    }

    public class ContainerElement
    {
        private readonly IList<TypeRegistration> registrations;

        internal ContainerElement(string name, IList<TypeRegistration> registrations)
        {
            Name = name;
            this.registrations = registrations;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Registers the container's type mappings (types are loaded here, so a name that does
        /// not load throws).
        /// </summary>
        public void Configure(IUnityContainer container)
        {
            foreach (TypeRegistration registration in registrations)
            {
                container.RegisterType(
                    Type.GetType(registration.Type, true),
                    Type.GetType(registration.MapTo, true),
                    registration.Name);
            }
        }
    }

    internal class TypeRegistration
    {
        public TypeRegistration(string type, string mapTo, string name)
        {
            Type = type;
            MapTo = mapTo;
            Name = name;
        }

        public string Type { get; private set; }

        public string MapTo { get; private set; }

        public string Name { get; private set; }
    }
}
