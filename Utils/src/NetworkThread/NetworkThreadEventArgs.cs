/*
 * Holds one settable message object, which starts as a new plain object rather than null.
 */
namespace Utils.NetworkThread
{
	public class NetworkThreadEventArgs
	{
        public object Message
		{
			get
			{
				return vMessage;
			}
			set
			{
				vMessage = value;
			}
		}
		private object vMessage = new object();
		
		public NetworkThreadEventArgs()
		{
		}
	}
}
