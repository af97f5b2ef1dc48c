/*
 * Saves one object to a file with BinaryFormatter and reads it back as type T. On reading, a
 * binder admits only T itself, primitive types, strings and arrays of those, and any other type
 * stops the load.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class BinS
{
	#region New Cool
	public static void WriteBin<T>(string filePath, T objectToWrite, bool append = false)
	{
		// In append mode the new object goes after those already in the file, but ReadBin opens at
		// the start and returns only the first one.
		using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
		{
			var binaryFormatter = new BinaryFormatter();
			binaryFormatter.Serialize(stream, objectToWrite);
		}
	}

	public static T ReadBin<T>(string filePath)
	{
		using (Stream stream = File.Open(filePath, FileMode.Open))
		{
			var binaryFormatter = new BinaryFormatter();
			binaryFormatter.Binder = new ExpectedTypeBinder(typeof(T));
			return (T)binaryFormatter.Deserialize(stream);
		}
	}
	#endregion

	sealed class ExpectedTypeBinder : SerializationBinder
	{
		readonly Type expected;

		public ExpectedTypeBinder(Type expected)
		{
			this.expected = expected;
		}

		public override Type BindToType(string assemblyName, string typeName)
		{
			// If the assembly-qualified name does not resolve, the bare type name is looked up in
			// the assembly that defines T.
			Type type = Type.GetType(typeName + ", " + assemblyName) ?? expected.Assembly.GetType(typeName);
			// A field of T whose type is a list or another class fails here, so the read throws
			// SerializationException.
			if (type != null && (type == expected || IsPlain(type) || (type.IsArray && IsPlain(type.GetElementType()))))
				return type;
			throw new SerializationException("Unexpected type in save data: " + typeName);
		}

		static bool IsPlain(Type type)
		{
			return type.IsPrimitive || type == typeof(string);
		}
	}
}
