/*
 * A struct in FFmpeg.AutoGen named size_t that wraps a single 32-bit unsigned value.
 */
using System.Security;

namespace FFmpeg.AutoGen
{
	public struct size_t
	{
		public uint value;
	}
}
