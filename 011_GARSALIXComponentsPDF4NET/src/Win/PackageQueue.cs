/*
 * A ResourceScope subclass. Its constructor accepts only a firstPath count of 1 or 3, and throws
 * otherwise. CleanXmlFile first lets the wrapped variableID process the table, then rescales int
 * samples when ConnectAspect is 3 and only casts the result when it is 4. FormatDeployment routes
 * to CleanXmlFile, so both entry points behave the same.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PackageQueue : ResourceScope
    {
        #region Constructors and Destructors

        protected internal PackageQueue(AddinOptions userDataAvailable, ClientTree uriDisposed)
            : base(userDataAvailable, uriDisposed)
        {
            this.FindDialog();
        }

        #endregion

        #region Methods

        /// <summary>
        /// new hides the base static method. ResourceScope.CopyAddin calls this one by name for its
        /// matching DiskSet value.
        /// </summary>
        internal static new AddinOptions CopyAddin(AddinOptions userDataAvailable, ClientTree uriDisposed)
        {
            return new PackageQueue(userDataAvailable, uriDisposed);
        }

        internal override ClientTable CleanXmlFile(ClientTable userDataAvailable, int uriDisposed)
        {
            int width = userDataAvailable.ConnectAspect;
            // r is 2 raised to the bit count that TestLine reports for this index.
            double r = Math.Pow(2, this.variableID.TestLine(uriDisposed));
            double max = r * 0.375;
            if (width == 3)
            {
                OutlineLoader hs = (OutlineLoader)(object)this.variableID.FormatDeployment(userDataAvailable, uriDisposed);
                for (int i = 0; i < hs.lockAvailable.Length; i++)
                {
                    int q = hs.lockAvailable[i];
                    // Taken together the four steps give 2q − r/4 for even r. With r = 256, q = 10
                    // becomes 138, then 42, then 84, then −44.
                    q += (int)(r / 2);
                    q -= (int)max;
                    q *= 2;
                    q -= (int)(r / 2);
                    hs.lockAvailable[i] = q;
                }

                userDataAvailable = hs;
            }
            else if (width == 4)
            {
                userDataAvailable = (ResourceTree)(object)this.variableID.FormatDeployment(userDataAvailable, uriDisposed);
            }

            // ConnectAspect values other than 3 or 4 return the input table unchanged, without
            // calling variableID.
            return userDataAvailable;
        }

        internal override ClientTable FormatDeployment(ClientTable userDataAvailable, int uriDisposed)
        {
            return this.CleanXmlFile(userDataAvailable, uriDisposed);
        }

        private void FindDialog()
        {
            switch (this.firstPath)
            {
                case 1:
                case 3:
                    break;
                default:
                    {
                        // firstPath is filled in by the base constructor, so this check runs after
                        // the per-index arrays already exist.
                        throw new Exception();
                    }
            }
        }
        #endregion Methods
    }
}
