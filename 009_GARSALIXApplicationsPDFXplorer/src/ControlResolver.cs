/*
 * Two DomainProvider subclasses each set the inherited wrapperSet field from a tabled value and
 * override FindCondition to map one double to another. DatabaseToken returns a tabled constant
 * minus its input. ResourceDictionary builds its result from DetachSolution, which gives a
 * constant at or below a threshold and the cube of its input above it.
 */
namespace GARSALIX.Applications.PDFXplorer 
{
    internal class DatabaseToken : DomainProvider
    {
        internal DatabaseToken()
        {
            wrapperSet = FileStream.AllocateMenu(71661);
        }

        internal override double FindCondition(double wrapperSet)
        {   
             return FileStream.AllocateMenu(71653) - wrapperSet;    
        }
    }
}

namespace GARSALIX.Applications.PDFXplorer 
{
    //  Cubic filter 
    internal class ResourceDictionary : DomainProvider
    {
        internal ResourceDictionary()
        {
            wrapperSet = FileStream.AllocateMenu(71741);
        }

        internal override double FindCondition(double wrapperSet)  
        {
            // Weighted sum of DetachSolution taken at the input and at three tabled offsets of it,
            // with the outer factor scaling the whole sum.
            return FileStream.AllocateMenu(71669) *
            (DetachSolution(wrapperSet + FileStream.AllocateMenu(71677)) - 
                FileStream.AllocateMenu(71685) * DetachSolution(wrapperSet + FileStream.AllocateMenu(71693))
              + FileStream.AllocateMenu(71701) * DetachSolution(wrapperSet) - FileStream.AllocateMenu(71709) * DetachSolution(wrapperSet - FileStream.AllocateMenu(71717)));
        }
        
        private double DetachSolution(double wrapperSet)
        {
            // Inputs at or below the threshold collapse to one constant, so only the part of the
            // range above it contributes a cubic term.
            return ((wrapperSet <= FileStream.AllocateMenu(71725)) ? FileStream.AllocateMenu(71733) : wrapperSet * wrapperSet * wrapperSet);
        }
    }
}
