/*
 * Internal contract joining codec, value-writer and byte-source roles, and adding a method that
 * returns an HMAC.
 */
using GlFotRwi1V1IFaQCLXk;
using H0Kg1t46TjVaWSLnuJ;
using System.Security.Cryptography;
using ValueWriting;

namespace Hashing
{
	internal interface IHashingService : IBinaryCodec, IValueWriter, IByteSource
	{
		HMAC CreateHmac();
	}
}
