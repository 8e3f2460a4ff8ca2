/*
 * Wraps an opacity factor as a value type, where 1 is the default opaque value. It converts to a
 * byte alpha, compounds by multiplication and persists under the name Opacity.
 */
using SysaVo.ChartFX.Base;

internal struct Opacity : IPersistable {
	private float amount;
	public static Opacity Default = new Opacity(1f);
	public static Opacity FromByte(byte alpha) {
		return new Opacity(alpha / 255F);
	}
	public Opacity(float value) {
		amount = value;
	}
	void IPersistable.Serialize(bool saving, IPersistBase pers) {
		pers.Serialize("Opacity", ref amount, 0f);
	}
	public float Value() {
		return amount;
	}
	public byte Alpha() {
		// The cast truncates, so 0.5 gives 127 (not 128) and 1 gives 255.
		return (byte)(amount * 255);
	}
	public void Multiply(Opacity other) {
		amount *= other.Value();
	}
	public static float ToFloat(Opacity opacity) {
		return opacity.Value();
	}
}
