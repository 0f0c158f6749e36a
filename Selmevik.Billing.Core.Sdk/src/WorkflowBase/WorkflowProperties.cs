using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Selmevik.Billing.Core.Sdk.WorkflowBase
{
    /// <summary>
    /// Data contract for dynamic proeprties for worklows defined in Billing DS.
    /// In child class define mandatory fields that have to be filled before for execution in orderitem
    /// and that will be gathered in Billing DS GUI for order item.
    /// For example: 
    /// [Mandatory]
    /// [Persistant]
    /// APIKey String
    /// </summary>
    [DataContract]
    public abstract class WorkflowProperties
    {
        /// <summary>
        /// Serialize properties to json.
        /// </summary>
        /// <returns>Json string with serialized properties.</returns>
        public virtual string ToJSON()
        {
            var serializer = new DataContractJsonSerializer(this.GetType());
            var memoryStream = new MemoryStream();
            serializer.WriteObject(memoryStream, this);
            // The stream is rewound because WriteObject leaves the position at the end, and a read
            // from there would return an empty string.
            memoryStream.Position = 0;
            var streamReader = new StreamReader(memoryStream);
            return streamReader.ReadToEnd();
        }

        /// <summary>
        /// Deserialize WorkflowProperties object from json.
        /// </summary>
        /// <param name="json">Json string with serialized WorkflowProperties.</param>
        public virtual void FromJSON(string json)
        {
            var serializer = new DataContractJsonSerializer(this.GetType());
            var memoryStream = new MemoryStream();
            using (var streamWriter = new StreamWriter(memoryStream))
            {
                streamWriter.Write(json);
                streamWriter.Flush();
                memoryStream.Position = 0;
                var deserializedObject = serializer.ReadObject(memoryStream);
                // Values are copied onto this instance so that callers holding a reference see the
                // loaded data; every public field and property of the runtime type is overwritten.
                if (deserializedObject is WorkflowProperties)
                {
                    foreach (var field in deserializedObject.GetType().GetFields())
                    {
                        field.SetValue(this, field.GetValue(deserializedObject));
                    }
                    foreach (var property in deserializedObject.GetType().GetProperties())
                    {
                        // This assumes every public property is writable, because SetValue fails
                        // on a property that has no setter.
                        property.SetValue(this, property.GetValue(deserializedObject, null), null);
                    }
                }
            }
        }
    }
}
