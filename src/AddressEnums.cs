namespace ZallaNia
{
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public enum AddressResidentialIndicator
	{
		[System.Runtime.Serialization.EnumMember(Value = "unknown")]
		Unknown = 0,

		[System.Runtime.Serialization.EnumMember(Value = "yes")]
		Yes = 1,

		[System.Runtime.Serialization.EnumMember(Value = "no")]
		No = 2,
	}

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public enum AddressValidationCode
	{
		[System.Runtime.Serialization.EnumMember(Value = "a1000")]
		A1000 = 0,

		[System.Runtime.Serialization.EnumMember(Value = "a1001")]
		A1001 = 1,

		[System.Runtime.Serialization.EnumMember(Value = "a1002")]
		A1002 = 2,

		[System.Runtime.Serialization.EnumMember(Value = "a1003")]
		A1003 = 3,

		[System.Runtime.Serialization.EnumMember(Value = "a1004")]
		A1004 = 4,

		[System.Runtime.Serialization.EnumMember(Value = "a1005")]
		A1005 = 5,

		[System.Runtime.Serialization.EnumMember(Value = "a1006")]
		A1006 = 6,

		[System.Runtime.Serialization.EnumMember(Value = "a1007")]
		A1007 = 7,

		[System.Runtime.Serialization.EnumMember(Value = "a1008")]
		A1008 = 8,

		[System.Runtime.Serialization.EnumMember(Value = "r1000")]
		R1000 = 9,

		[System.Runtime.Serialization.EnumMember(Value = "r1001")]
		R1001 = 10,

		[System.Runtime.Serialization.EnumMember(Value = "r1002")]
		R1002 = 11,

		[System.Runtime.Serialization.EnumMember(Value = "r1003")]
		R1003 = 12,
	}
}
