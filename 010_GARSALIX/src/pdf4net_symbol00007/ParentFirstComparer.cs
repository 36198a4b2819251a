/*
 * Orders objects so that one whose pdf4net_symbol00006 returns null comes first, and so that an
 * object comes before any object whose pdf4net_symbol00006 returns it.
 */
namespace pdf4net_symbol00007
{
  internal class ParentFirstComparer : System.Collections.IComparer
  {
    // Methods
    public ParentFirstComparer()
    {
    }

    public int Compare(object x, object y)
    {
      global::pdf4net_symbol00004.pdf4net_symbol000061 first = x as global::pdf4net_symbol00004.pdf4net_symbol000061;
      global::pdf4net_symbol00004.pdf4net_symbol000061 second = y as global::pdf4net_symbol00004.pdf4net_symbol000061;
      if (first != null && second != null)
      {
        if (first.pdf4net_symbol00006() == null && second.pdf4net_symbol00006() == null)
        {
          return 0;
        }
        if (first.pdf4net_symbol00006() == null)
        {
          return -1;
        }
        if (second.pdf4net_symbol00006() == null)
        {
          return 1;
        }
        if (first.pdf4net_symbol00006() == second.pdf4net_symbol00006())
        {
          return 0;
        }
        // The test is reference identity: x is the object that y's pdf4net_symbol00006 returns.
        if (first == second.pdf4net_symbol00006())
        {
          return -1;
        }
        if (first.pdf4net_symbol00006() == second)
        {
          return 1;
        }
      }
      else
      {
        // An argument of another type also becomes null here, so it is ordered before any matching
        // object.
        if (first == null && second == null)
        {
          return 0;
        }
        if (first == null)
        {
          return -1;
        }
        return 1;
      }
      // Two objects that return different non-null values, neither being the other's, compare as
      // equal.
      return 0;
    }
  }
}
