/*
 * Serves as the base for content-stream operator objects: each instance carries one operator type
 * value, set through a constructor or the Operator property and printed by ToString. The static
 * ParseOperator turns a keyword's raw bytes into that type. It first branches on length (one, two,
 * three, or more bytes) and then compares the bytes case-sensitively against fixed character
 * literals. Disposal goes through the virtual OnDispose hook, which does nothing here, letting
 * derived classes add cleanup without overriding Dispose.
 */
using System;
using pdftoolbox_symbol030;

namespace pdfrender4net_symbol011
{
    /// <summary>
    /// It is the base class of content stream operators
    /// </summary>
    internal class OperatorInstruction
        : IDisposable
    {

        /// <summary>
        /// Holds the only state of the base class; it is written by the constructor or the Operator
        /// setter and read by the getter and ToString.
        /// </summary>
        private pdfrender4net_symbol03.pdfrender4net_symbol031 operatorType; 
    

        /// <summary>
        /// Leaves operatorType at the enum's default value until Operator is assigned.
        /// </summary>
        internal OperatorInstruction()
        {
        }

        internal OperatorInstruction(pdfrender4net_symbol03.pdfrender4net_symbol031 operatorType)
        {
            this.operatorType = operatorType;       
        }


      

        /// <summary>
        /// Performs no validation, so the setter accepts any value, including InvalidOp or
        /// UnknownOp.
        /// </summary>
        internal pdfrender4net_symbol03.pdfrender4net_symbol031 Operator
        {
            get
            {
                return this.operatorType;
            }
            set
            {
                this.operatorType = value;
            }
        }

     
        /// <summary>
        /// Is called from Dispose and is empty here; derived classes can override it to add their
        /// own cleanup.
        /// </summary>
        protected virtual void OnDispose()
        {
        }



        /// <summary>
        /// Maps the bytes of an operator keyword to its operator type.
        /// </summary>
        /// <param name="operatorBytes">The operator keyword.</param>
        /// <returns>The matching operator type.</returns>
        internal static pdfrender4net_symbol03.pdfrender4net_symbol031 ParseOperator(byte[] operatorBytes)
        {
            // Null or empty input yields InvalidOp instead of an exception, so a caller can pass a
            // token that produced no bytes.
            if (operatorBytes == null || operatorBytes.Length == 0)
            {
                return pdfrender4net_symbol03.pdfrender4net_symbol031.InvalidOp;
            }
            // Branching on length first means each comparison below only indexes positions the
            // array is known to have. For example, the two-byte "cm" never reaches the one-byte
            // checks, so the lone 'c' test cannot claim it.
            if (operatorBytes.Length == 1) 
            {
                #region single-character operators
                // Each byte is compared with a char literal, and both are promoted to int. The
                // test is therefore an exact, case-sensitive code match, which is why 'q' and 'Q'
                // give different results.
                if (operatorBytes[0] == 'q') { return pdfrender4net_symbol03.pdfrender4net_symbol031.q;} 
                if (operatorBytes[0] == 'Q') {return pdfrender4net_symbol03.pdfrender4net_symbol031.Q; }             
                if (operatorBytes[0] == 'w') {return pdfrender4net_symbol03.pdfrender4net_symbol031.w; }
                if (operatorBytes[0] == 'M') {return pdfrender4net_symbol03.pdfrender4net_symbol031.M; }
                if (operatorBytes[0] == 'J') {return pdfrender4net_symbol03.pdfrender4net_symbol031.J; }
                if (operatorBytes[0] == 'j') { return pdfrender4net_symbol03.pdfrender4net_symbol031.j;} 
                if (operatorBytes[0] == 'd') {return pdfrender4net_symbol03.pdfrender4net_symbol031.d; }
                if (operatorBytes[0] == 'K') {return  pdfrender4net_symbol03.pdfrender4net_symbol031.K; }
                if (operatorBytes[0] == 'k') {return pdfrender4net_symbol03.pdfrender4net_symbol031.k; }
                if (operatorBytes[0] == 'G') {return pdfrender4net_symbol03.pdfrender4net_symbol031.G; }
                if (operatorBytes[0] == 'g') {return pdfrender4net_symbol03.pdfrender4net_symbol031.g; }

              
             
                if (operatorBytes[0] == 'S') {return pdfrender4net_symbol03.pdfrender4net_symbol031.S; }
                if (operatorBytes[0] == 's') {return pdfrender4net_symbol03.pdfrender4net_symbol031.s; }
                // Both the lowercase and the uppercase byte give the same value f. This is the
                // only place in the one-byte table where two keywords share a result.
                if ((operatorBytes[0] == 'f') || (operatorBytes[0] == 'F')) {return pdfrender4net_symbol03.pdfrender4net_symbol031.f; }
                if (operatorBytes[0] == 'B') {return pdfrender4net_symbol03.pdfrender4net_symbol031.B; }
                if (operatorBytes[0] == 'b') {return pdfrender4net_symbol03.pdfrender4net_symbol031.b; }            
                if (operatorBytes[0] == 'W') { return pdfrender4net_symbol03.pdfrender4net_symbol031.W;}
                if (operatorBytes[0] == 'n') {return pdfrender4net_symbol03.pdfrender4net_symbol031.n; }
                if (operatorBytes[0] == 'm') { return pdfrender4net_symbol03.pdfrender4net_symbol031.m;}
                if (operatorBytes[0] == 'l') {return  pdfrender4net_symbol03.pdfrender4net_symbol031.l;}
                if (operatorBytes[0] == 'c') { return pdfrender4net_symbol03.pdfrender4net_symbol031.c; }
                if (operatorBytes[0] == 'v') {return pdfrender4net_symbol03.pdfrender4net_symbol031.v; }
                if (operatorBytes[0] == 'y') { return pdfrender4net_symbol03.pdfrender4net_symbol031.y;}
                if (operatorBytes[0] == 'h') {return pdfrender4net_symbol03.pdfrender4net_symbol031.h; }            
                // The quote characters are escaped: an apostrophe gives Tnl and a double quote
                // gives Tnls.
                if (operatorBytes[0] == '\'') {return pdfrender4net_symbol03.pdfrender4net_symbol031.Tnl; }
                if (operatorBytes[0] == '\"') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Tnls;}
                #endregion
            }
            else if (operatorBytes.Length == 2)
            {
                #region two-character operators
                // Only "gs" matches inside this nested test; any other pair starting with 'g'
                // falls through to the checks below.
                if (operatorBytes[0] == 'g')
                {
                    if (operatorBytes[1] == 's') { return pdfrender4net_symbol03.pdfrender4net_symbol031.gs; } 
                }
                // A trailing '*' separates these keywords from their one-byte forms, so "f*" gives
                // fStar while a lone "f" gives f.
                if (operatorBytes[0] == 'f' && operatorBytes[1] == '*') { return pdfrender4net_symbol03.pdfrender4net_symbol031.fStar; }
                #region B* b* W*
                if (operatorBytes[0] == 'B' && operatorBytes[1] == '*') { return pdfrender4net_symbol03.pdfrender4net_symbol031.BStar; }
                if (operatorBytes[0] == 'b' && operatorBytes[1] == '*') { return pdfrender4net_symbol03.pdfrender4net_symbol031.bStar; }
                if (operatorBytes[0] == 'W' && operatorBytes[1] == '*') { return pdfrender4net_symbol03.pdfrender4net_symbol031.WStar; }
                #endregion
                // The order of these pair tests does not matter, because every test fixes both
                // bytes and no two tests share the same pair.
                if (operatorBytes[0] == 'c' && operatorBytes[1] == 'm') { return pdfrender4net_symbol03.pdfrender4net_symbol031.cm; }
                if (operatorBytes[0] == 'S' && operatorBytes[1] == 'C') { return pdfrender4net_symbol03.pdfrender4net_symbol031.SC; }
                if (operatorBytes[0] == 's' && operatorBytes[1] == 'c') { return pdfrender4net_symbol03.pdfrender4net_symbol031.sc; }
                if (operatorBytes[0] == 's' && operatorBytes[1] == 'h') { return pdfrender4net_symbol03.pdfrender4net_symbol031.sh; }
                if (operatorBytes[0] == 'C' && operatorBytes[1] == 'S') { return pdfrender4net_symbol03.pdfrender4net_symbol031.CS; }
                if (operatorBytes[0] == 'c' && operatorBytes[1] == 's') { return pdfrender4net_symbol03.pdfrender4net_symbol031.cs; }
                if (operatorBytes[0] == 'R' && operatorBytes[1] == 'G') { return pdfrender4net_symbol03.pdfrender4net_symbol031.RG; }
                if (operatorBytes[0] == 'r' && operatorBytes[1] == 'g') { return pdfrender4net_symbol03.pdfrender4net_symbol031.rg; }
                if (operatorBytes[0] == 'r' && operatorBytes[1] == 'e') { return pdfrender4net_symbol03.pdfrender4net_symbol031.re; }
                if (operatorBytes[0] == 'D' && operatorBytes[1] == 'o') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Do; }
                if (operatorBytes[0] == 'B' && operatorBytes[1] == 'I') { return pdfrender4net_symbol03.pdfrender4net_symbol031.BI; }
                if (operatorBytes[0] == 'I' && operatorBytes[1] == 'D') { return pdfrender4net_symbol03.pdfrender4net_symbol031.ID; }
                if (operatorBytes[0] == 'E' && operatorBytes[1] == 'I') { return pdfrender4net_symbol03.pdfrender4net_symbol031.EI; }
                if (operatorBytes[0] == 'B' && operatorBytes[1] == 'T') { return pdfrender4net_symbol03.pdfrender4net_symbol031.BT; }
                if (operatorBytes[0] == 'E' && operatorBytes[1] == 'T') { return pdfrender4net_symbol03.pdfrender4net_symbol031.ET; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'm') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Tm; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'c') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Tc; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'w') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Tw; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'z') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Tz; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'L') { return pdfrender4net_symbol03.pdfrender4net_symbol031.TL; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'r') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Tr; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 's') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Ts; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'f') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Tf; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'd') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Td; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'D') { return pdfrender4net_symbol03.pdfrender4net_symbol031.TD; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == '*') { return pdfrender4net_symbol03.pdfrender4net_symbol031.TStar; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'j') { return pdfrender4net_symbol03.pdfrender4net_symbol031.Tj; }
                if (operatorBytes[0] == 'T' && operatorBytes[1] == 'J') { return pdfrender4net_symbol03.pdfrender4net_symbol031.TJ; }

                // "by" is treated as an unknown operator
                if (operatorBytes[0] == 'b' && operatorBytes[1] == 'y') { return pdfrender4net_symbol03.pdfrender4net_symbol031.UnknownOp; }

            }
            else if (operatorBytes.Length == 3)
            {
                // Only "scn" and "SCN" are recognised among three-byte keywords. All three bytes
                // must match in case, so a mixed form such as "Scn" matches neither.
                if (operatorBytes[0] == 's' && operatorBytes[1] == 'c' && operatorBytes[2] == 'n') { return pdfrender4net_symbol03.pdfrender4net_symbol031.scn; }
                if (operatorBytes[0] == 'S' && operatorBytes[1] == 'C' && operatorBytes[2] == 'N') { return pdfrender4net_symbol03.pdfrender4net_symbol031.SCN; }
            }
            else if (operatorBytes.Length > 3)
            { 
                // Any keyword longer than three bytes returns UnknownOp at once, without its
                // contents being examined; a four-byte input like "abcd" yields UnknownOp.
                return pdfrender4net_symbol03.pdfrender4net_symbol031.UnknownOp;
            }
            #endregion
            return pdfrender4net_symbol03.pdfrender4net_symbol031.n;
        }

        /// <summary>
        /// Implementation of IDisposable
        /// </summary>
        public void Dispose()
        {
            // There is no disposed flag, so each call runs OnDispose again, and overrides should
            // tolerate being called more than once.
            this.OnDispose();
            
        }

        public override string ToString()
        {
            // Returns the enum's formatted value. For example, an instance built with the Tj value
            // prints "Tj", and a default-constructed instance prints whatever the enum's default
            // value formats as.
            return this.operatorType.ToString();
        }
    }

}
