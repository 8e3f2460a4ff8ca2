using System;
using System.Drawing;
using System.Globalization;

namespace SysaVo.ChartFX.Base
{
	/// <summary>
	/// One store that an object saves itself to and loads itself from: the same calls write when
	/// the store is a writer and read when it is a reader.
	/// </summary>
	public interface IPersistBase
	{
		PersFlags Flags { get; set; }
		int FileMask { get; set; }
		int FileContents { get; set; }
		int FileVersion { get; set; }
		CultureInfo Culture { get; set; }
		EventHandler CreateDelegate { get; set; }

		bool Start(object objMain, string sSignature, PersFlags flagsInit, EventHandler createDelegate);
		void End();
		bool CanSerialize(string name);
		bool OpenElement(string name);
		void CloseElement();

		bool Serialize(string name, ref bool val, bool defVal);
		bool Serialize(string name, ref int val, int defVal);
		bool Serialize(string name, ref short val, short defVal);
		bool Serialize(string name, ref double val, double defVal);
		bool Serialize(string name, ref float val, float defVal);
		bool Serialize(string name, ref string val);
		bool Serialize(string name, ref string val, string defVal);
		bool Serialize(string name, ref Color val);
		bool Serialize(string name, ref Color val, Color defVal);
		bool Serialize(string name, ref Image val);
		bool Serialize(string name, ref Image val, ObjFlags flags);
		Enum Serialize(string name, Enum val, Enum defVal);
		object Serialize(string name, object val, string className, ObjFlags flags);
		object SerializeAsFont(string name, object val, ObjFlags flags);
	}

	/// <summary>An object that saves and loads its state through an IPersistBase.</summary>
	public interface IPersistable
	{
		void Serialize(bool read, IPersistBase persist);
	}

	/// <summary>A collection whose items are addressed by index tuples when persisted.</summary>
	public interface IListPersist
	{
		int GetIndexes(out string[] indexNames);
		void EnumaratedItemToIndex(object item, out int[] indexes, out object value);
		object AddNewItem(int[] indexes);
		void AddNewItem(int[] indexes, object value);
		void Clear();
	}

	/// <summary>Lets the creator of a store supply the object a reader builds for a type.</summary>
	public class CreateSerializedObjectEventArgs : EventArgs
	{
		public CreateSerializedObjectEventArgs(Type type)
		{
			Type = type;
		}

		public Type Type { get; }

		public object Object { get; set; }
	}
}
