namespace I2.Loc.SimpleJSON
{
	/// <summary>
	/// Tag values marking each node's kind in binary-serialized JSON.
	/// </summary>
	public enum JSONBinaryTag
	{
		Array = 1,
		Class = 2,
		Value = 3,
		IntValue = 4,
		DoubleValue = 5,
		BoolValue = 6,
		FloatValue = 7
	}
}
