/*
 * Wraps an ActivatorConverter and passes data through it in two steps. ToggleFile hands a block of
 * input to the converter and returns what it produced. FreePciture collects the converter's
 * closing output, trimmed to the length the converter reports. UncheckAssembly joins both steps
 * for a single buffer.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Compression;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class StubResolver
	{
		ActivatorConverter _serializer;

		public StubResolver(bool blockMode, byte[] initData, byte[] data)
		{
            _serializer = new ActivatorConverter();
			_serializer.ConnectAssistant(blockMode, data, initData);

			if(blockMode)
			{
				ToggleFile(data, 0, data.Length);
			}
		}

        internal byte[] ToggleFile(byte[] data)
        {
            return ToggleFile(data, 0, data.Length);
        }

        /// <summary>
        /// The output size comes from the converter's TestDeployment(count). When that size is zero
        /// or less, ret stays null, and null is passed to NavigateProject and returned.
        /// </summary>
        internal byte[] ToggleFile(byte[] data, int offset, int count)
        {
            int len = _serializer.TestDeployment(count);
			byte[] ret = null;
			if( len > 0 )
				ret = new byte[len];
			else
				len = 0;
            int n = _serializer.NavigateProject(data, offset, count, ret, 0);
			return ret;
        }

        internal byte[] FreePciture()
		{
			byte[] buf = new byte[_serializer.ClearDatabase(0)];
			int compLen = 0;
			compLen = _serializer.ClonePackage(buf, 0);
			if( compLen != buf.Length )
			{
				byte[] result = new byte[ compLen ];
				System.Array.Copy( buf, 0, result, 0, compLen );
				return result;
			}
			return buf;
		}

        /// <summary>
        /// An exception from the closing step is caught, so the result then holds only the output
        /// of the first step.
        /// </summary>
        internal byte[] UncheckAssembly(byte[] data)
	    {
            using (MemoryStream output = new MemoryStream())
            {
                byte[] processed = ToggleFile(data, 0, data.Length);
                if (processed != null && processed.Length != 0)
                    output.Write(processed, 0, processed.Length);

                try
                {
                    byte[] rest = this.FreePciture();
                    output.Write(rest, 0, rest.Length);
                }
                catch
                {
                }

                return output.ToArray();
            }
		}
	}

}
