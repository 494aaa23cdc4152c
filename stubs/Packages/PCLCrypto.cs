// Stand-in for PCLCrypto's hash algorithm provider: hands on to System.Security.Cryptography.
using System;
using System.Security.Cryptography;

namespace PCLCrypto
{
    public enum HashAlgorithm
    {
        Sha256,
    }

    public interface IHashAlgorithmProviderFactory
    {
        IHashAlgorithmProvider OpenAlgorithm(HashAlgorithm algorithm);
    }

    public interface IHashAlgorithmProvider
    {
        byte[] HashData(byte[] data);
    }

    public static class WinRTCrypto
    {
        public static IHashAlgorithmProviderFactory HashAlgorithmProvider { get; } = new Factory();

        class Factory : IHashAlgorithmProviderFactory
        {
            public IHashAlgorithmProvider OpenAlgorithm(HashAlgorithm algorithm)
            {
                switch (algorithm)
                {
                    case HashAlgorithm.Sha256:
                        return new Provider(SHA256.HashData);
                    default:
                        throw new NotSupportedException(algorithm.ToString());
                }
            }
        }

        class Provider : IHashAlgorithmProvider
        {
            readonly Func<byte[], byte[]> hash;

            public Provider(Func<byte[], byte[]> hash)
            {
                this.hash = hash;
            }

            public byte[] HashData(byte[] data) => hash(data);
        }
    }
}
