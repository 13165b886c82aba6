namespace InstallControler.ControllerParameter
{
	public class IoParam
	{
		/// <summary>Width in bytes of a numeric registry entry.</summary>
		public enum ByteType
		{
			CHARBIT = 1,
			SHORTBIT = 2,
		}
	}
}
