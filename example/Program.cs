/*
 * Prints what EncryptTool derives from the version argument, then, if a second argument names a
 * file, decrypts it with that version's decryptor and prints the result as text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using AC;

// Usage: dotnet run --project example -- <version> [<encrypted file>]
if (args.Length < 1)
{
    Console.Error.WriteLine("usage: example <version> [<encrypted file>]");
    return 1;
}

string version = args[0];
Console.WriteLine("version number: " + EncryptTool.ConvertStringVersionToInterger(version));
Console.WriteLine("cache data file: " + EncryptTool.GetCryptoFileName(version));
Console.WriteLine("package file: " + EncryptTool.GetCryptoPackageFileName(version));

if (args.Length > 1)
{
    // ReadToEnd holds the whole decrypted text in memory before writing it out.
    using (FileStream file = File.OpenRead(args[1]))
    using (CryptoStream stream = new CryptoStream(file, EncryptTool.GetDecryptorServiceProvider(version), CryptoStreamMode.Read))
    using (StreamReader reader = new StreamReader(stream))
    {
        Console.Write(reader.ReadToEnd());
    }
}
return 0;
