using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Syvetix.Sync
{
    public sealed class TypeConverter : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (assemblyName.StartsWith("GOSync") || assemblyName.StartsWith("GOWizardStuff"))
            {
                var typeLoad = Assembly.GetAssembly(typeof(GOSync.GOWizState));
                assemblyName = typeLoad.FullName;
                return typeLoad.GetType(typeName);
            }
            return Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));

        }
    }
}
