using System;
using System.Collections;
using System.Runtime.Serialization;
using Cos;

namespace CosObjects
{
    /// <summary>
    /// Boolean value object.
    /// </summary>
    [Serializable]
    class CosBoolean : CosValue, ISerializable
    {
        #region Member Declarations
        /// <summary>
        /// Defaults to false when built with the parameterless constructor.
        /// </summary>
        private Boolean value;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public CosBoolean()
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_value"></param>
        public CosBoolean(Boolean _value)
        {
            this.value = _value;
        }

        protected CosBoolean(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The key "Bool" must match GetObjectData.
            this.Value = info.GetBoolean("Bool");
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets or sets the value of the boolean.
        /// </summary>
        public Boolean Value
        {
            get { return value; }
            set { this.value = value; }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Convert value to false or true.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Lowercase text is what CosBase.FromXml tests for, so WriteXml output reads back to
            // the same value.
            if (!value)
                return "false";
            return "true";
        }

        #endregion

        #region Overrides
        public override void Write(int objNum, pdfrender4net_symbol06.pdfrender4net_symbol06 crypt, System.IO.Stream output, long offset)
        {
            // objNum, crypt and offset are not used; only the keyword is written as ASCII.
            WriteString(output, ToString());
        }

        /// <summary>
        /// Clones the current instance
        /// </summary>
        /// <param name="context">The child objects that were cloned so don't clone twice.</param>
        /// <returns></returns>
        public override CosBase Clone(Hashtable context)
        {
            // The context is not used because a boolean has no children to share.
            var cb = new CosBoolean();
            cb.Value = this.Value;
            return cb;
        }

        internal override void WriteXml(System.Xml.XmlTextWriter writer)
        {
            writer.WriteStartElement("bool");
            writer.WriteString(this.ToString());
            writer.WriteEndElement();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Bool", this.Value);
        }
        #endregion
    }
}
