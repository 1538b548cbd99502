namespace IxdaFen
{
	// Search states: the curState a search sets when it sends each query (tmrSearch_Tick resends it)
	public sealed class BRIBERO_COMMAND
	{
		public const short ST_SRCH_STEP1 = 1; // at+nstat=?
		public const short ST_SRCH_STEP2 = 2; // ati2
		public const short ST_SRCH_STEP3 = 3; // at&v
		public const short ST_SRCH_STEP4 = 4; // at+ws
		public const short ST_SRCH_STEP5 = 5; // at+wregdomain
	}
}
