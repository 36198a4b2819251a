using System;
using System.Collections;
using System.Text;
using System.IO;
using RectangleF = pdfrender4net_symbol041.pdfrender4net_symbol08;
using System.Runtime.Serialization;
using System.Xml;
using System.Globalization;

namespace Cos
{
    /// <summary>
    /// Serializable subclasses need a (SerializationInfo, StreamingContext) constructor that reads
    /// the keys their GetObjectData writes.
    /// </summary>
    [Serializable]
    abstract class CosBase : ISerializable
    {
        protected int objectNumber;
        protected int genNumber;

        #region <<-------------------- Public Methods -------------------->>
        /// <summary>
        /// Helper method for writing a string to a stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="data"></param>
        protected void WriteString(Stream stream, String data)
        {
            // Encoding.ASCII replaces characters above 0x7F with '?'.
            byte[] bt = System.Text.Encoding.ASCII.GetBytes(data);
            stream.Write(bt, 0, bt.Length);
        }

        /// <summary>
        /// Determines if the read object is the passed in object.
        /// </summary>
        /// <param name="objNumber"></param>
        /// <returns>
        /// True if the pass in objNUmber matches, else false.
        /// </returns>
        protected bool IsObjectNumber(int objNumber)
        {
            return this.objectNumber == objNumber;
        }

        /// <summary>
        /// Determines if the read object is the passed in object.
        /// </summary>
        /// <param name="objNumber"></param>
        /// <returns>
        /// True if the pass in objNumber matches, else false.
        /// </returns>
        protected bool IsGenNumber(int objNumber)
        {
            return this.genNumber == objNumber;
        }

        /// <summary>
        /// Writes the object to the output stream.
        /// </summary>
        /// <param name="objNumber">The number of the object being written.</param>
        /// <param name="crypt"></param>
        /// <param name="output"></param>
        /// <param name="startOffset"></param>
        public virtual void Write(int objNumber, pdfrender4net_symbol06.pdfrender4net_symbol06 crypt, System.IO.Stream output, long startOffset)
        {
            // Only records objNumber, which is what IsObjectNumber compares against. The overrides
            // in CosArray and CosBoolean do not call this.
            this.objectNumber = objNumber;
        }

        /// <summary>
        /// Pre-parsing done for reading object. Stores the number of the object
        /// being read.
        /// </summary>
        /// <param name="objNumber"></param>
        /// <param name="stream"></param>
        public virtual void PreRead(int objNumber, System.IO.Stream stream)
        {
            // The number given here is stored in genNumber, which is what IsGenNumber compares
            // against.
            this.genNumber = objNumber;
        }

        /// <summary>
        /// Clears the contents of the object.
        /// </summary>
        public virtual void Clear() { }

        /// <summary>
        /// Clones the current instance
        /// </summary>
        /// <param name="context">The child objects that were cloned so don't clone twice.</param>
        /// <returns></returns>
        public virtual CosBase Clone(Hashtable context)
        {
            // Every subclass that can be cloned must override this. CosArray clones its children
            // through it.
            throw new NotImplementedException("Clone method not implemented in child class.");
        }

        /// <summary>
        /// Clones the current instance using deep cloning or shallow cloning
        /// </summary>
        /// <param name="deep">true if you want to clone the children of the current object</param>
        /// <returns></returns>
        public virtual CosBase Clone(bool deep)
        {
            // deep is ignored and the context is null, so a subclass overriding only
            // Clone(Hashtable) must accept a null context.
            return Clone(null);
        }
        #endregion

        #region Protected & Internal Methods
        internal virtual void WriteXml(XmlTextWriter writer)
        {

        }

        /// <summary>
        /// Unknown element names return null, and CosArray.ReadXml drops them. For a "bool"
        /// element, only the exact text "true" gives true.
        /// </summary>
        static internal CosBase FromXml(XmlNode node)
        {
            if (node.Name == "string")
                return new pdfrender4net_symbol021.aj(node.InnerText);
            else if (node.Name == "number")
            {
                double value = 0;
                // The invariant culture makes "1.5" parse regardless of the current locale. Text
                // that fails to parse falls through to null.
                if (Double.TryParse(node.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return new pdfrender4net_symbol09.ai(value);
            }
            else if (node.Name == "name")
                return new pdfrender4net_symbol041.ah(node.InnerText);
            else if (node.Name == "bool")
                return new CosObjects.CosBoolean((node.InnerText == "true") ? true : false);
            else if (node.Name == "null")
                return new pdfrender4net_symbol041.pdfrender4net_symbol06();
            else if (node.Name == "array")
                return CosObjects.CosArray.ReadXml(node);
            else if (node.Name == "dictionary")
                return pdfrender4net_symbol041.ag.pdfrender4net_symbol01(node);
            else if (node.Name == "cosObject")
                return pdfrender4net_symbol02.pdfrender4net_symbol021.pdfrender4net_symbol06(node);
            return null;
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Adds nothing. Overrides must write every key their serialization constructor reads.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

        }

        #endregion
    }

    /// <summary>
    /// Parent class used for all COS Objects.
    /// </summary>
    class CosValue : CosBase
    {

    }
}
