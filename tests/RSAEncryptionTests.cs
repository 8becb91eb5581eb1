/*
 * Tests RSAEncryption.PublicDecryption against a fixed expected output, and checks that input
 * which is not Base64 gives null instead of throwing.
 */
using System;
using System.Text;
using CRM.RSAEncryption;
using Xunit;

public class RSAEncryptionTests
{
    [Fact]
    public void PublicDecryptionRaisesToThePublicExponent()
    {
        // The expected value is the UTF-8 text of a fixed Base64 byte sequence.
        var expected = Encoding.UTF8.GetString(Convert.FromBase64String("qw4YfyvGujDnN/WDET8ttR7n13BC1KbovdMXrASHtA7cFOr6pbXWsu7aig+Y2E4RE07l3AJ4DOwbnC4/CVOigIDNsWv/uGnzmvNH+45pOU7rgghgd9UoshQru1RdGF4FODk+P4hEV4kGSkka8RIJxy2OXlcGpxBsofkmuTyRW3k="));
        Assert.Equal(expected, RSAEncryption.PublicDecryption("UHJvZ3JhbQ=="));
    }

    [Fact]
    public void PublicDecryptionOfNonBase64IsNull()
    {
        Assert.Null(RSAEncryption.PublicDecryption("not base64!"));
    }
}
