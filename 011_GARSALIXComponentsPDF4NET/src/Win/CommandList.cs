/*
 * Converts between signed-byte, byte, char and string forms and shifts signed integers right as if
 * they were unsigned. It also holds a tokenizer that splits a string on a set of delimiter
 * characters using one read position. The enumerator's MoveNext only peeks for a further token,
 * reading and then restoring that position, while each read of Current consumes a token and
 * advances it. The delimiter set given to the last read is kept and reused by later reads.
 */
using System;
using System.Collections;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Provides conversion helpers and a string tokenizer.
    /// </summary>
    class CommandList
    {
        #region Constructor
        public CommandList()
        {

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Copies element by element with a cast, so negative values keep their bit pattern and -1
        /// becomes 255. A null array gives null rather than an empty one.
        /// </summary>
        internal static byte[] IncreaseForm(sbyte[] cancelToken)
        {
            byte[] firstWrapper = null;
            if (cancelToken != null)
            {
                firstWrapper = new byte[cancelToken.Length];
                for (int containerSet = 0; containerSet < cancelToken.Length; containerSet++)
                {
                    firstWrapper[containerSet] = (byte)cancelToken[containerSet];
                }
            }
            return firstWrapper;
        }

        internal static byte[] IncreaseForm(string cancelToken)
        {
            return (Encoding.UTF8.GetBytes(cancelToken));
        }

        internal static char[] EnableReference(byte[] cancelToken)
        {
            return (Encoding.UTF8.GetChars(cancelToken));
        }

        /// <summary>
        /// Gives the result of shifting the value's 32 bits right as if unsigned. For a negative
        /// value, adding 2 &lt;&lt; ~n (the count is masked to 31 - n) adds 2^(32-n) with
        /// wraparound, which clears the ones the arithmetic shift brought in. For example, -8 with
        /// n = 1 gives -4 plus int.MinValue, which wraps to 2147483644, the same as 0xFFFFFFF8
        /// &gt;&gt; 1. With n = 0 the added term wraps to 0.
        /// </summary>
        internal static int UpdateLine(int cancelToken, int firstWrapper)
        {
            if (cancelToken >= 0)
            {
                return (cancelToken >> firstWrapper);
            }
            else
            {
                return ((cancelToken >> firstWrapper) + (2 << ~firstWrapper));
            }
        }

        /// <summary>
        /// Same scheme for 64 bits: ~n is masked to 63 - n, so the added term is 2^(64-n).
        /// </summary>
        internal static long UpdateLine(long cancelToken, int firstWrapper)
        {
            if (cancelToken >= 0)
            {
                return (cancelToken >> firstWrapper);
            }
            else
            {
                return ((cancelToken >> firstWrapper) + (2L << ~firstWrapper));
            }
        }
        #endregion

        #region Inner Class

        internal class MethodCollection : IEnumerator
        {
            #region Construction
            internal MethodCollection(string cancelToken)
            {
                this.cancelToken = cancelToken.ToCharArray();
                this.reasonInstance = false;
            }

            #endregion

            #region Private Fields

            /// <summary>
            /// The characters being split. firstWrapper is the index of the next one to examine and
            /// equals the length once the input is used up.
            /// </summary>
            private readonly char[] cancelToken;
            private long firstWrapper = 0;
            private readonly bool reasonInstance = false;
            /// <summary>
            /// Default delimiter set, replaced by the set given to each BuildImage(string) call.
            /// </summary>
            private string containerSet = StubEventArgs.EnableReference(607149);

            #endregion

            #region IEnumerator Members

            bool IEnumerator.MoveNext()
            {
                return AllocateBuilder();
            }

            void IEnumerator.Reset()
            {
                HideMenu();
            }

            object IEnumerator.Current
            {
                get
                {
                    return ReduceWindow;
                }
            }

            #endregion

            #region Public Methods

            internal object ReduceWindow
            {
                get { return BuildImage(); }
            }

            internal bool AllocateBuilder()
            {
                return ReplaceComponent();
            }

            internal void HideMenu()
            {

            }

            internal string BuildImage()
            {
                return BuildImage(containerSet);
            }

            internal string BuildImage(string cancelToken)
            {
                containerSet = cancelToken;
                if (firstWrapper == this.cancelToken.Length)
                {
                    throw new ArgumentOutOfRangeException();
                }
                else
                {
                    if (Array.IndexOf<char>(cancelToken.ToCharArray(), this.cancelToken[firstWrapper]) != -1 && reasonInstance)
                    {
                        return (this.cancelToken[firstWrapper++].ToString() ?? @"");
                    }
                    else
                    {
                        return (BuildImage(cancelToken.ToCharArray()));
                    }
                }
            }
            #endregion

            #region Private Methods

            /// <summary>
            /// Looks ahead without consuming. The position is saved, a token is read, and the
            /// finally block restores the position whether or not the read threw. Reaching the end
            /// shows up as ArgumentOutOfRangeException and becomes false.
            /// </summary>
            internal bool ReplaceComponent()
            {
                long tempLoc = firstWrapper;

                try
                {
                    string element = BuildImage();
                }
                catch (ArgumentOutOfRangeException)
                {
                    return (false);
                }
                finally
                {
                    firstWrapper = tempLoc;
                }
                return (true);
            }

            /// <summary>
            /// Skips leading delimiters, then gathers characters up to the next delimiter or the
            /// end, leaving the position on that delimiter. For "a,,b" split on ',', the first call
            /// gives "a" at position 1, the second skips both commas and gives "b" at position 4,
            /// and a third throws. If only delimiters remain, it throws with the position restored,
            /// so a failed read moves nothing.
            /// </summary>
            private string BuildImage(char[] cancelToken)
            {
                string commandValue = @"";

                long tempLoc = firstWrapper;// Save location

                while (Array.IndexOf<char>(cancelToken, this.cancelToken[firstWrapper]) != -1)
                {
                    if (++firstWrapper == this.cancelToken.Length)
                    {
                        firstWrapper = tempLoc;
                        throw new ArgumentOutOfRangeException();
                    }
                }

                while (Array.IndexOf<char>(cancelToken, this.cancelToken[firstWrapper]) == -1)
                {
                    commandValue += this.cancelToken[firstWrapper].ToString();
                    if (++firstWrapper == this.cancelToken.Length)
                    {
                        break;
                    }
                }

                return (commandValue);
            }

            #endregion

        }

        #endregion
    }
}
