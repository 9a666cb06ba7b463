// Stand-in for outside services (not part of the product): makes a class that implements one of QuaraNo's
// service contracts and hands each call to the stand-in object's method of the same name; operations the
// stand-in does not serve have no such method and answer with a fault.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace ServiceStandIn
{
    public static class ContractHost
    {
        static readonly Dictionary<string, object> targets = new Dictionary<string, object>();
        static readonly ModuleBuilder module = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("ServiceStandIn.Contracts"), AssemblyBuilderAccess.Run).DefineDynamicModule("Contracts");

        public static Type Implement(Type contract, object target)
        {
            lock (targets)
            {
                targets[contract.FullName] = target;
                TypeBuilder tb = module.DefineType("StandIn." + contract.Name + targets.Count, TypeAttributes.Public | TypeAttributes.Class, typeof(object), new[] { contract });
                tb.DefineDefaultConstructor(MethodAttributes.Public);
                foreach (MethodInfo m in contract.GetMethods())
                {
                    ParameterInfo[] ps = m.GetParameters();
                    Type[] types = Array.ConvertAll(ps, p => p.ParameterType);
                    MethodBuilder mb = tb.DefineMethod(m.Name, MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot, m.ReturnType, types);
                    ILGenerator il = mb.GetILGenerator();
                    il.Emit(OpCodes.Ldstr, contract.FullName);
                    il.Emit(OpCodes.Ldstr, m.Name);
                    il.Emit(OpCodes.Ldc_I4, ps.Length);
                    il.Emit(OpCodes.Newarr, typeof(object));
                    for (int i = 0; i < ps.Length; i++)
                    {
                        il.Emit(OpCodes.Dup);
                        il.Emit(OpCodes.Ldc_I4, i);
                        il.Emit(OpCodes.Ldarg, i + 1);
                        if (types[i].IsValueType)
                            il.Emit(OpCodes.Box, types[i]);
                        il.Emit(OpCodes.Stelem_Ref);
                    }
                    il.Emit(OpCodes.Call, typeof(ContractHost).GetMethod("Call"));
                    if (m.ReturnType == typeof(void))
                        il.Emit(OpCodes.Pop);
                    else
                        il.Emit(OpCodes.Unbox_Any, m.ReturnType);
                    il.Emit(OpCodes.Ret);
                    tb.DefineMethodOverride(mb, m);
                }
                return tb.CreateType();
            }
        }

        public static object Call(string contract, string operation, object[] args)
        {
            object target;
            lock (targets)
                target = targets[contract];
            MethodInfo m = target.GetType().GetMethod(operation, BindingFlags.Public | BindingFlags.Instance);
            if (m == null)
                throw new NotSupportedException("The stand-in does not serve " + operation + ".");
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                Console.WriteLine(operation + " failed: " + ex.InnerException.Message);
                throw ex.InnerException;
            }
        }
    }
}
