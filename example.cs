/*
 * Passes each command-line argument through PrivateEncryption, then PublicDecryption, printing
 * each result or "null".
 */
#:project src
using CRM.RSAEncryption;

foreach (var text in args)
{
    var encrypted = RSAEncryption.PrivateEncryption(text);
    Console.WriteLine(encrypted ?? "null");
    Console.WriteLine(RSAEncryption.PublicDecryption(encrypted) ?? "null");
}
