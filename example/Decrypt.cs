#:project ../src
using System;
using System.Text;

// Usage: dotnet run example/Decrypt.cs -- KEY HEX_CIPHERTEXT
byte[] plain = XXTEA.XXTEA.Decrypt(Convert.FromHexString(args[1]), Encoding.UTF8.GetBytes(args[0]));
Console.WriteLine(Encoding.UTF8.GetString(plain).TrimEnd('\0'));
