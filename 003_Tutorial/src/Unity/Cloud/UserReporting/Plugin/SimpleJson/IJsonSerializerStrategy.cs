using System;

namespace Unity.Cloud.UserReporting.Plugin.SimpleJson
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("SimpleJson.Portable", "0.7.1+21f6938657b97b2deb16988cbf675c16fdae3299")]
	public interface IJsonSerializerStrategy
	{
		bool TrySerializeNonPrimitiveObject(object input, out object output);
		object DeserializeObject(object value, Type type);
	}
}
