/*
 * Marks a class with a target name, taken from the given type's simple name or string; TargetName
 * reports null as an empty string.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
internal class LicenseTargetAttribute : Attribute {
	readonly string targetName;

	public LicenseTargetAttribute(Type type)
		: this(type == null ? null : type.Name) {
	}

	public LicenseTargetAttribute(string name) {
		this.targetName = name;
	}

	public string TargetName() {
		return (this.targetName == null ? string.Empty : this.targetName);
	}
}
