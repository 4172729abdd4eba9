/*
 * Joins the hash, key and algorithm provider contracts and adds a factory method for an HMAC
 * instance.
 */
using System.Security.Cryptography;
using HashProviders;
using KeyProviders;
using AlgorithmProviders;

namespace Signing
{
	internal interface IHmacProvider : IHashProvider, IKeyProvider, IAlgorithmProvider
	{
		HMAC CreateHmac();
	}
}
