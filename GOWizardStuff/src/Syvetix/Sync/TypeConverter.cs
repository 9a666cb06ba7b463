/*
 * Serves as the BinaryFormatter binder in GOSyncV1SettingsLoader.HasSettings and
 * CloudSettingsMapper.ToWizardState. BindToType resolves each type name the stream records, then
 * IsAllowed checks the resolved type and every type nested inside it. A failure throws
 * SerializationException, which aborts the whole Deserialize call.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Syvetix.Sync
{
    /// <summary>
    /// Binds the types of a saved wizard state: the state's own types, the connectors' types and the few
    /// framework types that the state holds. Any other type in the file is refused.
    /// </summary>
    public sealed class TypeConverter : SerializationBinder
    {
        private static readonly string[] FrameworkTypes = { "System.Collections.Generic.List`1", "System.Collections.Generic.Dictionary`2",
            "System.Collections.Generic.Queue`1", "System.Collections.Generic.KeyValuePair`2", "System.Collections.Generic.GenericEqualityComparer`1",
            "System.Collections.Generic.ObjectEqualityComparer`1", "System.Collections.Generic.EnumEqualityComparer`1", "System.Nullable`1",
            "System.DateTime", "System.TimeSpan", "System.Guid", "System.Decimal", "System.TimeZoneInfo", "System.TimeZoneInfo+AdjustmentRule",
            "System.TimeZoneInfo+TransitionTime" };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type;
            // Names starting with GOSync or GOWizardStuff are bound inside the loaded assembly
            // that holds GOWizState, whatever full name or version the stream recorded. Other
            // names resolve through Type.GetType, which returns null when the type cannot be
            // found.
            if (assemblyName.StartsWith("GOSync") || assemblyName.StartsWith("GOWizardStuff"))
            {
                var typeLoad = Assembly.GetAssembly(typeof(GOSync.GOWizState));
                assemblyName = typeLoad.FullName;
                type = typeLoad.GetType(typeName);
            }
            else
                type = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
            if (type == null || !IsAllowed(type))
                throw new SerializationException(String.Format("The type {0}, {1} is not part of a saved state.", typeName, assemblyName));
            return type;
        }

        /// <summary>
        /// Arrays are judged by their element type, and generics need every type argument to pass.
        /// For example, List&lt;int&gt; passes because int is primitive and List`1 is listed, while
        /// Dictionary&lt;string, object&gt; fails because System.Object is not listed. Types from
        /// the GOWizState or ActiveSyncInfo assemblies, or from any assembly whose name contains
        /// "Connector" in any case, pass outright.
        /// </summary>
        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsGenericType && !type.GetGenericArguments().All(IsAllowed))
                return false;
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
                return true;
            string assembly = type.Assembly.GetName().Name;
            if (type.Assembly == typeof(GOSync.GOWizState).Assembly || type.Assembly == typeof(QuaraNo.GOSyncWebSecureService.ActiveSyncInfo).Assembly
                || assembly.IndexOf("Connector", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            return FrameworkTypes.Contains((type.IsGenericType ? type.GetGenericTypeDefinition() : type).FullName);
        }
    }
}
