using System;

namespace SysaVo.ChartFX.Base
{
	/// <summary>
	/// How one object or collection is written and read. The UPPER_CASE names of the XML reader
	/// and the names the writers and the gauge files use stand for the same bits.
	/// </summary>
	[Flags]
	public enum ObjFlags
	{
		None = 0,
		Nothing = 0,
		/// <summary>No element of its own: the members are written inline, prefixed by its name.</summary>
		AppendName = 1,
		Inline = 1,
		APPEND_ELEMENT_NAME = 1,
		/// <summary>No element of its own: the object is read or written where the store stands.</summary>
		Unit = 2,
		USE_DELEGATE = 2,
		/// <summary>The items of a collection are written and read.</summary>
		Contents = 4,
		PersistContents = 4,
		Enumeration = 4,
		INITIALIZE_LIST = 4,
		UseCreateObject = 4,
		NotSerializePropsDefValues = 4,
		/// <summary>An array whose elements carry their index.</summary>
		Array = 8,
		Indices = 8,
		ListIndexed = 8,
		INITIALIZE_ARRAY_ELEMENTS = 8,
		/// <summary>The reader builds a new object even where the caller passes one.</summary>
		NoOverride = 16,
		/// <summary>The reader leaves the object the caller passes as it is built.</summary>
		DONT_BUILD_OBJECT = 32,
		/// <summary>The assembly of the type is written with it.</summary>
		Version = 64,
		/// <summary>The type is known to the reader, so the writer leaves it out.</summary>
		New = 128,
		_Initted = 128,
		EnumAsString = 128,
		/// <summary>The object already exists where it is read: only its content is stored.</summary>
		Content = 256,
		SafeType = 256,
		SubObject = 256,
		Persistable = 256,
		PersistCount = 256,
		Store = 256,
		Style = 256,
		NeverExpand = 256,
		Ref = 256,
		/// <summary>The items of a collection are all of its item type, so theirs is not stored.</summary>
		NotSerializeItself = 512,
		/// <summary>The value is the index of an object read earlier.</summary>
		CLONE_OBJECT = 1024,
	}

	/// <summary>Flags of a whole store.</summary>
	[Flags]
	public enum PersFlags
	{
		/// <summary>A value that is missing keeps what the object holds instead of its default.</summary>
		PERS_INIT = 1,
		CALC_INIT = 2,
		IsWriting = 4,
		/// <summary>Assembly names are written in full, with version and public key.</summary>
		PublicKeys = 8,
		Tiny = 16,
		Standalone = 32,
		Template = 64,
		ReadOnly = 128,
		Copy = 256,
		/// <summary>Only the values the user set are stored.</summary>
		ShowEditableProperties = 512,
		MemberProperty = 512,
		InStyle = 512,
	}
}
