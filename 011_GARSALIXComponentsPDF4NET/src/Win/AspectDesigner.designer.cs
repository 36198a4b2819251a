namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AspectDesigner
    {
        protected AspectDesigner()
        {
        }

        private static int Multiply(int x, int y, int[] log, int[] exp, int fieldSize)
        {
            if (x == 0 || y == 0)
            {
                return 0;
            }
            return exp[(log[x] + log[y]) % (fieldSize - 1)];
        }

        public static byte[] ToggleFile(byte[] data, int eccLength, int fieldSize, int primitive)
        {
            return ToggleFile(data, data.Length, eccLength, fieldSize, primitive);
        }

        public static byte[] ToggleFile(byte[] data, int length, int eccLength, int fieldSize, int primitive)
        {
            int[] log = new int[fieldSize];
            int[] exp = new int[fieldSize];
            log[0] = 1 - fieldSize;
            exp[0] = 1;
            int i = 1;
            while (i < fieldSize)
            {
                exp[i] = exp[i - 1] * 2;
                if (exp[i] >= fieldSize)
                {
                    exp[i] = exp[i] ^ primitive;
                }
                log[exp[i]] = i;
                i++;
            }
            int[] generator = new int[eccLength + 1];
            generator[0] = 1;
            int j = 1;
            while (j <= eccLength)
            {
                generator[j] = 0;
                j++;
            }
            int k = 1;
			int l;
            while (k <= eccLength)
            {
                generator[k] = generator[k - 1];
                l = k - 1;
                while (l >= 1)
                {
                    generator[l] = generator[l - 1] ^ Multiply(generator[l], exp[k], log, exp, fieldSize);
                    l += -1;
                }
                generator[0] = Multiply(generator[0], exp[k], log, exp, fieldSize);
                k++;
            }
            byte[] ecc = new byte[eccLength + 1];
            int pos = 0;
            while (pos < length)
            {
                int feedback = ecc[0] ^ (int)data[pos];
                l = 0;
                while (l < eccLength)
                {
                    ecc[l] = (byte)(ecc[l + 1] ^ (byte)Multiply(feedback, generator[eccLength - l - 1], log, exp, fieldSize));
                    l++;
                }
                pos++;
            }
            return ecc;
        }

        public static short[] ToggleFile(short[] data, int length, int eccLength, int fieldSize, int primitive)
        {
            int[] log = new int[fieldSize];
            int[] exp = new int[fieldSize];
            log[0] = 1 - fieldSize;
            exp[0] = 1;
            int i = 1;
            while (i < fieldSize)
            {
                exp[i] = exp[i - 1] * 2;
                if (exp[i] >= fieldSize)
                {
                    exp[i] = exp[i] ^ primitive;
                }
                log[exp[i]] = i;
                i++;
            }
            int[] generator = new int[eccLength + 1];
            generator[0] = 1;
            int j = 1;
            while (j <= eccLength)
            {
                generator[j] = 0;
                j++;
            }
            int k = 1;
			int l;
            while (k <= eccLength)
            {
                generator[k] = generator[k - 1];
                l = k - 1;
                while (l >= 1)
                {
                    generator[l] = generator[l - 1] ^ Multiply(generator[l], exp[k], log, exp, fieldSize);
                    l += -1;
                }
                generator[0] = Multiply(generator[0], exp[k], log, exp, fieldSize);
                k++;
            }
            short[] ecc = new short[eccLength + 1];
            int pos = 0;
            while (pos < length)
            {
                int feedback = ecc[0] ^ (int)data[pos];
                l = 0;
                while (l < eccLength)
                {
                    ecc[l] = (short)(ecc[l + 1] ^ (short)Multiply(feedback, generator[eccLength - l - 1], log, exp, fieldSize));
                    l++;
                }
                pos++;
            }
            return ecc;
        }
    }
}
