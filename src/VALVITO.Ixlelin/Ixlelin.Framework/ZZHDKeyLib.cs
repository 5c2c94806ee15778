/*
 * Holds only a stream context, which callers set and read.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 採番
	/// </summary>
	public class ZZHDKeyLib
	{
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}
	}
}
