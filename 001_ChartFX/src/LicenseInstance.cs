/*
 * Holds one decoded license. The key text is validated, base64-decoded and read as a flag-driven
 * binary record into dates, day counts, names, a property string and an optional machine id.
 * DecodeLicense fills the fields, checks the machine once per process through HardwareFingerprint,
 * reads caller keys and calls ValidateStatus, which sets the display name and status from the
 * trial and expiry windows. flags records what the license contains and status the outcome of
 * checks; CanUse, Renew and VerifyAssembly change them later. Static checkEnabled, tickCount and
 * machineVerified are shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Security.Cryptography;

internal sealed class LicenseInstance : License, IEdgeStyle {
	internal const string ConstantKey = "a1878e2052c08dce";
	static bool checkEnabled;
	static bool machineVerified;
	Type licensedType;
	string licenseKey;
	LicenseFlags flags;
	LicenseFlags status;
	DateTime startDate;
	int serialNumber;
	int trialDays;
	int expiryDays;
	char startMarker;
	char endMarker;
	string displayName;
	LicenseMode mode;
	string normalName;
	string expiredName;
	string ownerName;
	string properties;
	string machineId;
	static int tickCount;
	string callerKey;
	string callerAppKey;

	public LicenseInstance(Type type, string key, bool checkMachine, LicenseFlags initialStatus)
		: this(type) {
		this.licenseKey = key;
		if (initialStatus != 0)
			this.status |= initialStatus;
		this.DecodeLicense(checkMachine);
	}

	public LicenseInstance(Type type) {
		this.licensedType = type;
		this.status = LicenseFlags.w;
		this.trialDays = 30;
		this.startMarker = 'T';
		this.endMarker = 'T';
		this.mode = LicenseMode.d;
	}

	/// <summary>
	/// Skips header lines up to the first empty line and decodes everything after it. If the stream
	/// ends or fails first, nothing is decoded and the instance keeps its previous state.
	/// </summary>
	public void DecodeFromStream(Stream stream) {
		StreamReader reader;
		string line;
		bool missingSeparator = true;
		reader = new StreamReader(stream);
		do {
			try {
				line = reader.ReadLine();
			}
			catch {
				break;
			}
			if (line == null)
				break;
			if (line.Length == 0) {
				missingSeparator = false;
				break;
			}
		}
		while (true);
		if (!missingSeparator)
			this.DecodeFromText(reader.ReadToEnd());
		reader.Close();
	}

	public void DecodeFromText(string text) {
		this.licenseKey = text;
		this.DecodeLicense(false);
	}

	public override string LicenseKey {
		get {
			return this.licenseKey;
		}
	}

	public override void Dispose() {
	}

	/// <summary>
	/// Fields are read sequentially, each only when its flag bit is set. The order of these blocks
	/// must therefore match the writer exactly, because reading one out of place shifts every later
	/// value.
	/// </summary>
	void DecodeLicense(bool checkMachine) {
		this.machineId = null;
		this.callerKey = this.callerAppKey = null;
		this.flags |= LicenseFlags.w;
		this.status |= LicenseFlags.x;
		if (this.licenseKey == null)
			return;
		bool isTrial;
		string encoded;
		LicenseFlags validation = 0;
		if (LicenseHelper.ValidateLicenseText(this.licensedType, this.licenseKey, out encoded, out isTrial, ref validation) == null)
			return;
		byte[] data;
		try {
			data = Convert.FromBase64String(encoded);
		}
		catch {
			return;
		}
		MemoryStream stream = new MemoryStream(data, false);
		BinaryReader reader = new BinaryReader(stream);
		// The leading integer is read and discarded.
		reader.ReadInt32();
		LicenseFlags previousFlags = this.flags;
		this.flags |= (LicenseFlags)reader.ReadInt32();
		if ((flags & LicenseFlags.v) != 0) {
			reader.ReadDouble();
			reader.ReadInt32();
			reader.ReadString();
			int count = reader.ReadInt32();
			// A count above 1 stops decoding with status v. Otherwise the next integer is combined
			// with the flags held before this record and replaces them.
			if (count > 1) {
				status = LicenseFlags.v;
				return;
			}
			flags = previousFlags | (LicenseFlags)reader.ReadInt32();
		}
		// Under flag u the record ends with a status value, and nothing else is decoded.
		if ((flags & LicenseFlags.u) != 0) {
			status = (LicenseFlags)reader.ReadInt32();
			return;
		}
		if ((flags & LicenseFlags.a) != 0)
			startDate = LicenseHelpers.ToDateTime(reader.ReadDouble());
		if ((flags & LicenseFlags.b) != 0)
			serialNumber = reader.ReadInt32();
		if ((flags & LicenseFlags.c) != 0)
			trialDays = reader.ReadInt32();
		else
			trialDays = 0;
		if ((flags & LicenseFlags.d) != 0)
			reader.ReadInt32();
		if ((flags & LicenseFlags.e) != 0)
			ownerName = reader.ReadString();
		if ((flags & LicenseFlags.f) != 0)
			reader.ReadString();
		if ((flags & LicenseFlags.g) != 0)
			properties = reader.ReadString();
		if ((flags & LicenseFlags.j) != 0)
			reader.ReadInt32();
		if ((flags & LicenseFlags.i) != 0) {
			string startText = reader.ReadString();
			if (startText != null && startText.Length > 0)
				this.startMarker = startText[0];
		}
		if ((flags & LicenseFlags.k) != 0)
			expiryDays = reader.ReadInt32();
		else
			expiryDays = 0;
		if ((flags & LicenseFlags.r) != 0) {
			reader.ReadString();
			reader.ReadInt32();
		}
		if ((flags & LicenseFlags.h) != 0)
			reader.ReadString();
		if ((flags & LicenseFlags.m) != 0) {
			string endText = reader.ReadString();
			if (endText != null && endText.Length > 0)
				endMarker = endText[0];
		}
		if ((flags & LicenseFlags.l) != 0)
			machineId = reader.ReadString();
		if ((flags & LicenseFlags.n) != 0)
			reader.ReadString();
		if ((flags & LicenseFlags.o) != 0)
			mode = (LicenseMode)reader.ReadInt32();
		else
			mode = LicenseMode.a;
		if ((flags & LicenseFlags.p) != 0)
			normalName = reader.ReadString();
		if ((flags & LicenseFlags.q) != 0)
			expiredName = reader.ReadString();
		// A trial key forces a 60-day window and sets the bits with values 1 and 4, which
		// ValidateStatus tests together.
		if (isTrial) {
			trialDays = 60;
			flags |= (LicenseFlags)5;
		}
		status = (LicenseFlags)0;
		flags |= (LicenseFlags)0x12000000;
		reader.Close();
		stream.Close();
		// The hardware check runs at most once per process because machineVerified is static. On a
		// mismatch, flag t without checkMachine only marks flags with 0x20100000 and continues.
		// Otherwise bit l is added to status and decoding stops before the caller keys and
		// ValidateStatus.
		if (checkMachine || (flags & LicenseFlags.t) != 0) {
			if (machineId != null) {
				if (!machineVerified) {
					if (!HardwareFingerprint.MatchMachineId(flags, machineId, ref status)) {
						if ((flags & LicenseFlags.t) != 0 && !checkMachine) {
							flags |= (LicenseFlags)0x20100000;
						} else {
							status |= LicenseFlags.l;
							return;
						}
					}
					machineVerified = true;
				}
			} else if ((flags & LicenseFlags.t) != 0 && machineId == null) {
				flags |= (LicenseFlags)0x20100000;
			}
		}
		this.callerKey = this.ReadProperty("caller");
		this.callerAppKey = this.ReadProperty("callerApp");
		ValidateStatus();
	}

	/// <summary>
	/// Runs only when flags carries x. The display name becomes normalName when p is set, then
	/// expiredName once expired, even if that is null. Bit 0x10000000 survives only if the mode has
	/// c (when expired) or b (when not expired). Status ends as a when both trial bits are set and
	/// today is outside the trial window, as aa when flags has aa, and as 0 otherwise.
	/// </summary>
	public void ValidateStatus() {
		if ((flags & LicenseFlags.x) == 0)
			return;
		this.flags &= ~(LicenseFlags)0x02000000;
		bool expired = IsExpired();
		if ((this.flags & LicenseFlags.p) != 0) {
			this.displayName = this.normalName;
		}
		if (expired) {
			this.displayName = this.expiredName;
		}
		if (expired) {
			if ((this.mode & LicenseMode.c) == 0)
				this.flags &= ~(LicenseFlags)0x10000000;
		}
		else {
			if ((this.mode & LicenseMode.b) == 0)
				this.flags &= ~(LicenseFlags)0x10000000;
		}
		if ((this.flags & (LicenseFlags)5) == (LicenseFlags)5 && !IsWithinTrial(this.trialDays)) {
			this.status = LicenseFlags.a;
		} else if ((this.flags & LicenseFlags.aa) != 0) {
			this.status = LicenseFlags.aa;
		} else {
			flags |= LicenseFlags.x;
			status = (LicenseFlags)0;
		}
	}

	/// <summary>
	/// The window is inclusive at both ends: with startDate at noon and days 30, any time from that
	/// noon to noon thirty days later passes.
	/// </summary>
	public bool IsWithinTrial(int days) {
		DateTime now = DateTime.Now;
		if (now < this.startDate || now > this.startDate.AddDays((double)days)) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Zero or negative expiryDays means the license never expires by date.
	/// </summary>
	public bool IsExpired() {
		if (this.expiryDays <= 0) {
			return false;
		}
		return !this.IsWithinTrial(this.expiryDays);
	}

	/// <summary>
	/// Properties are "name=value" pairs separated by ';'. For "caller=abc;callerApp=def" and name
	/// "caller", start is 0 and end is 10; start then moves past "caller=" to 7, and "abc" is
	/// returned. A missing name or null properties gives null, and the last pair runs to the end of
	/// the string.
	/// </summary>
	public string ReadProperty(string name) {
		int end, start;
		start = properties == null ? -1 : properties.IndexOf(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}=", name));
		if (start == -1)
			return null;
		end = this.properties.IndexOf(';', start);
		if (end == -1)
			end = this.properties.Length;
		start += name.Length + 1;
		return this.properties.Substring(start, end - start);
	}

	/// <summary>
	/// An expiryDays of -1 always refuses. Without requireMachine and flag t, use is allowed at
	/// once. Otherwise aa refuses, and a successful machine match is cached by setting flag v so
	/// later calls skip WMI.
	/// </summary>
	public bool CanUse(bool requireMachine, IComponent component) {
		if (expiryDays == -1)
			return false;
		if (!requireMachine && (flags & LicenseFlags.t) == 0)
			return true;
		if ((flags & LicenseFlags.aa) != 0)
			return false;
		if ((flags & LicenseFlags.v) == 0) {
			LicenseFlags machineStatus = (LicenseFlags)0;
			if (machineId != null && HardwareFingerprint.MatchMachineId(flags | LicenseFlags.t, machineId, ref machineStatus)) {
				flags |= LicenseFlags.v;
			} else {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Returns a shallow copy, so later changes to its flags and status leave this instance alone.
	/// </summary>
	public LicenseInstance GetStartText() {
		return (LicenseInstance)MemberwiseClone();
	}

	/// <summary>
	/// Unless forced, the tick check decides. When it fails, only bit 0x20000000 is cleared from
	/// status; when it passes, GetPosition marks aa in both flags and status.
	/// </summary>
	public LicenseInstance Renew(bool clone, bool force) {
		LicenseInstance license = clone ? this.GetStartText() : this;
		if (!force && !TickCheck()) {
			license.status = license.status & ~(LicenseFlags)0x20000000;
			return license;
		}
		license.GetPosition();
		return license;
	}

	public bool IsInvalid() {
		return !((this.status & LicenseFlags.aa) == 0);
	}

	/// <summary>
	/// While checking is enabled, only every fifth call across all instances returns true (calls 1
	/// to 4 false, call 5 true), and that call turns checking off. Once checking is off, every call
	/// returns true.
	/// </summary>
	public bool TickCheck() {
		if (!checkEnabled)
			return true;
		tickCount++;
		if (tickCount % 5 == 0) {
			checkEnabled = false;
			return true;
		}
		return false;
	}

	public void GetPosition() {
		this.flags |= LicenseFlags.aa;
		this.status |= LicenseFlags.aa;
	}

	public void ClearInvalid() {
		this.flags &= ~(LicenseFlags)0x20000000;
		this.status &= ~(LicenseFlags)0x20000000;
	}

	public LicenseFlags GetStatus() {
		return this.status;
	}

	public void SetStatus(LicenseFlags value) {
		this.status = value;
	}

	public LicenseFlags GetEndText() {
		return this.flags;
	}

	public void SetFlags(LicenseFlags value) {
		this.flags = value;
	}

	public static bool IsStart() {
		return checkEnabled;
	}

	public static void SetCheckEnabled(bool value) {
		checkEnabled = value;
	}

	public void ClearKey() {
		this.licenseKey = null;
	}

	public char GetStartMarker() {
		return this.startMarker;
	}

	public char IsEnd() {
		return this.endMarker;
	}

	public string GetProperties() {
		return this.properties;
	}

	string IEdgeStyle.GetStartText() {
		return GetProperties();
	}

	public bool HasTrial() {
		return this.trialDays != 0;
	}

	bool IEdgeStyle.IsStart() {
		return HasTrial();
	}

	public bool IsTrialExpired() {
		return !this.IsWithinTrial(this.trialDays);
	}

	bool IEdgeStyle.IsEnd() {
		return IsTrialExpired();
	}

	public string GetDisplayText() {
		return this.GetTitle();
	}

	string IEdgeStyle.GetEndText() {
		return GetDisplayText();
	}

	public string GetDisplayName() {
		return this.displayName;
	}

	string IEdgeStyle.GetTitle() {
		return GetDisplayName();
	}

	/// <summary>
	/// The cast truncates toward zero before one is added: 2.5 days left gives 3, half a day
	/// overdue gives 1, and one and a half days overdue gives 0.
	/// </summary>
	public int RemainingDays() {
		DateTime now = DateTime.Now;
		DateTime end = this.startDate.AddDays((double)this.trialDays);
		TimeSpan left = end - now;
		int days = (int)left.TotalDays + 1;
		return days;
	}

	int IEdgeStyle.GetPosition() {
		return RemainingDays();
	}

	/// <summary>
	/// Builds the owner name followed by twelve digits: serial digits in order, alternating with
	/// hash digits taken from index 5 down to 0. The hash is serial × 5967 (13·27·17), multiplied
	/// by each ASCII byte of the owner name up to a zero byte. Example: serial 42, owner "A": hash
	/// 250614 × 65 = 16289910 and serial text "000042", giving "A090908024621". PadLeft does not
	/// cut a hash longer than six digits, so only its first six characters are used.
	/// </summary>
	public string GetTitle() {
		CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
		string serialText = serialNumber.ToString(invariantCulture).PadLeft(6, '0');
		uint hash = (uint)(serialNumber * 13 * 27 * 17);
		System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
		byte[] bytes = encoding.GetBytes(ownerName);
		int index;
		for (index = 0; index < bytes.Length && bytes[index] != 0; index++)
			hash = hash * bytes[index];
		string hashText = hash.ToString(invariantCulture).PadLeft(6, '0');
		string result = ownerName;
		for (int digit = 0; digit < 6; ++digit) {
			string serialDigit = serialText.Substring(digit, 1);
			result = result.Insert(result.Length, serialDigit);
			string hashDigit = hashText.Substring(5 - digit, 1);
			result = result.Insert(result.Length, hashDigit);
		}
		return result;
	}

	/// <summary>
	/// A callerApp key takes precedence and is compared with the entry assembly's public key token
	/// text. Only when it is absent is the caller key compared with the calling assembly's key. A
	/// mismatch adds ao to status and nothing more here.
	/// </summary>
	public void VerifyAssembly(Type type) {
		if (!LicenseHelpers.IsEmptyString(this.callerAppKey)) {
			string entryKey = LicenseHelper.GetPublicKeyTokenHex(Assembly.GetEntryAssembly());
			if (this.callerAppKey != entryKey) {
				this.status |= LicenseFlags.ao;
			}
		} else if (!LicenseHelpers.IsEmptyString(this.callerKey)) {
			string callerAssemblyKey = LicenseHelper.FindCallerAssemblyKey(type, null);
			if (this.callerKey != callerAssemblyKey) {
				this.status |= LicenseFlags.ao;
			}
		}
	}
}
