// Stand-in for Marshal.ReleaseComObject, in the global namespace so that ExcelHandler finds it
// before System.Runtime.InteropServices.Marshal. The stand-in's objects are not COM wrappers (and
// Mono's Marshal throws for those), so there is no reference to release.
public static class Marshal
{
    public static int ReleaseComObject(object o)
    {
        return 0;
    }
}
