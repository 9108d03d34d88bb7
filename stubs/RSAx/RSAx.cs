// A stand-in for the RSAx class (RSA with a choice of exponent, used to read
// licences), which can't be had here, written from the program's calls
// (Helpers/RowHelper.cs, LoadLicense). Plain RSA with System.Numerics.BigInteger,
// then OAEP (MGF1, empty label) or PKCS#1 v1.5 padding removal.

using System;
using System.Numerics;
using System.Security.Cryptography;
using System.Xml;

public class RSAxParameters
{
    public enum RSAxHashAlgorithm
    {
        SHA1,
        SHA256,
        SHA512
    }
}

public class RSAx
{
    private readonly BigInteger modulus;
    private readonly BigInteger exponent;
    private readonly BigInteger privateExponent;
    private readonly bool hasPrivate;
    private readonly int modulusOctets;

    public RSAx(string keyXml, int modulusSize)
    {
        if (string.IsNullOrEmpty(keyXml))
        {
            throw new CryptographicException("No RSA key given.");
        }
        if (modulusSize <= 0 || modulusSize % 8 != 0)
        {
            throw new CryptographicException("Invalid modulus size.");
        }

        XmlDocument doc = new XmlDocument();
        try
        {
            doc.LoadXml(keyXml);
        }
        catch (XmlException ex)
        {
            throw new CryptographicException("Malformed RSA key XML.", ex);
        }

        XmlElement root = doc.DocumentElement;
        if (root == null || root.Name != "RSAKeyValue")
        {
            throw new CryptographicException("Malformed RSA key XML.");
        }

        byte[] mod = ReadValue(root, "Modulus");
        byte[] exp = ReadValue(root, "Exponent");
        if (mod == null || exp == null)
        {
            throw new CryptographicException("RSA key XML lacks Modulus or Exponent.");
        }

        modulusOctets = modulusSize / 8;
        modulus = FromBigEndian(mod);
        exponent = FromBigEndian(exp);
        int leadingZeros = 0;
        while (leadingZeros < mod.Length && mod[leadingZeros] == 0)
        {
            leadingZeros++;
        }
        if (exponent.IsZero || mod.Length - leadingZeros != modulusOctets)
        {
            throw new CryptographicException("RSA key does not match the modulus size.");
        }

        byte[] d = ReadValue(root, "D");
        if (d != null)
        {
            privateExponent = FromBigEndian(d);
            hasPrivate = !privateExponent.IsZero;
        }

        RSAxHashAlgorithm = RSAxParameters.RSAxHashAlgorithm.SHA1;
    }

    public RSAxParameters.RSAxHashAlgorithm RSAxHashAlgorithm { get; set; }

    // usePrivate: raise to the private exponent D, otherwise to the public one
    // (what reads a message made with the private key).
    public byte[] Decrypt(byte[] message, bool usePrivate, bool fOAEP)
    {
        if (message == null || message.Length == 0 || message.Length > modulusOctets)
        {
            throw new CryptographicException("Message length does not fit the key.");
        }
        if (usePrivate && !hasPrivate)
        {
            throw new CryptographicException("The key holds no private exponent.");
        }

        BigInteger c = FromBigEndian(message);
        if (c >= modulus)
        {
            throw new CryptographicException("Message out of range.");
        }

        BigInteger m = BigInteger.ModPow(c, usePrivate ? privateExponent : exponent, modulus);
        byte[] em = ToBigEndian(m, modulusOctets);

        return fOAEP ? RemoveOaep(em) : RemovePkcs1(em);
    }

    private byte[] RemoveOaep(byte[] em)
    {
        using (HashAlgorithm hash = CreateHash())
        {
            int hLen = hash.HashSize / 8;
            int k = em.Length;
            if (k < 2 * hLen + 2)
            {
                throw new CryptographicException("Key too short for OAEP.");
            }

            byte[] maskedSeed = new byte[hLen];
            byte[] maskedDb = new byte[k - hLen - 1];
            Buffer.BlockCopy(em, 1, maskedSeed, 0, hLen);
            Buffer.BlockCopy(em, 1 + hLen, maskedDb, 0, maskedDb.Length);

            byte[] seed = Xor(maskedSeed, Mgf1(hash, maskedDb, hLen));
            byte[] db = Xor(maskedDb, Mgf1(hash, seed, maskedDb.Length));
            byte[] labelHash = hash.ComputeHash(new byte[0]);

            bool bad = em[0] != 0;
            for (int i = 0; i < hLen; i++)
            {
                bad |= db[i] != labelHash[i];
            }

            int pos = hLen;
            while (pos < db.Length && db[pos] == 0)
            {
                pos++;
            }
            bad |= pos >= db.Length || db[pos] != 0x01;
            if (bad)
            {
                throw new CryptographicException("Bad OAEP padding.");
            }

            pos++;
            byte[] result = new byte[db.Length - pos];
            Buffer.BlockCopy(db, pos, result, 0, result.Length);
            return result;
        }
    }

    // Block type 2 (encryption) or 1 (made with the private key).
    private static byte[] RemovePkcs1(byte[] em)
    {
        if (em.Length < 11 || em[0] != 0 || (em[1] != 0x01 && em[1] != 0x02))
        {
            throw new CryptographicException("Bad PKCS#1 padding.");
        }

        int pos = 2;
        if (em[1] == 0x01)
        {
            while (pos < em.Length && em[pos] == 0xFF)
            {
                pos++;
            }
        }
        else
        {
            while (pos < em.Length && em[pos] != 0)
            {
                pos++;
            }
        }

        if (pos >= em.Length || em[pos] != 0 || pos - 2 < 8)
        {
            throw new CryptographicException("Bad PKCS#1 padding.");
        }

        pos++;
        byte[] result = new byte[em.Length - pos];
        Buffer.BlockCopy(em, pos, result, 0, result.Length);
        return result;
    }

    private HashAlgorithm CreateHash()
    {
        switch (RSAxHashAlgorithm)
        {
            case RSAxParameters.RSAxHashAlgorithm.SHA256:
                return SHA256.Create();
            case RSAxParameters.RSAxHashAlgorithm.SHA512:
                return SHA512.Create();
            default:
                return SHA1.Create();
        }
    }

    private static byte[] Mgf1(HashAlgorithm hash, byte[] seed, int length)
    {
        byte[] mask = new byte[length];
        byte[] input = new byte[seed.Length + 4];
        Buffer.BlockCopy(seed, 0, input, 0, seed.Length);

        int done = 0;
        for (uint counter = 0; done < length; counter++)
        {
            input[seed.Length] = (byte)(counter >> 24);
            input[seed.Length + 1] = (byte)(counter >> 16);
            input[seed.Length + 2] = (byte)(counter >> 8);
            input[seed.Length + 3] = (byte)counter;
            byte[] block = hash.ComputeHash(input);
            int n = Math.Min(block.Length, length - done);
            Buffer.BlockCopy(block, 0, mask, done, n);
            done += n;
        }
        return mask;
    }

    private static byte[] Xor(byte[] a, byte[] b)
    {
        byte[] r = new byte[a.Length];
        for (int i = 0; i < a.Length; i++)
        {
            r[i] = (byte)(a[i] ^ b[i]);
        }
        return r;
    }

    private static byte[] ReadValue(XmlElement root, string name)
    {
        XmlNode node = root[name];
        if (node == null)
        {
            return null;
        }
        try
        {
            return Convert.FromBase64String(node.InnerText.Trim());
        }
        catch (FormatException ex)
        {
            throw new CryptographicException("Malformed " + name + " in RSA key XML.", ex);
        }
    }

    // Big-endian unsigned bytes to BigInteger (which reads little-endian two's complement).
    private static BigInteger FromBigEndian(byte[] data)
    {
        byte[] le = new byte[data.Length + 1];
        for (int i = 0; i < data.Length; i++)
        {
            le[i] = data[data.Length - 1 - i];
        }
        return new BigInteger(le);
    }

    private static byte[] ToBigEndian(BigInteger value, int length)
    {
        byte[] le = value.ToByteArray();
        int used = le.Length;
        if (used > 1 && le[used - 1] == 0)
        {
            used--;
        }
        if (used > length)
        {
            throw new CryptographicException("Value does not fit the modulus.");
        }

        byte[] be = new byte[length];
        for (int i = 0; i < used; i++)
        {
            be[length - 1 - i] = le[i];
        }
        return be;
    }
}
