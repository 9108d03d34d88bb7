/*
 * Default ILink implementation whose methods do nothing: Connect reports failure, and Read and
 * Write report zero bytes. Derived links override them and share the 1000 ms timeout constants.
 */
namespace RowConfigurator.Communication
{
	public class BaseLink : ILink
	{
		protected const int WriteTimeout = 1000;
		protected const int ReadTimeout = 1000;

		public string host;

		public virtual bool Connect()
		{
			return false;
		}

		public virtual void Disconnect()
		{
		}

		public virtual int Read(byte[] buf, int offset, int cnt, int rcvExtraTout = 0)
		{
			return 0;
		}

		public virtual int Write(byte[] buf, int cnt, int sndExtraTout = 0)
		{
			return 0;
		}

		public virtual void Release()
		{
		}

		public virtual void PurgeRxBuffer()
		{
		}
	}
}
