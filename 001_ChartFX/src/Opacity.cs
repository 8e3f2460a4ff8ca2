using SysaVo.ChartFX.Base;

internal struct Opacity : IPersistable {
	private float amount;
	public static Opacity Default = new Opacity(1f);
	public static Opacity FromByte(byte A_0) {
		return new Opacity(A_0 / 255F);
	}
	public Opacity(float A_0) {
		amount = A_0;
	}
	void IPersistable.Serialize(bool A_0, IPersistBase A_1) {
		A_1.Serialize("Opacity", ref amount, 0f);
	}
	public float Value() {
		return amount;
	}
	public byte Alpha() {
		return (byte)(amount * 255);
	}
	public void Multiply(Opacity A_0) {
		amount *= A_0.Value();
	}
	public static float ToFloat(Opacity A_0) {
		return A_0.Value();
	}
}
