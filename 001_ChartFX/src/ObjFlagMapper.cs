/*
 * Stateless helpers for rebuilding persisted objects. They find a type by name in an assembly, and
 * create an instance through a caller's delegate or a parameterless constructor. They load an
 * assembly from a partial name after rewriting its product segment, and clear or fill a collection
 * through IList or a reflected Clear or Add. Arrays get their own fallbacks because they have no
 * parameterless constructor.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using SysaVo.ChartFX.Base;

internal sealed class ObjFlagMapper
{
	// helper methods:

	public static Type ResolveType(Assembly assembly, string typeName)
	{
		Type type = assembly.GetType( typeName );
		if( type != null )
			return type;
		if( typeName.EndsWith( "[]" ) )
		{
			if( typeName.StartsWith( "System." ) )
			{
				// Drops the 7-character namespace and the two brackets: System.Int32[] has length
				// 14, so Substring(7, 5) gives Int32; only int and double arrays are recognised
				// here, and any other name returns null.
				typeName = typeName.Substring(7, typeName.Length - 9);
				if( typeName == "Int32" )
					return typeof( int[] );
				if( typeName == "Double" )
					return typeof( double[] );
			}
		}
		return null;
	}

	public static ObjFlags NormalizeFlags(ObjFlags flags)
	{
		// Keeps only bit 64 and adds 384 when bit 512 is set; all other bits are dropped, so
		// 512|64|1 gives 64|384, which is 448, and 1 alone gives None.
		ObjFlags f = flags & (ObjFlags)64;
		if( ( flags & (ObjFlags)512 ) != ObjFlags.None )
			f |= (ObjFlags)384;
		return f;
	}

	public static object CreateInstance(Type type, EventHandler createDlgt)
	{
		if( createDlgt != null )
		{
			// The delegate gets a null sender and may put a ready object in args.Object; leaving
			// it null falls through to the reflection path below.
			CreateSerializedObjectEventArgs args = new CreateSerializedObjectEventArgs( type );
			createDlgt.Invoke( null, args );
			object newobj = args.Object;
			if( newobj != null )
				return newobj;
		}
		ConstructorInfo ci = type.GetConstructor( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null/*ParameterModifier[]*/ );
		// Arrays have no parameterless constructor, so they land here and come back as zero-length
		// arrays of their element type, or null if that type cannot be found.
		if( ci == null )
		{
			// special case - arrays:
			string typeName = type.FullName;
			if( typeName.EndsWith( "[]" ) )
			{
				typeName = typeName.Substring( 0, typeName.Length - 2 );
				if( typeName.StartsWith( "System." ) )
				{
					if( typeName == "System.Int32" )
						return new int[ 0 ];
					if( typeName == "System.Double" )
						return new double[ 0 ];
				}
				Type lType = type.Assembly.GetType( typeName );
				if( lType != null )
					return Array.CreateInstance( lType, 0 );
			}
			return null;
		}
		return ci.Invoke( BindingFlags.Default, null, new object[0], CultureInfo.InvariantCulture );
	}

	public static Assembly LoadAssembly(string typeName)
	{
		// first get the assembly name part:
		int len = typeName.IndexOf( ',' );
		string assemblyName = typeName;
		if( len != -1 )
			assemblyName = typeName.Substring( 0, len );
		// assemblies that are known from missing version numbers:
		if( assemblyName == "mscorlib" )
			return typeof( Int32 ).Assembly;
		if( assemblyName == "System.Drawing" )
			return typeof( System.Drawing.Color ).Assembly;
		if( assemblyName == "System.Windows.Forms" )
			return typeof( System.Windows.Forms.BorderStyle ).Assembly;

		// add version, culture and PublicKeyToken when missing from typename:
		assemblyName = ModifyAssemblyName( assemblyName );
		// With a comma, everything from the first comma on is kept as the caller wrote it; without
		// one, a fixed version, key token and culture are appended to the rewritten name.
		if( len != -1 )
		{
			// version number was specified, but is most probably wrong since version numbers are now
			// stored in the assembly itself, so we only keep the assembly name part, and the complete
			// type name part
			typeName = string.Format( 
				CultureInfo.InvariantCulture, "{0}{1}", assemblyName, 
				typeName.Substring( len ) );
		}
		else
		{
			// complete type name with version nr:
			string assemblyVersion = ", Version=7.0.1500.0";
			string assemblyPublicKeyToken = ", PublicKeyToken=a1878e2052c08dce";
			string assemblyCulture = ", Culture=Neutral";
			typeName = assemblyName + assemblyVersion + assemblyPublicKeyToken + assemblyCulture;
		}
		
		return Assembly.Load(typeName);
	}


	/// <summary>
	/// Replaces the product segment that follows "ChartFX." with the platform name.
	/// </summary>
	public static string NormalizeAssemblyName(string assemblyName)
	{
		return ModifyAssemblyName(assemblyName);
	}

	/// <summary>
	/// A name Prefix.Old.Rest, where Prefix is the constant below, becomes Prefix.WinForms.Rest; a
	/// name without the prefix, or without a dot after it, is returned unchanged.
	/// </summary>
	private static string ModifyAssemblyName(string assemblyName)
	{
		// sample assembly name:
		// ChartFX.WinForms.Chart
		const string c_fxAssemblyPrefix = "ChartFX.";

		// locate "ChartFX." in the string
		int pos = assemblyName.IndexOf(c_fxAssemblyPrefix);
		
		// if we found it...
		if (pos >= 0)
		{
			// locate the second "."
			pos += c_fxAssemblyPrefix.Length;
			int pos2 = assemblyName.IndexOf('.', pos);
			
			// if we found it...
			if (pos2 >= 0)
			{
				// remove the text in between the two "."'s and replace it
				assemblyName = assemblyName.Remove(pos, pos2 - pos);
				assemblyName = assemblyName.Insert(pos, PlatformName);
			}
		}
		return assemblyName;
	}

	
	/// <summary>
	/// A null list throws on GetType. Other objects use a public method named Clear, found by name
	/// alone and called with no arguments; false means no such method exists.
	/// </summary>
	internal static bool TryClearList(Object list)
	{
		// list is IList?
		if( list is IList )
		{
			((IList)list).Clear();
			return true;
		}
		
		// look for "Clear"
		MethodInfo mi = list.GetType().GetMethod( "Clear" );
		if( mi == null )
			return false;
		mi.Invoke( list, BindingFlags.Default, null, new object[0], CultureInfo.InvariantCulture );
		return true;
	}


	/// <summary>
	/// Same lookup as TryClearList but for a public Add method, called with val as its only
	/// argument; whatever Add returns is ignored.
	/// </summary>
	internal static bool TryAddItem(Object list, Object val)
	{
		// list is IList?
		if( list is IList )
		{
			((IList)list).Add( val );
			return true;
		}
		
		// look for "Add"
		MethodInfo mi = list.GetType().GetMethod( "Add" );
		if( mi == null )
			return false;
		mi.Invoke( list, BindingFlags.Default, null, new object[1]{val}, CultureInfo.InvariantCulture );
		return true;
	}
	
	
	#region Properties

	#region PlatformName
	internal static string PlatformName
	{
		get { return "WinForms"; }
	}
	#endregion PlatformName

	#endregion
}
