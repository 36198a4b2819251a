namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a token with four scalar values that is written by an OptionsResolver.
    /// </summary>
    public class NodeToken
        : BookmarkSerializer
    {
        private double m_test;
        private double m_capturehandle;
        private double m_filescope;
        private double m_DataDisk;

        /// <summary>
        /// Creates a NodeToken.
        /// </summary>
        public NodeToken()
            : base(new OptionsResolver())
        {
            // The parameterless constructor gives only the id a value from a lookup; the other
            // three scalars stay 0.
            this.m_DataDisk = FileStream.AllocateMenu(1319361);
        }

        /// <summary>
        /// Creates a NodeToken.
        /// </summary>
        /// <param name="test">The value that will be assigned to the scalar.</param>
        /// <param name="capturehandle">The value that will be assigned to the scalar.</param>
        /// <param name="filescope">The value that will be assigned to the scalar.</param>
        /// <param name="id">The value that will be assigned to the scalar.</param>
        public NodeToken(double test, double capturehandle, double filescope, double id)
            : this()
        {
            m_test = test;
            m_capturehandle = capturehandle;
            m_filescope = filescope;
            m_DataDisk = id;
        }

        /// <summary>
        /// Gets or sets the Level.
        /// </summary>
        public double NavigateOptions
        {
            get
            {
                return m_test;
            }
            set
            {
                // Each setter range-checks against bounds from a lookup. The constructor assigns
                // the fields directly and skips these checks.
                if ((value < FileStream.AllocateMenu(1319233))
                    || (value > FileStream.AllocateMenu(1319241)))
                {
                    throw new System.ArgumentOutOfRangeException("Level",
                        DeploymentProvider.FindCondition(365303));
                }

                this.m_test = value;
            }
        }

        /// <summary>
        /// Gets or sets the HorzAlign.
        /// </summary>
        public double EditDockingPane
        {
            get
            {
                return m_capturehandle;
            }
            set
            {
                if ((value < FileStream.AllocateMenu(1319253))
                    || (value > FileStream.AllocateMenu(1319261)))
                {
                    throw new System.ArgumentOutOfRangeException("HorzAlign",
                        DeploymentProvider.FindCondition(365303));
                }

                this.m_capturehandle = value;
            }
        }

        /// <summary>
        /// Gets or sets the VertAlign.
        /// </summary>
        public double ClearPage
        {
            get
            {
                return m_filescope;
            }
            set
            {
                if ((value < FileStream.AllocateMenu(1319273))
                    || (value > FileStream.AllocateMenu(1319281)))
                {
                    throw new System.ArgumentOutOfRangeException("VertAlign",
                        DeploymentProvider.FindCondition(365303));
                }

                this.m_filescope = value;
            }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public double SortToolbar
        {
            get
            {
                return m_DataDisk;
            }
            set
            {
                if ((value < FileStream.AllocateMenu(1319293))
                    || (value > FileStream.AllocateMenu(1319301)))
                {
                    throw new System.ArgumentOutOfRangeException("id",
                        DeploymentProvider.FindCondition(365303));
                }

                this.m_DataDisk = value;
            }
        }

        /// <summary>
        /// Returns true if the objects are equal.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if the objects are equal.</returns>
        public override bool Equals(object obj)
        {
            NodeToken newOptions = obj as NodeToken;

            if (newOptions == null)
            {
                return false;
            }

            // Equality uses exact double comparison, so NaN fields are never equal to each other.
            return (newOptions.NavigateOptions == this.m_test
                && newOptions.EditDockingPane == this.m_capturehandle
                && newOptions.ClearPage == this.m_filescope
                && newOptions.SortToolbar == this.m_DataDisk);

        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for the object.</returns>
        public override int GetHashCode()
        {
            // The fields are weighted, summed and then hashed, so equal tokens give equal hashes.
            // Distinct tokens with equal weighted sums collide.
            return (this.m_test * FileStream.AllocateMenu(1319321)
                + this.m_capturehandle * FileStream.AllocateMenu(1319329)
                + this.m_filescope * FileStream.AllocateMenu(1319337)
                + this.m_DataDisk).GetHashCode();
        }

        /// <summary>
        /// Creates a new NodeToken with the same values as this instance.
        /// </summary>
        /// <returns>A NodeToken value.</returns>
        public override BookmarkSerializer LoadDrive()
        {
            NodeToken newOptions = new NodeToken(
                this.m_test, this.m_capturehandle,
                this.m_filescope, this.m_DataDisk);

            return newOptions;
        }

        /// <summary>
        /// OrderClient writes four slots starting at input_offset and returns 4, the count used.
        /// The order matches OptionsResolver's input layout.
        /// </summary>
        internal override int OrderClient(double[] input, int input_offset)
        {
            input[input_offset] = this.m_test;
            input[input_offset + 1] = this.m_capturehandle;
            input[input_offset + 2] = this.m_filescope;
            input[input_offset + 3] = this.m_DataDisk;

            return 4;
        }
    }
}
