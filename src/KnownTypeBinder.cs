/*
 * Lets Json.NET resolve types by simple name against the list passed to SetKnownTypes, and writes
 * names without an assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Serialization;

public sealed class KnownTypeBinder : ISerializationBinder
{
	private IList<Type> _knownTypes;

	public IList<Type> GetKnownTypes()
	{
		return _knownTypes;
	}

	public void SetKnownTypes(IList<Type> knownTypes)
	{
		_knownTypes = knownTypes;
	}

	public Type BindToType(string assemblyName, string typeName)
	{
		string x = typeName;
		// Throws if two known types share the name, and returns null if none matches.
		return GetKnownTypes().SingleOrDefault((Type y) => y.Name == x);
	}

	public void BindToName(Type serializedType, out string assemblyName, out string typeName)
	{
		assemblyName = null;
		typeName = serializedType.Name;
	}
}
