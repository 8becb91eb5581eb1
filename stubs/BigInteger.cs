// Stand-in for the third-party BigInteger class that RSAEncryption.cs uses:
// only its called members, handing the arithmetic on to System.Numerics.BigInteger.
namespace CRM.RSAEncryption
{
    public class BigInteger
    {
        private readonly System.Numerics.BigInteger value;

        public BigInteger(byte[] bytes)
            : this(new System.Numerics.BigInteger(bytes, true, true))
        {
        }

        private BigInteger(System.Numerics.BigInteger value)
        {
            this.value = value;
        }

        public BigInteger modPow(BigInteger exponent, BigInteger modulus)
        {
            return new BigInteger(System.Numerics.BigInteger.ModPow(value, exponent.value, modulus.value));
        }

        public static bool operator >=(BigInteger left, BigInteger right)
        {
            return left.value >= right.value;
        }

        public static bool operator <=(BigInteger left, BigInteger right)
        {
            return left.value <= right.value;
        }

        public byte[] getBytes()
        {
            return value.ToByteArray(true, true);
        }
    }
}
