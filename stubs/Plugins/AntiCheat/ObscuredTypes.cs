// Stand-in for the anti-cheat toolkit's obscured types (CodeStage.AntiCheat.ObscuredTypes): an int or float kept in
// memory XORed with a random key of its own, so a memory scan does not find the plain number. GetValue decodes it.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredInt : IEquatable<ObscuredInt>
	{
		int key, hidden;

		ObscuredInt(int value) { key = Random.Shared.Next(int.MinValue, int.MaxValue); hidden = value ^ key; }

		public int GetValue() => hidden ^ key;

		public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
		public static implicit operator int(ObscuredInt o) => o.GetValue();

		public bool Equals(ObscuredInt o) => GetValue() == o.GetValue();
		public override bool Equals(object o) => o is ObscuredInt other && Equals(other);
		public override int GetHashCode() => GetValue().GetHashCode();
		public override string ToString() => GetValue().ToString();
	}

	[Serializable]
	public struct ObscuredFloat : IEquatable<ObscuredFloat>
	{
		int key, hidden;

		ObscuredFloat(float value) { key = Random.Shared.Next(int.MinValue, int.MaxValue); hidden = BitConverter.SingleToInt32Bits(value) ^ key; }

		public float GetValue() => BitConverter.Int32BitsToSingle(hidden ^ key);

		public static implicit operator ObscuredFloat(float value) => new ObscuredFloat(value);
		public static implicit operator float(ObscuredFloat o) => o.GetValue();

		public bool Equals(ObscuredFloat o) => GetValue().Equals(o.GetValue());
		public override bool Equals(object o) => o is ObscuredFloat other && Equals(other);
		public override int GetHashCode() => GetValue().GetHashCode();
		public override string ToString() => GetValue().ToString();
	}
}
