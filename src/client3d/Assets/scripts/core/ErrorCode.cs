namespace AssemblyCSharp
{
	/// <summary>
	/// 回包的错误码(ByteCode.getErrorCode()):0 为成功
	/// </summary>
	public class ErrorCode
	{
		public const int SUCCESS = 0;
	}
}
