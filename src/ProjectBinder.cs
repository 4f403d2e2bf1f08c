using HalconDotNet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace ZenviNo
{
    /// <summary>
    /// 项目、流程文件反序列化时只接受本程序、HALCON 及已加载插件的类型，以及它们所用的基本类型和集合
    /// </summary>
    internal class ProjectBinder : SerializationBinder
    {
        private static readonly Assembly[] s_programAssemblies = { typeof(Project).Assembly, typeof(HObject).Assembly };

        private static readonly Type[] s_systemTypes =
        {
            typeof(object), typeof(string), typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(Guid),
            typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>),
            EqualityComparer<string>.Default.GetType().GetGenericTypeDefinition(),
            EqualityComparer<object>.Default.GetType().GetGenericTypeDefinition(),
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName,
                name => AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name.Name), null, false);
            if (type == null || !IsAllowed(type))
                throw new SerializationException("文件中含有不允许的类型：" + typeName);
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.IsArray) return IsAllowed(type.GetElementType());
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
                return IsAllowed(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
            return type.IsPrimitive || type.IsEnum || s_systemTypes.Contains(type) || s_programAssemblies.Contains(type.Assembly)
                || PluginSerice.s_PluginDic.Values.Any(p => p.ModuleObjType.Assembly == type.Assembly);
        }
    }
}
