// Stand-in for the native core library (core.dll): the file format in which the stand-in saves its
// own objects (a model, a geometry, a curve) and loads them back: each object's kind, owner,
// property bag, lists and payload, with the objects it owns and its children.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Text;

	/// <summary>
	/// Saves an object graph to a stream and reads it back. The graph is the object saved, the
	/// objects it owns and its children, and theirs in turn. References to objects outside the
	/// graph (e.g. the parent of the object saved), window handles and callbacks are not saved.
	/// Loaded objects keep their owners; those whose owner was not saved are owned by the loaded
	/// object, so deleting it deletes them all.
	/// </summary>
	internal static class ObjectFile
	{
		private const string Magic = "core stand-in objects";
		private const int Version = 1;

		private enum Tag : byte
		{
			Null,
			Boolean,
			Int32,
			Int64,
			Single,
			Double,
			String,
			Reference,
			Tuple,
			Enum,
			Struct,
			Primitive
		}

		private static readonly Dictionary<Type, bool> plain_ = new Dictionary<Type, bool>();

		// ------------------------------------------------------------------ saving

		/// <summary>
		/// Saves the object of a handle to a file found through the file systems. A failure is
		/// left pending.
		/// </summary>
		internal static void Save(HandleRef self, string path)
		{
			lock(Native.Sync)
			{
				NativeObject root = Native.Find(self);
				if(root == null)
					return;

				try
				{
					using(Stream stream = FileSystems.OpenStream(path, FileAccess.Write))
						Write(root, stream);
				}
				catch(IOException exception)
				{
					PendingException.Set(exception);
				}
				catch(UnauthorizedAccessException exception)
				{
					PendingException.Set(exception);
				}
			}
		}

		private static void Collect(NativeObject item, Dictionary<NativeObject, int> index, List<NativeObject> order)
		{
			if(item == null || item.Deleted || index.ContainsKey(item))
				return;

			index.Add(item, order.Count);
			order.Add(item);

			foreach(NativeObject owned in item.Owned.ToArray())
				Collect(owned, index, order);

			foreach(object child in Native.ListOf(item, "Child"))
				Collect(child as NativeObject, index, order);
		}

		internal static void Write(NativeObject root, Stream stream)
		{
			Dictionary<NativeObject, int> index = new Dictionary<NativeObject, int>();
			List<NativeObject> order = new List<NativeObject>();
			Collect(root, index, order);

			BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);
			writer.Write(Magic);
			writer.Write(Version);
			writer.Write(order.Count);

			foreach(NativeObject item in order)
			{
				writer.Write(item.Kind);
				int owner;
				writer.Write(item.Owner != null && index.TryGetValue(item.Owner, out owner) ? owner : -1);

				List<KeyValuePair<string, object>> entries = new List<KeyValuePair<string, object>>();
				foreach(KeyValuePair<string, object> entry in item.Bag)
					if(IsSaved(entry.Value, index))
						entries.Add(entry);

				writer.Write(entries.Count);
				foreach(KeyValuePair<string, object> entry in entries)
				{
					writer.Write(entry.Key);
					WriteValue(writer, entry.Value, index);
				}

				writer.Write(item.Lists.Count);
				foreach(string noun in new List<string>(item.Lists.Keys))
				{
					List<object> items = Native.ListOf(item, noun).FindAll(value => IsSaved(value, index));
					writer.Write(noun);
					writer.Write(items.Count);
					foreach(object value in items)
						WriteValue(writer, value, index);
				}

				byte[] payload = PayloadBytes(item.Payload);
				writer.Write(payload.Length);
				writer.Write(payload);
			}

			writer.Flush();
		}

		/// <summary>
		/// False for what does not outlive the process: handles, callbacks, objects outside the
		/// graph, and structures holding references.
		/// </summary>
		private static bool IsSaved(object value, Dictionary<NativeObject, int> index)
		{
			if(value == null || value is string)
				return true;

			NativeObject item = value as NativeObject;
			if(item != null)
				return index.ContainsKey(item);

			object[] tuple = value as object[];
			if(tuple != null)
				return Array.TrueForAll(tuple, part => IsSaved(part, index));

			Type type = value.GetType();
			return type != typeof(IntPtr) && type != typeof(UIntPtr) && (type.IsEnum || type.IsPrimitive || (type.IsValueType && IsPlain(type)));
		}

		/// <summary>
		/// True for a structure made only of numbers, enums and such structures, which its bytes
		/// carry whole.
		/// </summary>
		private static bool IsPlain(Type type)
		{
			if(type.IsPrimitive || type.IsEnum)
				return type != typeof(IntPtr) && type != typeof(UIntPtr);

			if(!type.IsValueType)
				return false;

			lock(plain_)
			{
				bool result;
				if(plain_.TryGetValue(type, out result))
					return result;

				result = type.IsLayoutSequential || type.IsExplicitLayout;
				foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					result = result && IsPlain(field.FieldType);

				plain_[type] = result;
				return result;
			}
		}

		private static void WriteValue(BinaryWriter writer, object value, Dictionary<NativeObject, int> index)
		{
			if(value == null)
			{
				writer.Write((byte)Tag.Null);
				return;
			}

			NativeObject item = value as NativeObject;
			object[] tuple = value as object[];
			Type type = value.GetType();

			if(item != null)
			{
				writer.Write((byte)Tag.Reference);
				writer.Write(index[item]);
			}
			else if(tuple != null)
			{
				writer.Write((byte)Tag.Tuple);
				writer.Write(tuple.Length);
				foreach(object part in tuple)
					WriteValue(writer, part, index);
			}
			else if(value is string)
			{
				writer.Write((byte)Tag.String);
				writer.Write((string)value);
			}
			else if(value is bool)
			{
				writer.Write((byte)Tag.Boolean);
				writer.Write((bool)value);
			}
			else if(value is int)
			{
				writer.Write((byte)Tag.Int32);
				writer.Write((int)value);
			}
			else if(value is long)
			{
				writer.Write((byte)Tag.Int64);
				writer.Write((long)value);
			}
			else if(value is float)
			{
				writer.Write((byte)Tag.Single);
				writer.Write((float)value);
			}
			else if(value is double)
			{
				writer.Write((byte)Tag.Double);
				writer.Write((double)value);
			}
			else if(type.IsEnum)
			{
				writer.Write((byte)Tag.Enum);
				writer.Write(type.AssemblyQualifiedName);
				writer.Write(System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
			}
			else if(type.IsPrimitive)
			{
				writer.Write((byte)Tag.Primitive);
				writer.Write(type.AssemblyQualifiedName);
				writer.Write(System.Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			else
			{
				byte[] bytes = new byte[Marshal.SizeOf(type)];
				GCHandle pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
				try
				{
					Marshal.StructureToPtr(value, pin.AddrOfPinnedObject(), false);
				}
				finally
				{
					pin.Free();
				}

				writer.Write((byte)Tag.Struct);
				writer.Write(type.AssemblyQualifiedName);
				writer.Write(bytes.Length);
				writer.Write(bytes);
			}
		}

		/// <summary>
		/// The payload of an object, when its class can be serialized; nothing otherwise.
		/// </summary>
		private static byte[] PayloadBytes(object payload)
		{
			if(payload == null || !payload.GetType().IsSerializable)
				return new byte[0];

			using(MemoryStream memory = new MemoryStream())
			{
				new BinaryFormatter().Serialize(memory, payload);
				return memory.ToArray();
			}
		}

		// ------------------------------------------------------------------ loading

		/// <summary>
		/// Loads the object saved in a file found through the file systems. Its kind must be one
		/// of those given. A missing file leaves a pending FileNotFoundException, a file of
		/// another format or kind an InvalidDataException; the result is then zero.
		/// </summary>
		internal static IntPtr Load(string path, params string[] kinds)
		{
			lock(Native.Sync)
			{
				if(!FileSystems.Exists(path))
				{
					PendingException.Set(new FileNotFoundException("File not found: " + path, path));
					return IntPtr.Zero;
				}

				NativeObject root = null;
				try
				{
					using(Stream stream = FileSystems.OpenStream(path, FileAccess.Read))
						root = Read(stream, path);

					if(Array.IndexOf(kinds, root.Kind) < 0)
						throw new InvalidDataException(String.Format(CultureInfo.InvariantCulture, "{0} holds a {1}, not a {2}", path, root.Kind, String.Join(" or ", kinds)));

					return root.Handle;
				}
				catch(Exception exception)
				{
					if(root != null)
						Native.Free(root);

					if(exception is IOException || exception is UnauthorizedAccessException)
						PendingException.Set(exception);
					else if(exception is ArgumentException || exception is TypeLoadException || exception is FormatException || exception is InvalidCastException || exception is OverflowException || exception is System.Runtime.Serialization.SerializationException)
						PendingException.Set(new InvalidDataException(path + " is damaged", exception));
					else
						throw;

					return IntPtr.Zero;
				}
			}
		}

		internal static NativeObject Read(Stream stream, string path)
		{
			BinaryReader reader = new BinaryReader(stream, Encoding.UTF8);
			if(stream.Length < Magic.Length || reader.ReadString() != Magic || reader.ReadInt32() != Version)
				throw new InvalidDataException(path + " is not a file of saved objects");

			int count = reader.ReadInt32();
			if(count <= 0 || count > stream.Length)
				throw new InvalidDataException(path + " holds no object");

			List<NativeObject> objects = new List<NativeObject>();
			int[] owners = new int[count];
			try
			{
				for(int index = 0; index < count; ++index)
				{
					NativeObject item = Native.Create(reader.ReadString());
					objects.Add(item);
					owners[index] = reader.ReadInt32();

					int entries = reader.ReadInt32();
					for(int entry = 0; entry < entries; ++entry)
					{
						string key = reader.ReadString();
						item.Bag[key] = ReadValue(reader, count);
					}

					int lists = reader.ReadInt32();
					for(int list = 0; list < lists; ++list)
					{
						List<object> items = Native.ListOf(item, reader.ReadString());
						int length = reader.ReadInt32();
						for(int position = 0; position < length; ++position)
							items.Add(ReadValue(reader, count));
					}

					int size = reader.ReadInt32();
					if(size > 0)
						using(MemoryStream memory = new MemoryStream(reader.ReadBytes(size)))
							item.Payload = new BinaryFormatter().Deserialize(memory);
				}
			}
			catch
			{
				foreach(NativeObject item in objects)
					Native.Free(item);

				throw;
			}

			// Owners and references are set once every object exists.
			NativeObject root = objects[0];
			for(int index = 0; index < count; ++index)
			{
				NativeObject item = objects[index];
				if(item != root)
					Native.Adopt(owners[index] >= 0 && owners[index] < count ? objects[owners[index]] : root, item);

				foreach(string key in new List<string>(item.Bag.Keys))
					item.Bag[key] = Resolve(item.Bag[key], objects);

				foreach(List<object> list in item.Lists.Values)
					for(int position = 0; position < list.Count; ++position)
						list[position] = Resolve(list[position], objects);
			}

			return root;
		}

		/// <summary>
		/// A reference read before its object was made, standing for the object's index.
		/// </summary>
		private sealed class Forward
		{
			internal int Index;
		}

		private static object Resolve(object value, List<NativeObject> objects)
		{
			Forward forward = value as Forward;
			if(forward != null)
				return objects[forward.Index];

			object[] tuple = value as object[];
			if(tuple != null)
				for(int position = 0; position < tuple.Length; ++position)
					tuple[position] = Resolve(tuple[position], objects);

			return value;
		}

		private static Type TypeNamed(string name)
		{
			Type type = Type.GetType(name, false);
			if(type == null)
				throw new InvalidDataException("Unknown type " + name);

			return type;
		}

		private static object ReadValue(BinaryReader reader, int count)
		{
			Tag tag = (Tag)reader.ReadByte();
			switch(tag)
			{
				case Tag.Null:
					return null;

				case Tag.Boolean:
					return reader.ReadBoolean();

				case Tag.Int32:
					return reader.ReadInt32();

				case Tag.Int64:
					return reader.ReadInt64();

				case Tag.Single:
					return reader.ReadSingle();

				case Tag.Double:
					return reader.ReadDouble();

				case Tag.String:
					return reader.ReadString();

				case Tag.Reference:
				{
					int index = reader.ReadInt32();
					if(index < 0 || index >= count)
						throw new InvalidDataException("A reference leads out of the file");

					return new Forward { Index = index };
				}

				case Tag.Tuple:
				{
					object[] tuple = new object[reader.ReadInt32()];
					for(int position = 0; position < tuple.Length; ++position)
						tuple[position] = ReadValue(reader, count);

					return tuple;
				}

				case Tag.Enum:
				{
					Type type = TypeNamed(reader.ReadString());
					return Enum.ToObject(type, reader.ReadInt64());
				}

				case Tag.Primitive:
				{
					Type type = TypeNamed(reader.ReadString());
					return System.Convert.ChangeType(reader.ReadString(), type, CultureInfo.InvariantCulture);
				}

				case Tag.Struct:
				{
					Type type = TypeNamed(reader.ReadString());
					byte[] bytes = reader.ReadBytes(reader.ReadInt32());
					if(!IsPlain(type) || bytes.Length != Marshal.SizeOf(type))
						throw new InvalidDataException("A value of " + type + " does not fit");

					GCHandle pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
					try
					{
						return Marshal.PtrToStructure(pin.AddrOfPinnedObject(), type);
					}
					finally
					{
						pin.Free();
					}
				}

				default:
					throw new InvalidDataException("Unknown value in a file of saved objects");
			}
		}
	}
}
