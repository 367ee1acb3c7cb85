/*
 * Generates the requested number of distinct random promo codes, each with ten characters drawn
 * from lowercase letters and digits, optionally preceded by a normalised prefix.
 */
using System;
using System.Security.Cryptography;
using System.Linq;
using System.Collections.Generic;

namespace Galritec.Framework
{
    public static class CampaignHelper
    {
        public static List<string> GeneratePromocodes(int quantity, string prefix = null)
        {
            int promocodeLength = 10;
            int prefixLength = 0;
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                // Spaces are removed and letters lowercased, so the prefix "Summer Sale" becomes
                // "summersale" and the codes grow from 10 to 20 characters.
                prefix = prefix.Replace(" ", "").ToLower();
                prefixLength = prefix.Length;
                promocodeLength += prefix.Length;
            }

            var result = new HashSet<string>();
            using (var random = new RNGCryptoServiceProvider())
            {
                // The HashSet drops duplicates, so the loop runs until there are quantity distinct
                // codes; a zero or negative quantity gives an empty list.
                while (result.Count < quantity)
                {
                    char[] promocodeArray = new char[promocodeLength];

                    if (!string.IsNullOrWhiteSpace(prefix))
                    {
                        for (int i = 0; i < prefixLength; i++)
                        {
                            promocodeArray[i] = prefix[i];
                        }
                    }

                    var bytes = new byte[4];
                    random.GetBytes(bytes);
                    for (int i = prefixLength; i < promocodeLength; i++)
                    {
                        // Four random bytes are read as an int, taken modulo 36 and made positive:
                        // -40 % 36 is -4, so position 4 picks 'e'.
                        var position = Math.Abs(BitConverter.ToInt32(bytes, 0) % "abcdefghijklmnopqrstuvwxyz0123456789".Length);
                        promocodeArray[i] = "abcdefghijklmnopqrstuvwxyz0123456789"[position];
                        random.GetBytes(bytes);
                    }

                    var promocode = new string(promocodeArray);
                    result.Add(promocode);
                }
            }

            return result.ToList();
        }
    }
}
