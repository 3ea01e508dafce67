/*
 * Builds short random passwords made of four lowercase letters followed by a four-digit number.
 * Every random value comes from RNGCryptoServiceProvider.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using CommonClass;

namespace CommonClass
{
    public class RandomPassword
    {
        private string RandomString(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder();
            char ch;

            for (int i = 0; i < size; i++)
            {
                // RandomNumber excludes its max, so the range 65 to 91 gives codes 65–90, the
                // letters A–Z only.
                ch = Convert.ToChar(RandomNumber(65, 91));
                builder.Append(ch);
            }

            if (lowerCase)
                return builder.ToString().ToLower();

            return builder.ToString();
        }

        public string GetPassword()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(RandomString(4, true));
            // The number falls in 1000–9998, so a result looks like "qwer4821", eight characters
            // long.
            builder.Append(RandomNumber(1000, 9999));

            return builder.ToString();
        }
        private int RandomNumber(int min, int max)
        {
            if (max <= min)
                return min;
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                byte[] data = new byte[4];
                rng.GetBytes(data);
                uint value = BitConverter.ToUInt32(data, 0);
                // Four random bytes form a uint, and its remainder by max − min gives an offset
                // from min. For example, min 65 and max 91 give an offset from 0 to 25.
                return (int)(min + (long)(value % (uint)((long)max - min)));
            }

        }




    }
}
