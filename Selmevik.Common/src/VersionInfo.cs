/*
 * Data contract carrying an assembly's name, description and version as strings for serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Selmevik.Common
{
    [DataContract]
    public class VersionInfo
    {
        [DataMember]
        public string AssemblyName { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Version { get; set; }
    }
}
