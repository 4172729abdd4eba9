/*
 * Value writer whose raw byte buffer can be read and replaced, and whose limit may be null.
 */
using ValueWriting;

namespace Serialization
{
	internal interface IDataHolder : IValueWriter
	{
		byte[] GetData();
		void SetData(byte[] data);
		int? GetLimit();
	}
}
