// Stand-in for Microsoft's mshtml primary interop assembly (Microsoft.mshtml.dll), which is not
// available here. It declares only the two interfaces the program uses, as IDispatch-only COM
// interfaces, so every call is dispatched late-bound by DISPID and no vtable slot is assumed.
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument2
    {
        [DispId(1034)]
        IHTMLWindow2 parentWindow { get; }
    }

    [ComImport, Guid("332C4427-26CB-11D0-B483-00C04FD90119"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLWindow2
    {
    }
}
