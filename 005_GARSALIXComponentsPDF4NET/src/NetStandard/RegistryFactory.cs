/*
 * Internal contract with a settable long Number and a boolean ProcessObject test on a context
 * object. It also has assign and write operations that take a context object and a long object
 * number, and each of them has a NoCheck twin with the same signature.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard {
    internal interface RegistryFactory {
        long Number {
            get;
            set;
        }

        bool ProcessObject( object saveContext);

        long AssignObjectNumber( 
            object saveContext,
            long objectNumber);

        long AssignObjectNumberNoCheck( 
            object saveContext,
            long objectNumber);

        void Write( 
            object saveContext,
            long objectNumber);

        void WriteNoCheck( 
            object saveContext,
            long objectNumber);
    }
}
