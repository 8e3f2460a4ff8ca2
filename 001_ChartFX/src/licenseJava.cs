using System;
using System.ComponentModel;
using System.Reflection;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Collections;
using System.Resources;
using System.Security;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Drawing;
using SysaVo.ChartFX.Base;

#region XmlWriterStream
internal sealed class XmlPersister: IPersistBase {
	public XmlPersister(Stream stream, CultureInfo culture) {
		m_writer = new StreamWriter(stream, Encoding.UTF8);
		m_flags = PersFlags.Standalone;
		m_sb = new StringBuilder(256);
		m_culture = culture == null ? CultureInfo.CurrentCulture : culture;
	}

	private void WriteLine(string text, params object[] x) {
		StringBuilder sb = new StringBuilder();
		sb.Append('\t', m_level);
		m_writer.Write(sb);
		if (x == null || x.Length == 0)
			m_writer.WriteLine(text);
		else
			m_writer.WriteLine(text, x); 
	}

	private bool SerializeValue(string s, object x, object d) {
		if (x != null && !x.Equals(d)) {
			if (m_sb.Length != 0) {
				m_writer.Write(m_sb);
				m_sb.Length = 0;
			}
			if (s != null)
				WriteLine(string.Format(m_culture, "<{2}{0}>{1}</{2}{0}>", s.ToUpper(m_culture), SecurityElement.Escape(x.ToString()), m_filter));
			else
				WriteLine(string.Format(m_culture, "{0}",SecurityElement.Escape(x.ToString())));
			return true;
		}
		return false;
	}

	public bool Serialize(string name, ref bool b, bool d) {
		return SerializeValue(name, b, d);
	}

	bool IPersistBase.Serialize(string name, ref int i, int d) {
		return SerializeValue(name, i, d);
	}

	bool IPersistBase.Serialize(string name, ref short i, short d) {
		return SerializeValue(name, i, d);
	}

	bool IPersistBase.Serialize(string name, ref double i, double d) {
		return SerializeValue(name, i, d);
	}

	bool IPersistBase.Serialize(string name, ref float i, float d) {
		return SerializeValue(name, i, d);
	}

	bool IPersistBase.Serialize(string name, ref Color clr, Color d) {
		if (!clr.Equals(d))
			if (clr.IsNamedColor)
				return SerializeValue(name, clr.Name, null);
			else
				return SerializeValue(name, "#" + clr.Name, null);
		return false;
	}

	bool IPersistBase.Serialize(string name, ref string str, string d) {
		return SerializeValue(name, str, d);
	}

	bool IPersistBase.Serialize(string name, ref Image img, ObjFlags flags) {
		if (img == null)
			return false;
		using (MemoryStream stream = new MemoryStream()) {
			img.Save(stream, img.RawFormat);
			stream.Position = 0;
			using (BinaryReader r = new BinaryReader(stream)) {
				byte[] buf = r.ReadBytes((int)stream.Length);
				string s = Convert.ToBase64String(buf);
				((IPersistBase)this).Serialize(name, ref s);
			}
		}
		return true;
	}

	public bool Serialize(string name, ref Color clr) {
		return ((IPersistBase)this).Serialize(name, ref clr, Color.Empty);
	}

	bool IPersistBase.Serialize(string name, ref string str) {
		return ((IPersistBase)this).Serialize(name, ref str, null);
	}

	bool IPersistBase.Serialize(string name, ref Image img) {
		return ((IPersistBase)this).Serialize(name, ref img, ObjFlags.None);
	}

	public object SerializeAsFont(string name, object x, ObjFlags flags) {
		if (x == null)
			return null;
		
		Font font = (Font)x;
		int len = m_sb.Length;
		m_sb.Append('\t', m_level++);
		m_sb.Append(string.Format(m_culture, "<{0}>\r\n", name.ToUpper(m_culture)));
		String sname = font.Name;
		float size = font.Size;
		Boolean bold = font.Bold;
		Boolean italic = font.Italic;
		Boolean underline = font.Underline;
		Boolean strikeout = font.Strikeout;
		SerializeValue("Name", sname, "Arial");
		SerializeValue("Size", (double)size, 8.0);
		SerializeValue("Bold", bold, false);
		SerializeValue("Italic", italic, false);
		SerializeValue("Underline", underline, false);
		SerializeValue("Strikeout", strikeout, false);
		m_level--;
		if (m_sb.Length == 0)
			WriteLine("</{0}>", name.ToUpper(m_culture));
		else
			m_sb.Length = len;

		return x;
	}

	public Enum SerializeEnum(string name, Enum value, Enum d) {
		SerializeValue(name, value, d);
		return value;
	}

	Enum IPersistBase.Serialize(string name, Enum value, Enum d) {
		return SerializeEnum(name, value, d);
	}

	public object Serialize(string name, object x, string typeName, ObjFlags flags) {
		return SerializeObject(name, x, typeName, flags, null);
	}

	PersFlags IPersistBase.Flags {
		get { return m_flags; }
		set { m_flags = value; }
	}

	int IPersistBase.FileMask {
		get { return m_mask; }
		set { m_mask = value; }
	}

	int IPersistBase.FileContents {
		get { return m_mask; }
		set { m_mask = value; }
	}

	int IPersistBase.FileVersion {
		get { return m_version; }
		set { m_version = value; }
	}

	CultureInfo IPersistBase.Culture { 
		get { return m_culture; } 
		set { m_culture = value; }
	}

	public bool Start(object persistable, string rootName, PersFlags flags, EventHandler onError) {
		m_name = rootName;
		m_writer.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
		m_writer.WriteLine("<{0}>", m_name);
		m_level++;
		return true;
	}

	public void End() {
		m_level--;
		m_writer.WriteLine("</{0}>", m_name);
		m_writer.Flush();
	}

	public bool CanSerialize(string name) {
		return true;
	}

	EventHandler IPersistBase.CreateDelegate { get { return null; } set { } }

	public bool OpenElement(string name) {
		return false;
	}

	public void CloseElement() {
	}

	public object SerializeObject(string name, object x, string typeName, ObjFlags flags, object sub) {
		if (x == null)
			return null;
		bool isUnit = false;
		int index = m_sb.Length; // the current length of building string

		if (name != null && (flags & (ObjFlags.Unit | ObjFlags.AppendName)) == 0) {
			m_sb.Append('\t', m_level++);
			string uname = name.ToUpper(m_culture);
			if (typeName == null && (flags & ObjFlags.EnumAsString) == 0) {
				Type t = x.GetType();
				string ttype = t.ToString();
				Assembly a = t.Assembly;
				if ((flags & ObjFlags.Version) != 0 && a != this.GetType().Assembly) {
					m_sb.Append(string.Format(m_culture, "<{0} type=\"{1}\" assembly=\"{2}\">\r\n", uname, ttype, GetAssemblyKey(a)));
				} else {
					m_sb.Append(string.Format(m_culture, "<{0} type=\"{1}\">\r\n", uname, ttype));
				}
			} else {
				m_sb.Append(string.Format(m_culture, "<{0}>\r\n", uname));
			}
			isUnit = true;
		}
		if (x is IPersistable) {
			string save;
			if ((flags & ObjFlags.AppendName) != 0) {
				save = m_filter;
				string t = name.ToUpper(m_culture);
				if (m_filter != null)
					m_filter = m_filter + t;
				else
					m_filter = t;
			} else {
				save = null;
			}
			((IPersistable)x).Serialize(true, this);
			if ((flags & ObjFlags.AppendName) != 0)
				m_filter = save;
		}

		// ENUMERATION AND ITEMS
		if ((flags & (ObjFlags.Enumeration | ObjFlags.ListIndexed)) != 0) {
			IEnumerable enumeration = x as IEnumerable;
			IListPersist lp = x as IListPersist;
			if (enumeration != null) {
				string[] indexNames = null;
				int nIndexes = 0;
				if (lp != null)
					nIndexes = lp.GetIndexes(out indexNames);
				int seqIndex = 0;
				object item;
				ObjFlags fEnum = ObjFlagMapper.NormalizeFlags(flags);
				foreach (object o in enumeration) {
					if (o == null) {
						seqIndex++;
						continue;
					}
					item = o;
					int lenItem = m_sb.Length;
					m_sb.Append('\t', m_level++);
					Type t = o.GetType ();
					string ttype = t.ToString();
					if (typeName == null && ((fEnum & ObjFlags.EnumAsString) == 0)) {
						m_sb.Append(string.Format(m_culture, "<ITEM type=\"{0}\"", ttype));
					} else
                        m_sb.Append("<ITEM");
					
					if (lp != null) {
						int[] indexes;
						lp.EnumaratedItemToIndex(o, out indexes, out item);
						for (int i=0; i<nIndexes; i++) {
							int v = indexes != null ? indexes[i] : seqIndex;
							m_sb.Append(string.Format(m_culture, " {0}=\"{1}\"", indexNames[i], v));
						}
						m_sb.Append(">\r\n");
						Serialize(null, item, null, ObjFlags.None);
					} else {
						if ((flags & ObjFlags.ListIndexed) != 0) {
							m_sb.Append(string.Format(m_culture, " index=\"{0}\">\r\n", seqIndex));
						} else
							m_sb.Append(">\r\n");
						if (t.IsValueType) {
							TypeConverter tc = TypeDescriptor.GetConverter(t);
							SerializeValue(null, tc.ConvertTo(null, m_culture, item, typeof(string)), null);
						} else {
							if (item is string)
								SerializeValue(null, item as string, null);
							else
								Serialize(null, item, null, ObjFlags.None);
						}
					}
					m_level--;
					if (m_sb.Length == 0)
						WriteLine("</ITEM>");
					else
						m_sb.Length = lenItem;
					seqIndex++;
				}
			}
		}
		if (isUnit)
			m_level--;
		if (m_sb.Length == 0 ||  (flags & ObjFlags.Version) != 0) {
			if (isUnit) {
				m_writer.Write(m_sb);
				m_sb.Length = 0;
				WriteLine("</{0}>", name.ToUpper(m_culture));
			}
	
		} else
			m_sb.Length = index;
		return x;
	}

	internal string GetAssemblyKey(Assembly a) {
		return AssemblyNameFormatter.GetAssemblyName(a, ((m_flags & PersFlags.PublicKeys) != 0));
	}

	private TextWriter m_writer;
	private PersFlags m_flags;
	private int m_mask;
	private string m_name;
	private string m_filter;
	private StringBuilder m_sb;
	private int m_level;
	private int m_version;
	private CultureInfo m_culture;
}

#endregion

#region RegistryPersistStream
internal sealed class RegistryPersister: PersistBase {
    public RegistryPersister(Microsoft.Win32.RegistryKey ParentKey, string key) {
        m_subKey = ParentKey.OpenSubKey(key);
    }

    protected override object FindChildNode(string name) {
        return name;
    }

    protected override string ReadText(string name) {
        object o = m_subKey.GetValue(name);
        if (o == null)
            return null;
        return o.ToString();
    }

    protected override object SwapNode(object key) {
        Microsoft.Win32.RegistryKey k = m_subKey.OpenSubKey((string)key);
        if (k == null) return null;
        Microsoft.Win32.RegistryKey ret = m_subKey;
        m_subKey = k;
        return ret;
    }

    protected override void RestoreNode(object u) {
        m_subKey.Close(); 
        m_subKey = (Microsoft.Win32.RegistryKey)u;
    }

    protected override string GetNodeName(object key) {
        return (string)key;
    }

    protected override string GetAttributeValue(string name) {
        return ReadText(name);
    }

    protected override System.Collections.IEnumerable ChildNodes {
        get { return m_subKey.GetSubKeyNames(); }
    }

    protected override void ReleaseNode(object u) {
        Microsoft.Win32.RegistryKey k = u as Microsoft.Win32.RegistryKey;
        if (k != null)
            k.Close();
    }

    public override void End() {
        base.End();
        m_subKey.Close(); 
    }

    public override bool Start(object persistable, string rootName, PersFlags flags, EventHandler onError) {
        if (m_subKey == null)
            return false;
        return base.Start(persistable, rootName, flags, onError);
    }

    private Microsoft.Win32.RegistryKey m_subKey;
}

#endregion

#region Crypto
internal sealed class  RsaKeySigner : IDisposable {

	const string containerPrefix = "__##eldevex__";

	private RSACryptoServiceProvider m_rsa;

	private static RSACryptoServiceProvider NewRSA() {
		CspParameters parameters = new CspParameters();
        parameters.KeyContainerName = keyContainerName;
		parameters.Flags = CspProviderFlags.UseMachineKeyStore;
		RSACryptoServiceProvider sa;

		if (preferMachineStore) {
			try {
				sa  = new RSACryptoServiceProvider(parameters);
			} catch {
				try {
					sa = new RSACryptoServiceProvider();
				} catch {
					return null;
				}
			}
		} else {
			try {
				sa = new RSACryptoServiceProvider();
			} catch {
				try {
					sa = new RSACryptoServiceProvider(parameters);
				} catch {
					return null;
				}
			}
		}
		try {
			sa.PersistKeyInCsp = false;
		} catch {
		}
		return sa;
	}

	private static void RegisterRSAContainer() {
		Microsoft.Win32.RegistryKey key = null;
		try {
			key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryKeyPath, true);
			key.SetValue("CryptoKeyName", keyContainerName);
		} catch {}
		if (key != null)
			key.Close();
	}

	private static string ReadKey(string fileName) {
		StreamReader reader = File.OpenText(fileName);
		string key = reader.ReadToEnd();
		reader.Close();
		return key;
	}

	private static RSACryptoServiceProvider SCreateRSA() {
		RSACryptoServiceProvider sa = NewRSA();
		if (sa != null)
			return sa;

		if (registryKeyPath == null)
			return null;

		CultureInfo culture = CultureInfo.InvariantCulture;
		int i = 0;
		if (keyContainerName.StartsWith(containerPrefix)) {
			try {
				i = int.Parse(keyContainerName.Substring(containerPrefix.Length), culture);
				if (i == int.MaxValue)
					i = 1;
				else
					i++;
			} catch {}
		}
		keyContainerName = string.Format(culture, "{0}{1}", containerPrefix, i);
		sa = NewRSA();
		if (sa != null) {
			RegisterRSAContainer();
			return sa;
		}

		if (i == 0) {
			Random r = new Random();
			keyContainerName = string.Format(culture, "{0}{1}", containerPrefix, r.Next());
			sa = NewRSA();
			if (sa != null) {
				RegisterRSAContainer();
				return sa;
			}
		}
		return null;
	}

	private static RSACryptoServiceProvider SCreateRSAFromXml(string xml){
		RSACryptoServiceProvider sa = SCreateRSA();
		try {
			sa.FromXmlString(xml);
			return sa;
		} catch {
			return null;
		}
	}

	private static RSACryptoServiceProvider SCreateRSAFromFile(string fileName) {
		string key = ReadKey(fileName);
		return SCreateRSAFromXml(key);
	}

	private static void WriteKeyFiles(RSACryptoServiceProvider sa, string publicName, string privateName) {
		StreamWriter writer = File.CreateText(publicName);
		writer.Write(sa.ToXmlString(false));
		writer.Close();
		writer = File.CreateText(privateName);
		writer.Write(sa.ToXmlString(true));
		writer.Close();
	}

	public void Dispose() {
		if (m_rsa != null)
			m_rsa.Clear();
	}

	public RsaKeySigner() {
		m_rsa = SCreateRSA();
	}

	public RsaKeySigner(string fname) {
		m_rsa = SCreateRSAFromFile(fname);
	}

	public RsaKeySigner(string xml, int dummy) {
		m_rsa = SCreateRSAFromXml(xml);
	}

	public void SaveKeysToFiles(string publicName, string privateName) {
		WriteKeyFiles(m_rsa, publicName, privateName);
	}


	public string SignBytes(byte[] buf, bool includeText) {
		SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
		byte[] sgn = m_rsa.SignData(buf, sha);
		StringWriter stream = new StringWriter(CultureInfo.CurrentCulture);
		string s = Convert.ToBase64String(sgn);
		if (includeText) {
			string k = Convert.ToBase64String(buf);
			stream.Write(k);
			stream.Write("\r\n");
		}
		stream.Write(s);
		stream.Close();
		sha.Clear();
		return stream.ToString();
	}

	public string SignStream(Stream stream, bool includeText) {
		int size = (int)stream.Length;
		byte[] key = new byte[size];
		stream.Position = 0;
		stream.Read(key, 0, size);
		return SignBytes(key, includeText);
	}

	public int VerifySignature(string data, string key, ref LicenseFlags error) {
		byte[] d;
		byte[] signature;
		try {
			d = Convert.FromBase64String(data);
			signature = Convert.FromBase64String(key);
		} catch {
			error = LicenseFlags.DataConvert;
		    return 1;
		}
                                                                                                 
		SHA1CryptoServiceProvider sha;
		try {
			sha = new SHA1CryptoServiceProvider();
		}
		catch {
            error = LicenseFlags.SHA;
			return 1;
		}                                                                       
	                                                                    
		int result = 0;
	    if (m_rsa == null) {
		    sha.Clear();
		    error = LicenseFlags.VerifyHash;
		    return 1;
	    }
		try {
			byte[] hash = sha.ComputeHash(d);
			if (m_rsa.VerifyHash(hash, "1.3.14.3.2.26", signature))
				result = 0;
			else {
                error = LicenseFlags.VerifyException;
				result = 2;
			}
		} catch {
			error = LicenseFlags.VerifyHash;
            result = 1;
		}

		sha.Clear();
		return result;
	}

	internal static string registryKeyPath = null;
	internal static string keyContainerName = "SysaVo";
	internal static bool preferMachineStore = false;

}
#endregion

internal struct LicenseHelper {
	static internal string GetPublicKeyTokenHex(Assembly a) {
		if (a == null)
			return null;
		try {
			AssemblyName name = a.GetName();
			byte[] t = name.GetPublicKeyToken();
			if (t == null)
				return null;
			StringBuilder sb = new StringBuilder(t.Length);
			for (int i=0; i<t.Length; i++)
				sb.Append(t[i].ToString("x2", CultureInfo.InvariantCulture));
			return sb.ToString();
		} catch(SecurityException) {
			string n = a.FullName;
			int i = n.IndexOf("PublicKeyToken=");
			if (i==-1)
				return null;
			i += "PublicKeyToken=".Length;
			int iE = n.IndexOf(',', i);
			if (iE == -1)
				iE = n.Length;
			return n.Substring(i, iE - i);
		}
	}


	static internal string FindCallerAssemblyKey(Type type, string assembly) {
		StackTrace t = new StackTrace();
		for (int i=0; i<t.FrameCount; i++) {
			StackFrame f = t.GetFrame(i);
			MethodBase m = f.GetMethod();
			if (m.DeclaringType.Equals(type) && m.IsConstructor) {
				//actual caller
				Assembly sub = m.DeclaringType.Assembly;
				for (i++ ; i < t.FrameCount; i++) {
					f = t.GetFrame(i);
					Assembly subb = f.GetMethod().DeclaringType.Assembly;
					if (subb != sub) {
						break;
					}
				}
				for (; i < t.FrameCount; i++) {
					f = t.GetFrame(i);
					Assembly pa = f.GetMethod().DeclaringType.Assembly;
					string fullName = GetPublicKeyTokenHex(pa);
					if (fullName == null ) {
						if (assembly == null)
							return null;
					} else {
						if (assembly == null || assembly == fullName)
							return fullName;
					}
				}
			}
		}
		return null;
	}

	public static LicenseInstance GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions, LicenseProvider provider) {
		bool design = true;
		bool autoComponent = false;
		LicenseUsageMode usage = LicenseUsageMode.Runtime;
		if (context != null)
			usage = context.UsageMode;


		design = usage == LicenseUsageMode.Designtime;

		string licenseKey = null;
		if (!design) {
			if (context != null) {
				Assembly master = Assembly.GetEntryAssembly();
				if (master != null)
					licenseKey = context.GetSavedLicenseKey(type, null);
			}
			if (licenseKey == null) {
				autoComponent = usage == LicenseUsageMode.Runtime;
				design = true;
			}
		} else
			licenseKey = null;

		if (design) {
			string licFileKey;
			LicenseFlags err = 0;
			IFormatProvider2 cp = provider as IFormatProvider2;
			licenseKey = ResolveLicenseText(type, cp, out licFileKey, ref err, null);
			string cal = null;
			if (licenseKey == null) {
				if (autoComponent) {
					cal = FindCallerAssemblyKey(type, null);
					if (cal != null) {
						licenseKey = ResolveLicenseText(type, cp, out licFileKey, ref err, cal);
					}
				}
			}
			if (licenseKey != null) {
				LicenseInstance info = new LicenseInstance(type, licenseKey, design, 0);
				if (cal != null) {
					if (info.GetProperties() != null && info.GetProperties().IndexOf("caller=" + cal) != -1) {
						info.SetFlags(info.GetEndText() | LicenseFlags.Caller);
						info.ClearKey();
						return info;
					} else
						return null;
				}
				if (info.GetProperties() != null && info.GetProperties().IndexOf("caller=") != -1)
					return null;
				if ((usage == LicenseUsageMode.Runtime) && ((info.GetEndText() & LicenseFlags.AutoCreate) != 0) && FindCallerAssemblyKey(type, "") == null) {
					info = null;
					err = LicenseFlags.AutoIgnore;
				}
				if (context != null && usage == LicenseUsageMode.Designtime)
					context.SetSavedLicenseKey(type, licenseKey);
				if (info != null)
					return info;
			}
			if (allowExceptions) {
				string where = "";
				switch(usage) {
					case LicenseUsageMode.Designtime: where = "Design Time"; break;
					case LicenseUsageMode.Runtime: where = "Run Time"; break;
				}
				throw new LicenseException(type, instance, "Couldn't get " + where + " license for '" + type.FullName + "'");
			}
			return null;
		} else
			return new LicenseInstance(type, licenseKey, false, 0);
	}

	static ResourceSet m_set;
	public static ResourceSet SetResourceOverride {
		set { m_set = value; }
	}

	public static object GetResourceObject(string name) {
		if (m_set == null)
			return null;
		else
			return m_set.GetObject(name);
	}


	public static string GetResourceKey(Type type, string license) {
		string name;
		if (type != null) {
			object [] attrs = type.GetCustomAttributes(typeof(LicenseTargetAttribute), true);
			if (attrs != null && attrs.Length == 1) {
  				LicenseTargetAttribute t = (LicenseTargetAttribute)attrs[0];
				name =  type.Namespace + "." + t.TargetName() + "." + license;
			} else
				name = type.FullName + "." + license;
		} else
			name = license;
		return (string)GetResourceObject(name);
	}


	private static int Validate(string res, Type type, string text, string signature, ref LicenseFlags error) {
		string pol = GetResourceKey(type, res);
		RsaKeySigner c = new RsaKeySigner(pol, 0);
		int r = c.VerifySignature(text, signature, ref error);
		c.Dispose();
		return r;
	}


	internal static bool useJavaLicenseFile;

	internal static string ValidateLicenseText(Type type, string text, out string secFile, out bool perm, ref LicenseFlags error) {
		perm = false;
		int pos = text.IndexOf("\r\n");
		if (pos == -1) {
			error = LicenseFlags.TEXTMALFORMED;
			secFile = null;
			return null;
		}
		secFile = text.Substring(0, pos);
		string sig = text.Substring(pos+2);

		int result = Validate(useJavaLicenseFile ? "LicenseJava.xml" : "License.xml", type, secFile, sig, ref error);
		
		if (result == 2) {
			error = 0;
			perm = true;
			result = Validate("SysaVo.AlternateLicense.xml", null, secFile, sig, ref error);
		}
		if (result == 0)
			return text;
		else
			return null;
	}


	internal static string ResolveLicenseText(Type type, IFormatProvider2 provider, out string d, ref LicenseFlags error, string assembly) {
		bool isPerm;
		string cand = provider.FormatValue(type, assembly, ref error);
		if (cand == null) {
			d = null;
			return null;
		}

		return ValidateLicenseText(type, cand, out d, out isPerm, ref error);
	}

}
